/*
 * Builds the node tree for a roof from a RoofStyleW description. CreateFromRoofAss makes a new
 * NCTreeStructW, anchors it under a help node carrying the build section's matrix, and calls
 * CreateRoofStyle. That creates roof style nodes, partial, refline, crease and template nodes,
 * surfaces, rafters and edges, then computes purlin cuts, head profiles, planing, angle rafters
 * and collar beams, and finally the walls. Dormers recurse through a child FromRoofAss whose angle
 * rafters are cloned into the parent's mAngleRafterArray. Most helpers work on the tree's current
 * node, so each step selects its node before writing clients or attributes, and mdNiveau must be
 * set before geometry is placed because refline, ray and surface heights are lifted by it. Public
 * static helpers for edge joints, rafters, grid tiles and grid spacing need no instance.
 */
using System;
using System.Collections.Generic;
using System.Text;

using MCppLink;
using MCppRoof;
using BeaverRes;
using BeaverDll.Common;

namespace Beaver.Common.Roof
{
    /// <summary>
    /// Navigationsklasse für den Roof-Ass
    /// </summary>
    public class FromRoofAss
    {
        /// <summary>
        /// Public index constants numbering the roof part kinds from 0 (inf purlin) to 9 (eaves
        /// board).
        /// </summary>
        public const int INF_PURLIN         = 0;
        public const int PURLIN             = 1;
        public const int RIDGE_PURLIN       = 2;
        public const int COLLARBEAM         = 3;
        public const int RIDGESTRAPS        = 4;
        public const int BATTENS            = 5;
        public const int EAVESPOINT         = 6;
        public const int GRIDTILE           = 7;
        public const int PROJECTINGEDGE     = 8;
        public const int EAVESBOARD         = 9;

        /// <summary>
        /// Roof description being converted. Every build step reads its partials, sections,
        /// creases, walls and attributes, and CreateRoofStyle returns false at once when it is
        /// null.
        /// </summary>
        private RoofStyleW mRoofStyle        = null;
        /// <summary>
        /// Sight-roof counterpart of mRoofStyle, read with the same partial, section, crease and
        /// dormer indices as mRoofStyle, so both must list their parts in the same order. For
        /// non-dormer roofs CreateRoofStyle replaces the value passed in with a computed clone of
        /// mRoofStyle.
        /// </summary>
        private RoofStyleW mSightRoofStyle   = null;
        /// <summary>
        /// VergeHeight, EavesAbout and Pitch are written by CreateCreaseTemplate from the crease it
        /// handles and read by CreateVergeSymbol and CreateEavesPoints. They therefore hold the
        /// values of the most recently created crease template, or 0 before any template exists.
        /// </summary>
        private double VergeHeight = 0;
        private double EavesAbout = 0;  
        private double Pitch      = 0;  

        /// <summary>
        /// Added to the Z of reflines, crease rays and surfaces before they are placed.
        /// CreateFromRoofAss overwrites it from the project, and CreateDormer passes the parent's
        /// value on through setNiveau.
        /// </summary>
        private double mdNiveau = 0;   // Niveau auf den das Dachtragwek bezogen ist.

        /// <summary>
        /// Not read for geometry here; it is handed unchanged to every FromRoofAss built for a
        /// dormer.
        /// </summary>
        private bool mbSetEdgeJoints = true;

        /// <summary>
        /// Shared with dormer instances. Its flags gate wall creation, verge help lines and the
        /// choice of the free roof style node.
        /// </summary>
        private FromRoofAssParam mParam = null;         // Erzeugungsparameter

        /// <summary>
        /// Null when the public constructor is used. Paths taken while the caller flag is false
        /// dereference it or its MDI without a null check, so those paths need project data.
        /// </summary>
        private ProjectData     mProjectRef         = null;
        /// <summary>
        /// Instance that built this one for a dormer. After a dormer is built, CreateRoofStyle
        /// clones this instance's angle rafters into the parent's array.
        /// </summary>
        private FromRoofAss     mParent             = null;
        /// <summary>
        /// Material defaults, taken from the project, from the constructor argument or newly
        /// created. CreateWalls creates new defaults if the field is still null when a wall colour
        /// is needed.
        /// </summary>
        private MaterialDefaults   mMatDefs = null;
        /// <summary>
        /// Reset by CreateRoofStyle, then filled by CreateRaftersAndQuantitySurfaces with clones of
        /// angle rafters (10019/10020, sight 10035/10036) and 10112 elements tagged with their
        /// crease. CreateAngleRafters reads it afterwards to place rafters and valley boards.
        /// </summary>
        private BeamElementArrayW mAngleRafterArray = null;
        /// <summary>
        /// Latch set when a sample rafter's size differs from the crease's by more than 0.1. It is
        /// cleared right after the rafters are resized, so each crease is checked anew.
        /// </summary>
        private bool                mReplaceRafterSize = false;
        /// <summary>
        /// Axes already turned into angle rafter elements during one build.
        /// CreateBeamElementAngleRafter skips any edge lying within 0.1 of one of them, so an edge
        /// line met from two creases yields one element.
        /// </summary>
        private EqRayCollection     mRayArrayAngleRafter = null;

        /// <summary>
        /// Caller flag, set only by the public constructor. When true, project lookups (MDI
        /// materials, colours, boring display) are replaced by tree-local materials, new
        /// MaterialDefaults or fixed colours.
        /// </summary>
        private bool mIsCalledFromNemetschek = false;

        /// <summary>
        /// Static, so it affects every instance and every dormer build. When true,
        /// CreateRoofPartialPage builds only the last dormer of each section instead of all of
        /// them.
        /// </summary>
        public static bool mIsPlaceDormer = false;

        /// <summary>
        /// Localized string lookup used for node names such as Refline, TraufPt and the roof light
        /// names.
        /// </summary>
        private BeaverRes.StringManager mStrMan = null;

		#region Konstruktor
		/// <summary>
        /// default constructor
        /// </summary>
        /// <param name="roofStyle">der zu messende Dachtragewrk</param>
        /// <param name="project">Projekt (Bauvorhaben)</param>
		internal FromRoofAss(RoofStyleW roofStyle, RoofStyleW sightRoofStyle,
                             ProjectData project, FromRoofAss parent,
                             FromRoofAssParam Param, bool setEdgeJoints)
		{

            // Internal constructor for the project path and for dormers. The caller flag stays
            // false, so the project-bound material and colour branches are used whenever a project
            // is given.
            mRoofStyle    = roofStyle;
            mSightRoofStyle = sightRoofStyle;
            mParam        = Param;
            mProjectRef   = project;
            // Without project data, a new string manager and new material defaults are created so
            // later lookups have objects to call.
            if (project != null)
            {
                mStrMan = project.StrMan;
                mMatDefs = project.MatDefs;
            }
            else
            {
                mStrMan = new BeaverRes.StringManager();
                mMatDefs = new MaterialDefaults();
            }
			// A non-null parent makes CreateRoofStyle merge this instance's dormer angle rafters
			// into the parent's array.
			mParent       = parent;

            mbSetEdgeJoints = setEdgeJoints;
        }

        /// <summary>
        /// Constructor for use without project data. mProjectRef and mParent stay null, and
        /// isCalledFromNemetschek decides whether material and colour lookups avoid the project.
        /// </summary>
        public FromRoofAss(bool isCalledFromNemetschek, RoofStyleW roofStyle, RoofStyleW sightRoofStyle,
                             FromRoofAssParam Param, bool setEdgeJoints, StringManager stringMan,
                             MaterialDefaults matDefs)
        {
            mStrMan = stringMan;
            // Fills the shared SetString names from the given string manager before any wall,
            // rafter or grid tile name is read.
            SetString.InitStringsForNeme(mStrMan);

            mRoofStyle      = roofStyle;
            mSightRoofStyle = sightRoofStyle;
            mParam          = Param;
            mProjectRef     = null;
            mParent         = null;
            // A null matDefs gets new defaults, so mMatDefs is non-null after this constructor.
            if (matDefs != null)
            {
                mMatDefs = matDefs;
            }
            else
            {
                mMatDefs = new MaterialDefaults();
            }
            mbSetEdgeJoints = setEdgeJoints;

            mIsCalledFromNemetschek = isCalledFromNemetschek;
        }

		#endregion
		
		/// <summary>
		/// Write-only level setter. CreateDormer sets it on the dormer's instance before that
		/// instance's CreateRoofStyle runs, so dormer geometry shares the parent's height base.
		/// </summary>
		public double setNiveau
		{
            set
            {
                mdNiveau = value;
            }
		}

        /// <summary>
        /// Creates the walls of mRoofStyle under a new wall client of roofID. It returns false only
        /// if roofID or that client cannot be made current or an exception is caught, and returns
        /// true without doing anything when wall creation is off. A first pass stores each wall's
        /// XY direction in vecList; a second pass places each wall, as a plug-in wall joined to the
        /// vecList entries before and after it, or as a plain component with a plate. Optional
        /// wizard inner walls follow, and the last and first wall are cut at half angles.
        /// </summary>
        private bool CreateWalls(NCTreeStructW tree, int roofID, int roofStyleFilterID, bool createRoofAssWallsWithID, bool createPartition, WizardStorey wizardStorey)
        {
            try
            {
                if (mParam.mbCreateWalls)
                {
                    // Default aperture names, replaced by the project's localized strings for the
                    // keys Door and Fenster when project data exists.
                    string tuer = "Tür";
                    string fenster = "Fenster";
                    if (mProjectRef != null)
                    {
                        tuer = mProjectRef.StrMan.FindStringByKey("Door");
                        fenster = mProjectRef.StrMan.FindStringByKey("Fenster");
                    }
                   
                    // Without the HRBWALL component nothing is created, and the method still
                    // reports success.
                    if (tree.NODE_SelectComponent("HRBWALL"))
                    {
                        if (!tree.NODE_SetAsCurrent(roofID)) return false;

                        // All walls go under this client of the roof node, and its matrix is the
                        // frame the walls' coordinates are mapped into.
                        int mainWallID = tree.NODE_CreateLogicalClient(SRoof.Wall); 

                        if (!tree.NODE_SetAsCurrent(mainWallID)) return false;

                        tree.NODE_ComputeTheMovementsAndParameter();
                        // matWallsInv maps tree coordinates into the wall client's frame. For
                        // example, a wall start at (500, 0) under a client translated by (100, 0)
                        // becomes (400, 0).
                        Matrix43 matWallsInv = Matrix43.Invert(new Matrix43(tree.NODE_GetCurrentMatrix()));

                        // The existing comment names 80003; the same number is given to every wall
                        // client created here.
                        tree.NODE_SetMachineNumber(80003); // machine number for wall collection

                        if (mRoofStyle != null)
                        {
                            // Wall numbers continue from the nearest parent with machine number
                            // 80002 above the wall client, or from the wall client itself when no
                            // such parent exists.
                            int bodyID        = tree.NODE_FindParent(mainWallID, 80002);

                            if (bodyID < 0)
                            {
                                bodyID = mainWallID;
                            }

                            int wallBodyType = TreeCNC.GetLastWallNumber(tree, bodyID);

                            // A new tree has no numbered walls yet, so numbering continues from
                            // the project tree: from the 80002 parent of the current command's
                            // tree node, or else from the current build section. If that holds
                            // walls up to number 4, the walls created here get 5, 6 and so on.
                            if (wallBodyType == 0 && mProjectRef != null)
                            {
                                if (mProjectRef.MDI != null && mProjectRef.MDI.currentCommand != null && mProjectRef.MDI.currentCommand.currentTreeID != -1)
                                {
                                    int wallModuleID = mProjectRef.NcTree.NODE_FindParent(mProjectRef.MDI.currentCommand.currentTreeID, 80002);
                                    wallBodyType = TreeCNC.GetLastWallNumber(mProjectRef.NcTree, wallModuleID);
                                }
                                else
                                {
                                    wallBodyType = TreeCNC.GetLastWallNumber(mProjectRef.NcTree, mProjectRef.CurrentBuildSectionID);
                                }
                            }

                            // The roof surfaces and their ground projections are fetched on the
                            // first wall that is fitted to the roof, then reused for all later
                            // walls.
                            List<KeyValue<PolygonW, List<PolygonW>>> surfaceHolesList = null;

                            PolygonArrayW groundPolys = null;

                            int roofWallCnt = mRoofStyle.CntWalls();

                            // Template wall from the plug-in manager. While it stays null, every
                            // wall is placed as a plain component with its own plate, and the
                            // first pass below is skipped.
                            VelveRix.IHrbWall.IHrbWall wall = null;
                            string wallName = "";
                            if (mProjectRef != null)
                            {
                                // A template wall is fetched only if the MDI's sounder reports any
                                // of these IDs as available; otherwise the plain path is used for
                                // all walls.
                                if (mProjectRef.MDI.mSounder.IsSoundAvailable((short)7000) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7001) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7020) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7002) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7003) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7004) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7005) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7006))
                                {
                                    // Without a preset storey wall, the wall type named by the
                                    // roof style is requested; a preset storey wall is used
                                    // directly together with its name.
                                    if (wizardStorey.mWall == null)
                                    {
                                        wallName = mRoofStyle.GetWallTypeName();
                                        if (wallName != null && wallName.Length > 0)
                                        {
                                            wall = mProjectRef.MDI.PlugInMan.GetNewHRBWall(wallName, true);
                                        }
                                    }
                                    else
                                    {
                                        wallName = wizardStorey.mWall.WallName;
                                        wall = wizardStorey.mWall;
                                    }
                                    // Fallback template for wizard storeys or dormers when no wall
                                    // was obtained: one rigid-infill layer named SetString.mWall
                                    // with the default material of machine 41000, the same
                                    // material being set on the wall itself.
                                    if ((wall == null && wizardStorey.mWizWalls != null) || 
                                        (wall == null && mRoofStyle.IsDormer))
                                    {
                                        wall = mProjectRef.MDI.PlugInMan.GetNewHRBWall(SetString.mWall, false);
                                        VelveRix.IHrbWall.ILayerParamObj wallLayer = wall.NewLayerParam();
                                        wallLayer.LayerName   = SetString.mWall;
                                        wallLayer.LayerTyp    = VelveRix.IHrbWall.eILayerTypes.ilt_RigidInfill;
                                        wallLayer.MatName = mProjectRef.MatDefs.GetMatStringByMachine(41000);
                                        wall.MatName = wallLayer.MatName;
                                        wall.layers.AddLpObj(wallLayer);
                                    }
                                }
                            }

                            // IDs of the first and latest walls placed on the roof-fitting path.
                            // Each new wall is cut against the previous one, and after the loop
                            // the last and first are cut against each other.
                            int firstWallID = -1;
                            int lastWallID = -1;

                            List<VecXYZ> vecList = new List<VecXYZ>(); // normals eventually used for rotation of the wall
                            VecXYZ firstPt = null;
                            VecXYZ lastPt = null;
                            // The first pass only runs with a template wall, because only plug-in
                            // walls receive neighbour directions.
                            if (wall != null)
                            {
                                for (int j = 0; j < roofWallCnt; j++)
                                {
                                    RoofWallW roofWall = null;
                                    EqRayW lineAB = null;

                                    // The wall client is made current again for every index,
                                    // because the calls in both passes may move the current node
                                    // elsewhere.
                                    if (tree.NODE_SetAsCurrent(mainWallID))
                                    {
                                        roofWall = mRoofStyle.GetWallPtr(j);

                                        if (roofWall != null)
                                        {
                                            // Walls that already have a tree node are skipped
                                            // unless createRoofAssWallsWithID asks for them again.
                                            if (roofWall.WallTreeID == -1 || createRoofAssWallsWithID)
                                            {
                                                if (roofStyleFilterID > 0 && roofWall.RoofStyleID > 0)
                                                {
                                                    // With a filter, walls of other roof styles add a
                                                    // null to keep indices aligned and stop here.
                                                    if (roofWall.RoofStyleID != roofStyleFilterID)
                                                    {
                                                        vecList.Add(null);
                                                        continue;
                                                    }
                                                }

                                                // Length and thickness are compared by magnitude, so
                                                // walls stored with negative values still count.
                                                double roWThick = roofWall.Thickness;
                                                double roWlen = Math.Abs(roofWall.GetWallLenght());
                                                roWThick = Math.Abs(roWThick);

                                                // Walls shorter or thinner than 1e-6 get a null
                                                // entry and contribute no direction.
                                                if (roWlen > 1e-6 && roWThick > 1e-6)
                                                {
                                                    lineAB = roofWall.GetStr();

                                                    // Directions and end points are recorded only for a
                                                    // wizard storey with a preset wall and more than one
                                                    // roof wall; in every other case the entry is null,
                                                    // so the plug-in wall gets no neighbour from this
                                                    // list.
                                                    if (wizardStorey.mWall != null && roofWallCnt > 1)
                                                    {
                                                        // firstPt is the start of wall 0 and lastPt the end
                                                        // of the last wall. If they lie within 0.01 of each
                                                        // other, the outline closes and the first and last
                                                        // walls become neighbours below.
                                                        if (j == 0) // first wall
                                                        {
                                                            firstPt = new VecXYZ(lineAB.OrgX, lineAB.OrgY, 0);

                                                        }
                                                        else if (j == roofWallCnt - 1) // last wall
                                                        {
                                                            lastPt = new VecXYZ(lineAB.OrgX + lineAB.DirX, lineAB.OrgY + lineAB.DirY, 0);
                                                        }

                                                        // Only the XY part of the direction is kept, with Z
                                                        // 0, because neighbours are matched in plan.
                                                        vecList.Add(new VecXYZ(lineAB.DirX, lineAB.DirY, 0));
                                                    }
                                                    else
                                                    {
                                                        vecList.Add(null);
                                                    }
                                                }
                                                else
                                                {
                                                    vecList.Add(null);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Holds the clone placed last. Partition creation after CreateHRBWall
                            // uses it, and the inner-wall loop reassigns it.
                            VelveRix.IHrbWall.IHrbWall cloneWall = null;

                            for (int j = 0; j < roofWallCnt; j++)
                            {
                                RoofWallW roofWall = null;
                                EqRayW lineAB = null;

                                if (tree.NODE_SetAsCurrent(mainWallID))
                                {
                                    roofWall = mRoofStyle.GetWallPtr(j);

                                    if (roofWall != null)
                                    {
                                        if (roofWall.WallTreeID == -1 || createRoofAssWallsWithID)
                                        {
                                            // Same style filter as the first pass: with a positive
                                            // filter, walls of a different positive roof style ID
                                            // are skipped.
                                            if (!(roofStyleFilterID > 0 && roofWall.RoofStyleID > 0 && roofWall.RoofStyleID != roofStyleFilterID))
                                            {
                                                double wallHeight = roofWall.Height;
                                                double roWThick   = roofWall.Thickness;            
                                                double roWlen     = roofWall.GetWallLenght();
                                                bool   wallInfPur = roofWall.WallInfPur;     
                                                int    wallTreeID = roofWall.WallTreeID;     

                                                roWlen = Math.Abs(roWlen);
                                                roWThick = Math.Abs(roWThick);
                                                // Height is also taken by magnitude before the
                                                // minimum check below.
                                                wallHeight = Math.Abs(wallHeight);

                                                // Walls lower than 10.1 get height 50. For example,
                                                // a stored height of -8 becomes 8 by Math.Abs and is
                                                // then raised to 50.
                                                if (wallHeight < 10.1)
                                                {
                                                    wallHeight = 50;
                                                }

                                                if (roWlen > 1e-6 && roWThick > 1e-6)
                                                {
                                                    lineAB = roofWall.GetStr();

                                                    if (lineAB != null)
                                                    {
                                                        // Wall start and end are flattened to Z 0 in plan
                                                        // and then mapped into the wall client's frame by
                                                        // matWallsInv.
                                                        VecXYZ secondPt = new VecXYZ(lineAB.OrgX, lineAB.OrgY, 0);
                                                        VecXYZ thirdPt = new VecXYZ(lineAB.OrgX + lineAB.DirX, lineAB.OrgY + lineAB.DirY, 0);
                                                        secondPt = matWallsInv.MultPoint(secondPt);
                                                        thirdPt = matWallsInv.MultPoint(thirdPt);

                                                        int placedWallID = -1;

                                                        // Every wall that reaches placement takes the next
                                                        // number, continuing from the numbering found above.
                                                        wallBodyType ++;

                                                        // Plug-in path for walls not yet in the tree. Walls
                                                        // with a tree ID, reached only when
                                                        // createRoofAssWallsWithID is set, or calls without
                                                        // a template wall take the plain component path.
                                                        if (wall != null && roofWall.WallTreeID == -1)
                                                        {
                                                            wall.NewStartAndEndPoint(secondPt.X, secondPt.Y, 0,
                                                                                        thirdPt.X, thirdPt.Y, 0);

                                                            // A named wall type keeps the template's own layers.
                                                            // Without a name, the first layer and the wall width
                                                            // are set to the roof wall's thickness.
                                                            if (wallName != null && wallName != "")
                                                            {
                                                                wall.WallName = wallName;
                                                            }
                                                            else
                                                            {
                                                                wall.WallName = SetString.mWall;
                                                                wall.layers.GetItem(0).LayerThick = wall.WallWidth = roWThick;
                                                            }

                                                            wall.WallHight = wallHeight;

                                                            // The template is shared by all walls, so apertures
                                                            // are added to this clone and CreateHRBWall receives
                                                            // the clone.
                                                            cloneWall = wall.Clone();

                                                            // Wizard walls place their own doors and windows by
                                                            // wall index j, so mWizWalls needs an entry for
                                                            // every index reached here.
                                                            if (wizardStorey.mWizWalls != null)
                                                            {
                                                                wizardStorey.mWizWalls[j].PlaceAperturesToWall(cloneWall, tuer, fenster);
                                                            }
                                                            else if (mRoofStyle.IsDormer)
                                                            {
                                                                // Dormers get windows only on the wall at index 1,
                                                                // or on index 0 when the dormer has a single wall,
                                                                // and only when the CreWin attribute is true.
                                                                if (j == 1 || (j == 0 && roofWallCnt == 1))
                                                                {
                                                                    if (TreeCNC.GetAttributeBool(mRoofStyle.AttribGetVal("CreWin")))
                                                                    {
                                                                        
                                                                        int winCnt = 1;
                                                                        double winDistance = 0;

                                                                        // TwoWin switches to two windows separated by the
                                                                        // WinDis distance.
                                                                        if (TreeCNC.GetAttributeBool(mRoofStyle.AttribGetVal("TwoWin")))
                                                                        {
                                                                            winCnt = 2;
                                                                            winDistance = TreeCNC.GetAttibuteDouble(mRoofStyle.AttribGetVal("WinDis"));
                                                                        }
                                                                        
                                                                        cloneWall.NewWindowCollection();

                                                                        double openHeight = 0;

                                                                        // The opening height comes from FreeWHeight when
                                                                        // WithFreeWin is set, else from WindowsHeight.
                                                                        if (TreeCNC.GetAttributeBool(mRoofStyle.AttribGetVal("WithFreeWin")))
                                                                        {
                                                                            openHeight = TreeCNC.GetAttibuteDouble(mRoofStyle.AttribGetVal("FreeWHeight"));
                                                                        }
                                                                        else
                                                                        {
                                                                            openHeight = TreeCNC.GetAttibuteDouble(mRoofStyle.AttribGetVal("WindowsHeight"));
                                                                        }

                                                                        double width = TreeCNC.GetAttibuteDouble(mRoofStyle.AttribGetVal("WinWidth"));
                                                                        double parapet = 0;

                                                                        // The parapet is WinPar when WithWinPar is set;
                                                                        // otherwise it is WindowsHeight + ParapetHeight -
                                                                        // openHeight. For example, with free height 100,
                                                                        // WindowsHeight 120 and ParapetHeight 90, the
                                                                        // parapet is 110.
                                                                        if (TreeCNC.GetAttributeBool(mRoofStyle.AttribGetVal("WithWinPar")))
                                                                        {
                                                                            parapet = TreeCNC.GetAttibuteDouble(mRoofStyle.AttribGetVal("WinPar"));
                                                                        }
                                                                        else
                                                                        {
                                                                            parapet = TreeCNC.GetAttibuteDouble(mRoofStyle.AttribGetVal("WindowsHeight")) + TreeCNC.GetAttibuteDouble(mRoofStyle.AttribGetVal("ParapetHeight")) - openHeight;
                                                                        }

                                                                        
                                                                        for (int w = 0; w < winCnt; w++)
                                                                        {
                                                                            VelveRix.IHrbWall.IAperture win = cloneWall.NewWindow();
                                                                            win.Name = fenster;
                                                                            win.Height = openHeight;
                                                                            win.Width = width;
                                                                            win.Parapet = parapet;

                                                                            // A single window is centred. For example, a wall
                                                                            // 300 long and a window 80 wide give position (300 -
                                                                            // 80) / 2 = 110.
                                                                            if (winCnt == 1)
                                                                            {
                                                                                // mittig setzen
                                                                                win.PositionInWall = (roWlen - win.Width) * 0.5d;
                                                                            }
                                                                            else
                                                                            {
                                                                                // ausgleichsverteilung
                                                                                win.PositionInWall = (roWlen - ((width * 2d) + winDistance)) * 0.5d;
                                                                                // Two windows are centred as a pair. With a wall of
                                                                                // 300, width 80 and gap 40, the first window sits at
                                                                                // (300 - 200) / 2 = 50 and the second at 50 + 80 +
                                                                                // 40 = 170.
                                                                                if (w != 0)
                                                                                {
                                                                                    win.PositionInWall = win.PositionInWall + width + winDistance;
                                                                                }
                                                                            }

                                                                            win.WithFrame = true;
                                                                            win.CreateBorder = false;
                                                                            win.CreateBorderFront = false;
                                                                            // Every window is framed, without borders, and gets
                                                                            // one wing.
                                                                            win.AddWing(true, 1, 1, 1);

                                                                            // Each wall layer adds its window enlargement to the
                                                                            // window, in layer order.
                                                                            for (int enls = 0; enls < cloneWall.layers.GetCount(); ++enls)
                                                                            {
                                                                                VelveRix.IHrbWall.IApertureEnlargement enl = cloneWall.layers.GetItem(enls).GetWindowEnlargement();

                                                                                win.AddEnlargement(enl.Left, enl.Right, enl.Bottom, enl.Top);
                                                                            }

                                                                            cloneWall.windows.AddAperture(win);
                                                                        }
                                                                        
                                                                    }
                                                                }
                                                            }

                                                            // forefront and behind are the vecList entries
                                                            // before and after wall j, passed to CreateHRBWall
                                                            // for joining. The MiCo attribute then picks which
                                                            // wall parity gets the final true flag: with MiCo
                                                            // set, walls 1, 3 and so on get it; without it,
                                                            // walls 0, 2 and so on.
                                                            VecXYZ forefront = null;

                                                            // Koordinaten für die Wand vom Dachstuhln holen
                                                            if (j == 0)
                                                            {
                                                                // Wall 0's predecessor is the last vecList entry
                                                                // only when no end points were recorded or the
                                                                // outline closes within 0.01; otherwise wall 0 has
                                                                // none.
                                                                if (firstPt == null || lastPt == null || firstPt.GetDistanceTo(lastPt) < 0.01)
                                                                {
                                                                    forefront = vecList[vecList.Count - 1];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                forefront = vecList[j - 1];
                                                            }

                                                            VecXYZ behind = null;

                                                            // The last wall's successor is entry 0 under the
                                                            // same closing rule; any other wall takes the next
                                                            // entry.
                                                            if (j == vecList.Count - 1)
                                                            {
                                                                if (lastPt == null || lastPt.GetDistanceTo(firstPt) < 0.01)
                                                                {
                                                                    behind = vecList[0];
                                                                }
                                                            }
                                                            else
                                                            {
                                                                behind = vecList[j + 1];
                                                            }

                                                            // WallCollection Eigenschaften festlegen
                                                            int isOutside = TreeCNC.GetAttributeBool(mRoofStyle.AttribGetVal("MiCo")) ? 1 : 0;

                                                            // die eigentliche Wand erzeugen
                                                            placedWallID = mProjectRef.MDI.PlugInMan.CreateHRBWall(cloneWall, tree, mainWallID, vecList[j], forefront, behind, j % 2 == isOutside, false);
                                                        }
                                                        else
                                                        {
                                                            // Plain path: the component is named SetString.mWall
                                                            // followed by the wall number (for example number 5
                                                            // gives the wall name plus " 5") and spans the two
                                                            // mapped points with the roof wall's thickness and
                                                            // height.
                                                            string wallNameExt = SetString.mWall + " " + wallBodyType.ToString();

                                                            tree.SetPlacingTyp(true);
                                                            placedWallID = tree.NODE_PlaceComponent(wallNameExt, new XYZW(secondPt.X, secondPt.Y, 0), new XYZW(thirdPt.X, thirdPt.Y, 0), 0.0, roWThick, wallHeight);
                                                        }

                                                        // Both paths continue here: the wall gets the colour
                                                        // of machine 41000, and the roof wall's WallInfPur
                                                        // and WallTreeID are copied as attributes.
                                                        if (tree.NODE_SetAsCurrent(placedWallID))
                                                        {
                                                            if (mMatDefs == null)
                                                            {
                                                                mMatDefs = new MaterialDefaults();
                                                            }
                                                            TreeCNC.SetComponentColor(tree, placedWallID, mMatDefs.getColor(41000), 0);                             
                                                            tree.NODE_AttribSet(RoofWallW.SWallInfPur(), wallInfPur.ToString(), false);
                                                            tree.NODE_AttribSet(RoofWallW.SWallTreeID(), wallTreeID.ToString(), false);
                                                            
                                                            // Without a template, the wall also gets attributes
                                                            // marking it as an outside wall with its number, and
                                                            // a plate of roWlen by wallHeight in its local XY.
                                                            // For example, a wall 400 long and 250 high gets a
                                                            // 400 by 250 plate with the wall thickness.
                                                            if (wall == null)
                                                            {
                                                                tree.NODE_AttribSet("AussenWand", "true", false);
                                                                tree.NODE_AttribSet("WandNr", wallBodyType.ToString(), false);

                                                                PolygonW wallPoly = new PolygonW();
                                                                wallPoly.Add(new PolyPointW(0, 0, 0));
                                                                wallPoly.Add(new PolyPointW(roWlen, 0, 0));
                                                                wallPoly.Add(new PolyPointW(roWlen, wallHeight, 0));
                                                                wallPoly.Add(new PolyPointW(0, wallHeight, 0));
                                                                wallPoly.Flag = 1;
                                                                tree.NODE_SetAsCurrent(tree.PLATE_Create(tree.NODE_GetName(), wallPoly, 40007, roWThick, null));
                                                                tree.NODE_SetWallLayerNumber(1);
                                                                tree.NODE_AttribSet("Material", mMatDefs.GetMatStringByMachine(41000) , true); 
                                                                tree.NODE_AttribSet("VisuMat", "Standard", false);
                                                                
                                                            }
                                                            
                                                            
                                                            // Only new walls of a main roof are fitted to the
                                                            // roof and chained for half-angle cuts. Dormer walls
                                                            // and walls already in the tree go to
                                                            // AdjustWallToDormer below when project data exists.
                                                            if (roofWall.WallTreeID == -1 && !mRoofStyle.IsDormer)
                                                            {
                                                                // installPurlin is true for walls not flagged
                                                                // WallInfPur. A flagged wall gets it only when its
                                                                // roof section has exactly one crease pitched at
                                                                // exactly 90 degrees.
                                                                bool installPurlin = false;

                                                                if (wallInfPur)
                                                                {
                                                                    RoofSectionW roofSection = mRoofStyle.FindRoofSection(roofWall.GetStr());
                                                                    if (roofSection != null)
                                                                    {
                                                                        if (roofSection.CntCreases() == 1)
                                                                        {
                                                                            installPurlin = (roofSection.GetCrease(0).Pitch == 90);
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    installPurlin = true;
                                                                }

                                                                if (surfaceHolesList == null)
                                                                {
                                                                    surfaceHolesList = GetSurfaceAndHoleList(tree, roofID, ref groundPolys);
                                                                }

                                                                // AdjustWallToRoof always receives an array, even
                                                                // when fetching the surfaces failed.
                                                                if (groundPolys == null)
                                                                {
                                                                    groundPolys = new PolygonArrayW();
                                                                }

                                                                // Fitting to the roof and partition creation need
                                                                // project data; without it the wall stays as placed.
                                                                if (mProjectRef != null)
                                                                {
                                                                    mProjectRef.MDI.PlugInMan.AdjustWallToRoof(groundPolys, surfaceHolesList, placedWallID, tree, -1, wallHeight, 0, installPurlin, false);
                                                                    if (createPartition && cloneWall != null)
                                                                    {
                                                                        mProjectRef.MDI.PlugInMan.CreateHRBPartition(cloneWall, tree, placedWallID, j % 2 == 0);
                                                                    }
                                                                }

                                                                // handel with created parts
                                                                if (lastWallID > 0 && mProjectRef != null)
                                                                {
                                                                    // Each wall after the first is cut at half angle
                                                                    // against the wall placed before it.
                                                                    mProjectRef.MDI.PlugInMan.CutHalfAngle(tree, lastWallID, placedWallID);
                                                                }

                                                                lastWallID = placedWallID;

                                                                // Records the first wall of the chain for the
                                                                // closing cut after the loops.
                                                                if (firstWallID == -1)
                                                                {
                                                                    firstWallID = placedWallID;
                                                                }
                                                            }
                                                            else if (mProjectRef != null)
                                                            {
                                                                // For dormer or existing walls, a flagged wallInfPur
                                                                // stays true only if the roof section is not a
                                                                // single crease at 90 degrees; it becomes false when
                                                                // no section is found. cutInside reads CFoR for the
                                                                // front wall index and CoR for all others.
                                                                bool cutInside;

                                                                if (wallInfPur)
                                                                {
                                                                    RoofSectionW roofSection = mRoofStyle.FindRoofSection(roofWall.GetStr());
                                                                    if (roofSection != null)
                                                                    {
                                                                        if (roofSection.CntCreases() == 1)
                                                                        {
                                                                            wallInfPur = (roofSection.GetCrease(0).Pitch != 90);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        wallInfPur = false;
                                                                    }
                                                                }

                                                                cutInside = true;

                                                                if (j == 1 || (j == 0 && roofWallCnt == 1))
                                                                {
                                                                    cutInside = TreeCNC.GetAttributeBool(mRoofStyle.AttribGetVal("CFoR"));
                                                                }
                                                                else
                                                                {
                                                                    cutInside = TreeCNC.GetAttributeBool(mRoofStyle.AttribGetVal("CoR"));
                                                                }

                                                                // The wall is adjusted to the dormer unless it is
                                                                // flagged WallInfPur and cutInside is false.
                                                                if (!wallInfPur || cutInside)
                                                                {
                                                                    mProjectRef.MDI.PlugInMan.AdjustWallToDormer(roofID, placedWallID, tree, cutInside, !wallInfPur);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }


                                            }
                                        }
                                    }
                                }
                            }

                            // Inner walls of a wizard storey are added only with project data and
                            // under the same sounder check as the outer template.
                            if (wizardStorey.mInnerWalls != null && mProjectRef != null)
                            {

                                if (mProjectRef.MDI.mSounder.IsSoundAvailable((short)7000) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7001) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7020) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7002) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7003) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7004) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7005) ||
                                    mProjectRef.MDI.mSounder.IsSoundAvailable((short)7006))
                                {

                                    // Without a preset inner wall, a single-layer template is
                                    // built with the storey's inner wall thickness, the 41000
                                    // material and the outside flag cleared.
                                    if (wizardStorey.mInnerWall == null)
                                    {                                
                                        wall = mProjectRef.MDI.PlugInMan.GetNewHRBWall(SetString.mWall, false);
                                        VelveRix.IHrbWall.ILayerParamObj wallLayer = wall.NewLayerParam();
                                        wallLayer.LayerName = SetString.mWall;
                                        wallLayer.LayerTyp = VelveRix.IHrbWall.eILayerTypes.ilt_RigidInfill;
                                        wallLayer.LayerThick = wizardStorey.InnerWallThick;
                                        wall.WallWidth = wizardStorey.InnerWallThick;
                                        wall.MatName = wallLayer.MatName = mProjectRef.MatDefs.GetMatStringByMachine(41000);
                                        wall.layers.AddLpObj(wallLayer);
                                        wall.OutsideWall = false;
                                    }
                                    else
                                    {
                                        // A preset inner wall reuses its own name, so the layer
                                        // thickness below is left untouched.
                                        wallName = wizardStorey.mInnerWall.WallName;
                                        wall = wizardStorey.mInnerWall;
                                    }

                                    for (int i = 0; i < wizardStorey.mInnerWalls.Count; i++)
                                    {
                                        WizardWall w = wizardStorey.mInnerWalls[i];

                                        if (wall != null)
                                        {
                                            // Inner wall axes are used as given, without the
                                            // matWallsInv mapping applied to outer walls.
                                            wall.NewStartAndEndPoint(w.mAxis.Org.X, w.mAxis.Org.Y, 0,
                                                                    w.mAxis.NewP2.X, w.mAxis.NewP2.Y, 0);

                                            if (wallName != null && wallName != "")
                                            {
                                                wall.WallName = wallName;
                                            }
                                            else
                                            {
                                                wall.WallName = SetString.mWall;
                                                wall.layers.GetItem(0).LayerThick = wall.WallWidth = wizardStorey.InnerWallThick;
                                            }
                                            // Inner walls are always 200 high, both when placed
                                            // and when fitted to the roof.
                                            wall.WallHight = 200;

                                            cloneWall = wall.Clone();

                                            wizardStorey.mInnerWalls[i].PlaceAperturesToWall(cloneWall, tuer, fenster);

                                            // No neighbour directions are passed, so inner walls
                                            // are not joined to each other; the parity of i picks
                                            // the final flag.
                                            int placedWallID = mProjectRef.MDI.PlugInMan.CreateHRBWall(cloneWall, tree, mainWallID, null, null, null, i % 2 == 0, false);

                                            if (tree.NODE_SetAsCurrent(placedWallID))
                                            {
                                                if (mMatDefs == null)
                                                {
                                                    mMatDefs = new MaterialDefaults();
                                                }
                                                TreeCNC.SetComponentColor(tree, placedWallID, mMatDefs.getColor(41000), 0);

                                                bool installPurlin = true;

                                                if (groundPolys == null)
                                                {
                                                    groundPolys = new PolygonArrayW();
                                                }

                                                if (mProjectRef != null)
                                                {
                                                    // Inner walls are fitted with the surfaces gathered
                                                    // for outer walls; that list is still null if no
                                                    // outer wall fetched it.
                                                    mProjectRef.MDI.PlugInMan.AdjustWallToRoof(groundPolys, surfaceHolesList, placedWallID, tree, -1, 200, 0, installPurlin, false);
                                                    if (createPartition && cloneWall != null)
                                                    {
                                                        mProjectRef.MDI.PlugInMan.CreateHRBPartition(cloneWall, tree, placedWallID, i % 2 == 0);
                                                    }
                                                }
                                            }

                                        }
                                    }

                                }
                            }

                            // Closing cut between the last and the first placed wall of the chain;
                            // both IDs are -1 when no wall took the roof-fitting path.
                            longArrayW angleParts = new longArrayW();
                            angleParts.Add(lastWallID);
                            angleParts.Add(firstWallID);
                            TreeCNC.CutHalfAngles(tree, angleParts, null);

                        }
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                // Any exception is logged and reported as failure, leaving whatever was already
                // created in the tree.
                Globals.AddError(ex);
                return false;
            }
        }


        /// <summary>
        /// Collects every roof surface below parentID (machine numbers 80399 to 80450) as a polygon
        /// in tree coordinates, paired with an empty hole list, and adds each one's Z-flattened
        /// copy to groundPolys. groundPolys is replaced by a new array first, so the caller gets a
        /// fresh array even when the method returns null after an exception.
        /// </summary>
        private List<KeyValue<PolygonW, List<PolygonW>>> GetSurfaceAndHoleList(NCTreeStructW tree, int parentID, ref PolygonArrayW groundPolys)
        {
            groundPolys = new PolygonArrayW();
            
            try
            {
                longArrayW surfaceIDs       = tree.BOUGH_GetTreeIDArray(parentID, 80399, 80450);
                List<KeyValue<PolygonW, List<PolygonW>>> surfaceHolesList = new List<KeyValue<PolygonW,List<PolygonW>>>(surfaceIDs.Count);

                for (int i = 0; i < surfaceIDs.Count; i++)
                {
                    int surfaceID = surfaceIDs.ItemVal(i);

                    // Surfaces whose node cannot be made current are left out of both lists.
                    if (tree.NODE_SetAsCurrent(surfaceID))
                    {
                         PolygonW surface = tree.PLATE_GetPolygon(-1);

                        if (surface != null)
                        {
                            Matrix43W currentMat = tree.NODE_GetCurrentMatrix();
                            // The plate polygon is transformed by its node's matrix before it is
                            // stored.
                            surface.Trans(currentMat);

                            surfaceHolesList.Add(new KeyValue<PolygonW,List<PolygonW>>(surface, new List<PolygonW>()));

                            PolygonW groundPoly = MakeGroundPolygon(surface);

                            // The hole list stays empty here; AdjustWallToRoof receives it as it
                            // is.
                            if (groundPoly != null)
                            {
                                groundPolys.Add(groundPoly);
                            }
                        }
                    }
                }
                
                return surfaceHolesList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }


        /// <summary>
        /// Copies a polygon point by point with Z set to 0 and each point's type kept. For example,
        /// (100, 200, 350) becomes (100, 200, 0). A null polygon gives null.
        /// </summary>
        private PolygonW MakeGroundPolygon(PolygonW sur)
        {
            try
            {
                if (sur == null)
                {
                    return null;
                }
                PolygonW trimmedSurface = new PolygonW();
                {
                    int cnt = sur.Count;
                    for (int i = 0; i < cnt; ++i)
                    {
                        PolyPointW ppt = new PolyPointW();
                        ppt.X = sur.Item(i).X;
                        ppt.Y = sur.Item(i).Y;
                        ppt.Z = 0;
                        ppt.Typ = sur.Item(i).Typ;
                        trimmedSurface.Add(ppt);
                    }
                }


                return trimmedSurface;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }


        /// <summary>
        /// Returns true as soon as the first crease of a left or right roof section of any partial
        /// is marked SightRoof. It returns false when there is no roof style, no such crease, or an
        /// exception.
        /// </summary>
        private Boolean IsSightRoofDefined()
        {
            try
            {
                if (mRoofStyle != null)
                {
                    {
                        int partialCount = mRoofStyle.CntPartials();
                        for (int ip = 0; ip < partialCount; ip++)
                        {
                            RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(ip);
                            if (partial != null)
                            {
                                RoofSectionW roofSec = partial.GetRoofSectionLeft();
                                // Only crease 0 of each section is inspected; later creases marked
                                // as sight roof do not count.
                                if (roofSec != null &&
                                    roofSec.GetCrease(0) != null &&
                                    roofSec.GetCrease(0).SightRoof)
                                {
                                    return true;
                                }

                                RoofSectionW roofSecRight = partial.GetRoofSectionRight();
                                if (roofSecRight != null &&
                                    roofSecRight.GetCrease(0) != null &&
                                    roofSecRight.GetCrease(0).SightRoof)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }


        /// <summary>
        /// Entry point. Makes a new tree, copies the segment defaults from the project, and without
        /// the caller flag places a HelpNode with the matrix of the build section, or of the 80002
        /// parent of RoofStyleID, and takes that node's level into mdNiveau. The roof is then built
        /// by CreateRoofStyle. The method returns the tree or null, and roofID receives the new
        /// roof node ID.
        /// </summary>
        public NCTreeStructW CreateFromRoofAss(ref int roofID, int RoofStyleID, bool createRoofAssWallsWithID, bool createWallPartition, WizardStorey wizardStorey)
        {
            NCTreeStructW resNcTree = null;
            try
            {
                resNcTree = new NCTreeStructW(true);
                // Placing type is switched off for the root and help node setup; later steps set
                // it themselves before each placement.
                resNcTree.SetPlacingTyp(false);
                resNcTree.NODE_SetCurrent(0);
                if (mProjectRef != null)
                {
                    resNcTree.NODE_ParameterSet("RoundSec", mProjectRef.defaultValues.mSegmentsCross);
                    resNcTree.NODE_ParameterSet("Camber", mProjectRef.defaultValues.mSegmentsRArch);
                }

                // With the caller flag, the roof is built directly below node 0 with the existing
                // mdNiveau, and roofID keeps the caller's value until CreateRoofStyle sets it.
                int parentID = 0;
                if(!mIsCalledFromNemetschek)
                {
                    parentID = mProjectRef.CurrentBuildSectionID;

                    // A given RoofStyleID moves the base to that node's 80002 parent, so its
                    // matrix and level are used instead of the build section's.
                    if (RoofStyleID > -1)
                    {
                        parentID = TreeCNC.FindParent(mProjectRef.NcTree, RoofStyleID, 80002);
                    }

                    double niveau = 0;

                    mProjectRef.GetNiveau(parentID, ref niveau);
                    // The parent's level becomes the height base added to all roof geometry
                    // created below.
                    mdNiveau = niveau;

                    int helpNode = 0;
                    Matrix43 mat = new Matrix43(mProjectRef.NcTree.NODE_GetMatrix(parentID));

                    // The help node carries the parent's matrix, so everything created under it
                    // shares that placement.
                    helpNode = resNcTree.NODE_CreateLogicalClient(0, "HelpNode", mat.ConvertW());

                    // copy the global settings
                    if (mProjectRef.NcTree.NODE_SetAsCurrent(0))
                    {
                        // A RoundSec value on the project tree's root overrides the default set on
                        // the new tree, but only on the help node.
                        ParameterW roofSegCnt = mProjectRef.NcTree.NODE_ParameterGet("RoundSec");
                        if (roofSegCnt != null && resNcTree.NODE_SetAsCurrent(helpNode))
                        {
                            resNcTree.NODE_ParameterSet("RoundSec", roofSegCnt.dVal);
                        }
                    }

                    // roofID is cleared so that only CreateRoofStyle's result is reported.
                    roofID = -1;

                    // create a help node as a place holder
                    if (!resNcTree.NODE_SetAsCurrent(helpNode))
                    {
                        // End, if we got a problem
                        return null;
                    }
                }


                // -------------- help node created ------------

                if (!CreateRoofStyle(resNcTree, ref roofID, 0, createRoofAssWallsWithID, createWallPartition, wizardStorey))
                {
                    return null;
                }

                return resNcTree;
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Links neighbouring roof edges with joints of type 51000 and returns the surfaces
        /// analysed in the last pass. It runs two passes, handing loop == 0 to GetGlobalSurfaces87
        /// as its last flag. For each edge with a neighbour edge, both edges join the joint of
        /// whichever already has one, or a new joint. Edges of type 80309 or 80310 without a
        /// neighbour edge join their neighbour surface's joint. With SetType, each outer edge's
        /// machine number and name are rewritten.
        /// </summary>
        public static RoofSurfaceCollection SetRoofEdgeJoints(NCTreeStructW tree, int roofId, bool ClearJoints, longArrayW roofIDs = null, bool SetType = false)
        {
            RoofSurfaceCollection surfaces = new RoofSurfaceCollection();

            try
            {
                RoofEdgePointW edge = null;
                int edgeCnt = 0;
                int secLoopCnt = 0;
                int surCnt = 0;
				int jointID = -1;
                for (int loop = 0; loop != 2; loop++)
                {
					// Existing joints are cleared once, before the first pass: for every listed
					// roof, or for the single roof by its absolute ID.
					if (ClearJoints && loop == 0)
					{
						RoofStructureW structure = new RoofStructureW(tree);
                        if (roofIDs != null)
                        {
                            for (int l = 0; l != roofIDs.Count; l++)
                            {
                                structure.ClearEdgeJoints(roofIDs.ItemVal(l));
                            }
                        }
                        else
                        {
						    structure.ClearEdgeJoints(Math.Abs(roofId));
                        }
					}
                    // With roofIDs, the surfaces of every listed roof are appended to the same
                    // collection; with a single roof the collection is cleared at the start of
                    // each pass.
                    if (roofIDs != null)
                    {
                        for (int r = 0; r != roofIDs.Count; r++)
                        {
                            RoofStyleFromTree.GetGlobalSurfaces87(tree, roofIDs.ItemVal(r), true, false, loop == 0, surfaces);
                        }
                    }
                    else
                    {
                        surfaces.Clear();
                        RoofStyleFromTree.GetGlobalSurfaces87(tree, roofId, true, false, loop == 0, surfaces);
                    }

                    if (surfaces.Count != 0)
                    {
                        // AnalyseTheEdges fills neigborEdge and neigborSurface, which the joint
                        // logic below relies on; its last argument is true whenever roofId is not
                        // 0.
                        surfaces.AnalyseTheEdges(tree, roofIDs, roofId != 0);

                        foreach (RoofSurface sur in surfaces)
                        {
                            surCnt = sur.Count();
                            for (int i = 0; i != surCnt; i++)
                            {
                                edge = sur.Item(i);
                                if (edge.neigborEdge != null)
                                {
                                    // The joint is taken from the edge first, then from its
                                    // neighbour, and created only if neither has one; in every
                                    // branch a joint is current before the two edges are added.
                                    jointID = tree.NODE_GetJointID(edge.TreeID);
                                    if (jointID < 0)
                                    {
                                        jointID = tree.NODE_GetJointID(edge.neigborEdge.TreeID);
                                        if (jointID < 0)
                                        {
                                            tree.JOINT_Create(tree.NODE_GetName(), 51000);
                                        }
                                        else
                                        {
                                            tree.JOINT_SetAsCurrent(jointID);
                                        }
                                    }
                                    else
                                    {
                                        tree.JOINT_SetAsCurrent(jointID);
                                    }
                                    tree.JOINT_Add(edge.TreeID, false, true);
                                    tree.JOINT_Add(edge.neigborEdge.TreeID, false, true);
                                }
                                else if (edge.MACHINE == 80309 || edge.MACHINE == 80310)
                                {
                                    // For 80309 and 80310 edges the neighbour surface owns the
                                    // joint; a newly created joint gets the surface added first,
                                    // then the edge.
                                    jointID = tree.NODE_GetJointID(edge.neigborSurface.TreeID);
                                    if (jointID < 0)
                                    {
                                        tree.JOINT_Create(tree.NODE_GetName(), 51000);
                                        tree.JOINT_Add(edge.neigborSurface.TreeID, false, false);
                                    }
                                    else
                                    {
                                        tree.JOINT_SetAsCurrent(jointID);
                                    }

                                    tree.JOINT_Add(edge.TreeID, false, false);
                                }

                                // Machine number and name are rewritten from the analysed type, so
                                // edge names follow the latest analysis.
                                if (SetType)
                                {
                                    tree.NODE_SetCurrent(edge.TreeID);
                                    tree.NODE_SetMachineNumber(edge.MACHINE);
                                    tree.NODE_SetName(RoofSurface.GetRoofEdgesName(edge.MACHINE));
                                }
                            }

                            // Hole edges always get a new joint per pair instead of reusing
                            // existing ones, and only type 80309 falls back to the neighbour
                            // surface.
                            surCnt = sur.Holes.Count();
                            for (int i = 0; i != surCnt; i++)
                            {
                                RoofSurfaceW poly = sur.Holes.Item(i);

                                {
                                    secLoopCnt = poly.Count();
                                    for (int j = 0; j != secLoopCnt; j++)
                                    {
                                        edge = poly.Item(j);
                                        if (edge.neigborEdge != null)
                                        {
                                            tree.JOINT_Create(tree.NODE_GetName(), 51000);
                                            tree.JOINT_Add(edge.TreeID, false, false);
                                            tree.JOINT_Add(edge.neigborEdge.TreeID, false, false);
                                        }
                                        else if (edge.MACHINE == 80309)
                                        {
                                            tree.JOINT_Create(tree.NODE_GetName(), 51000);
                                            tree.JOINT_Add(edge.TreeID, false, false);
                                            tree.JOINT_Add(edge.neigborSurface.TreeID, false, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return surfaces;
        }

        /// <summary>
        /// Places the angle rafters and valley boards collected in mAngleRafterArray. sightRoof
        /// selects which machine numbers count: 10035/10036 instead of 10019/10020, each mapped to
        /// surface edge type 80306 or 80308. A rafter is placed only when an edge of that type is
        /// found along its axis and the placement parameters can be computed. A second loop places
        /// 10112 items as valley boards on the surfaces of the crease named in their CreaseID
        /// attribute. It returns true unless an exception is caught.
        /// </summary>
        private bool CreateAngleRafters(NCTreeStructW tree, RoofSurfaceCollection surfaces, bool sightRoof)
        {
            try
            {
                if (mAngleRafterArray.Count > 0)
                {
                    // srcMat caches the last material, so consecutive items with the same material
                    // name (compared case-insensitively) reuse it without a new lookup.
                    SolidObjMaterialW srcMat = new SolidObjMaterialW();
                    
                    // mData is set only with project data; the material branches that use it run
                    // only when the caller flag is false.
                    MDIData mData = null;
                    
                    if (mProjectRef != null)
                    {
                        mData = mProjectRef.MDI.comData;
                    }

                    int angleRafterCount = mAngleRafterArray.Count;
                    // A single parameter object is reused for every angle rafter; its size and the
                    // three flags are set again for each rafter.
                    Beaver.Commands.Roofs.Rafter.AngleRafterParam param = new Beaver.Commands.Roofs.Rafter.AngleRafterParam();

                    RoofEdgePointW edgeHip = null;
                    for (int i = 0; i < angleRafterCount; i++)
                    {
                        BeamElementW angleRafter = mAngleRafterArray.Item(i);

                        if (angleRafter != null)
                        {
                            // Items of any other machine number are skipped in this loop.
                            int surEdge = -1;
                            int rafterMachine = angleRafter.MACHINE;
                            if (sightRoof)
                            {
                                if (rafterMachine == 10035)
                                {
                                    surEdge = 80306;
                                }
                                else if (rafterMachine == 10036)
                                {
                                    surEdge = 80308;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (rafterMachine == 10019)
                                {
                                    surEdge = 80306;
                                }
                                else if (rafterMachine == 10020)
                                {
                                    surEdge = 80308;
                                }
                                else
                                {
                                    continue;
                                }
                            }

                            // The edge is searched along the rafter axis among edges of type
                            // surEdge; without a match the rafter is not placed.
                            edgeHip = surfaces.FindEdge(angleRafter.axis, surEdge, null);

                            if (edgeHip != null)
                            {
                                // mSize takes the element's sizeY as X and sizeZ as Y.
                                param.mSize.X = angleRafter.sizeY;
                                param.mSize.Y = angleRafter.sizeZ;
                                // GMove, DMove and BotGroove are read from the element's
                                // attributes as booleans.
                                param.mGMove = TreeCNC.GetAttributeBool(angleRafter.AttribGetVal("GMove"));
                                param.mDMove = TreeCNC.GetAttributeBool(angleRafter.AttribGetVal("DMove"));
                                param.mBotGroove = TreeCNC.GetAttributeBool(angleRafter.AttribGetVal("BotGroove"));

                                if (Beaver.Commands.Roofs.Rafter.CmdPlaceAngleRafter.GetPlaceParam(tree,
                                                                                                   edgeHip,
                                                                                                   ref param))
                                {
                                    string matName = angleRafter.AttribGetVal("Material");

                                    if(matName != null)
                                    {
                                        if (!mIsCalledFromNemetschek)
                                        {
                                            if (srcMat != null)
                                            {
                                                if (string.Compare(srcMat.MatName, matName, true) != 0)
                                                {
                                                    srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                                }
                                            }
                                            else
                                            {
                                                srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                            }
                                        }
                                        else
                                        {
                                            // With the caller flag, the material is created from
                                            // the tree on every item, without using the cache.
                                            srcMat = tree.StandardMaterialCreateFrom(matName, "Standard");
                                        }
                                    }

                                    Beaver.Commands.Roofs.Rafter.CmdPlaceAngleRafter.PlaceAngleRafter(tree, param, srcMat, mStrMan);
                                }
                            }
                        }
                    }

                    // Valley Boards
                    Beaver.Commands.Roofs.Rafter.ValleyBoardParam vbParam = new Beaver.Commands.Roofs.Rafter.ValleyBoardParam();
                    longArrayW creaseSurfaces = null;
                    for (int i = 0; i < angleRafterCount; i++)
                    {
                        BeamElementW angleRafter = mAngleRafterArray.Item(i);

                        if (angleRafter != null)
                        {
                            // Valley board elements carry the crease node ID as an attribute, set
                            // in CreateRaftersAndQuantitySurfaces; IDs below 1 are skipped.
                            if (angleRafter.MACHINE == 10112)
                            {
                                int creaseID = TreeCNC.GetAttibuteLong(angleRafter.AttribGetVal("CreaseID"));
                                if (creaseID >= 1)
                                {
                                    creaseSurfaces = tree.BOUGH_GetTreeIDArray(creaseID, 80399, 80450);
                                    // The search tolerance is a quarter of the axis length, for
                                    // example 100 for a 400 long axis. An 80309 edge is tried
                                    // first, then an 80308 edge.
                                    double maxLen = angleRafter.axis.Length / 4.0;
                                    edgeHip = surfaces.FindEdgePoint(angleRafter.axis, creaseSurfaces, 80309, maxLen);
                                    if (edgeHip == null)
                                    {
                                        edgeHip = surfaces.FindEdgePoint(angleRafter.axis, creaseSurfaces, 80308, maxLen);
                                    }

                                    if (edgeHip != null)
                                    {
                                        // The board's spread takes sizeZ and its thickness takes
                                        // sizeY; the offset height and the cut-along flag come
                                        // from the element's attributes.
                                        vbParam.mSpread = angleRafter.sizeZ;
                                        vbParam.mThickness = angleRafter.sizeY;
                                        vbParam.mEditionHeight = TreeCNC.GetAttibuteDouble(angleRafter.AttribGetVal(SRoof.AngelBoardOffsetZ));
                                        vbParam.mCutAlong = TreeCNC.GetAttributeBool(angleRafter.AttribGetVal(SRoof.CutAlong));
                                        
                                        if (Beaver.Commands.Roofs.Rafter.CmdPlaceValleyBoard.GetPlaceParam(tree,
                                                                                                           edgeHip,
                                                                                                           ref vbParam))
                                        {
                                            string matName = angleRafter.AttribGetVal("Material");

                                            if (matName != null)
                                            {
                                                if (!mIsCalledFromNemetschek)
                                                {
                                                    if (srcMat != null)
                                                    {
                                                        if (string.Compare(srcMat.MatName, matName, true) != 0)
                                                        {
                                                            srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                                    }
                                                }
                                                else
                                                {
                                                    srcMat = tree.StandardMaterialCreateFrom(matName, "Standard");
                                                }
                                            }
                                            Beaver.Commands.Roofs.Rafter.CmdPlaceValleyBoard.PlaceValleyBoard(tree, vbParam, srcMat);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the roof style node under the current node. It is RoofStyle_Free (80102) when
        /// the parameters ask for a free roof style and this is not a dormer, and SRoof.RoofStyle
        /// (80101) otherwise. The style's rafter, niveau and purlin settings, conflateTyp, the wall
        /// info and every custom attribute of mRoofStyle are copied onto it. Returns the new ID, or
        /// -1 when the node cannot be made current or an exception occurs.
        /// </summary>
        private int CreateRoofStyleNode(NCTreeStructW tree, int conflateTyp)
        {
            try
            {
                int roofStyleID = -1;
                if (mParam.mIsRoofStyleFree && !mRoofStyle.IsDormer)
                {
                    roofStyleID = tree.NODE_CreateLogicalClient("RoofStyle_Free");  
                    if (!tree.NODE_SetAsCurrent(roofStyleID))
                    {
                        // error, return -1
                        return -1;
                    }
                    tree.NODE_SetMachineNumber(80102); // machine number for RoofStyle_Free
                }
                else
                {
                    roofStyleID = tree.NODE_CreateLogicalClient(SRoof.RoofStyle);
                    if (!tree.NODE_SetAsCurrent(roofStyleID))
                    {
                        // error, return -1
                        return -1;
                    }
                    tree.NODE_SetMachineNumber(80101); // machine number for RoofStyle
                }

                tree.NODE_AttribSet(RoofStyleW.SMaxRafterDistance(),mRoofStyle.mMaxRafterDistance.ToString(), false);
                tree.NODE_AttribSet(RoofStyleW.SNiveau(), mRoofStyle.mNiveau.ToString(), false);
                tree.NODE_AttribSet(RoofStyleW.SAngleRafterWidth(), mRoofStyle.mAngleRafterWidth.ToString(), false);
                tree.NODE_AttribSet(RoofStyleW.SAngleRafterHeight(), mRoofStyle.mAngleRafterHeight.ToString(), false);
                tree.NODE_AttribSet(RoofStyleW.SPurlinHeadTyp(), mRoofStyle.mPurlinHeadTyp.ToString(), false);
                tree.NODE_AttribSet("ConflateTyp", conflateTyp.ToString(), false);

                tree.NODE_AttribSet(RoofStyleW.SWithEavesBreak(), mRoofStyle.WithEavesBreak.ToString(), false);
                tree.NODE_AttribSet(RoofStyleW.SWindowsHeightFix(), mRoofStyle.WindowsHeightFix.ToString(), false);

                // Wall settings are copied only when the roof style has wall info.
                RoofWallW roofWall = mRoofStyle.WallInfo();
                if (roofWall != null)
                {
                    tree.NODE_AttribSet(RoofWallW.SHeight(), roofWall.Height.ToString(), false);
                    tree.NODE_AttribSet(RoofWallW.SThickness(), roofWall.Thickness.ToString(), false);
                    tree.NODE_AttribSet(RoofWallW.SWallInfPur(), roofWall.WallInfPur.ToString(), false);
                    tree.NODE_AttribSet(RoofWallW.SShowWall(), roofWall.ShowWall.ToString(), false);
                    tree.NODE_AttribSet(RoofWallW.SCreateWall(), roofWall.CreateWall.ToString(), false);
                }
                
                {
                    // Custom attributes of the roof style are copied by name and value in their
                    // stored order.
                    int cntAttribs = mRoofStyle.AttribsCnt();
                    for (int iAttr = 0; iAttr < cntAttribs; iAttr++)
                    {
                        tree.NODE_AttribSet(mRoofStyle.AttribGetName(iAttr),mRoofStyle.AttribGetVal(iAttr), false);
                    }
                }

                return roofStyleID;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }


        /// <summary>
        /// Lists the distinct StyleTreeIDs of non-dormer partials, ignoring -1, in partial order,
        /// each with the ConflateTyp of the first partial that has it. Returns true when at least
        /// one was found. For example, partials with style IDs 12, 12 and 15 give [12, 15] and the
        /// conflate types of the first and third partial.
        /// </summary>
        private bool GetRoofStyleIdCollection(out intCollection roofStyleIDs, out intCollection roofConflateTyps)
        {
            roofStyleIDs = new intCollection();
            roofConflateTyps = new intCollection();
            try
            {
                RoofPartialBaseW roofPartial = null;
                int partialCnt = mRoofStyle.CntPartials();

                for (int iPartial = 0; iPartial < partialCnt; iPartial++)
                {
                    roofPartial = mRoofStyle.GetPartialRoof(iPartial);

                    if (!roofPartial.IsDormer)
                    {
                        int roofStyleId = roofPartial.StyleTreeID;

                        if (roofStyleId > -1 && roofStyleIDs.FindVal(roofStyleId) < 0)
                        {
                            roofStyleIDs.Add(roofStyleId);
                            roofConflateTyps.Add(roofPartial.ConflateTyp);
                        }
                    }
                }

                return roofStyleIDs.Count > 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);

                return false;
            }
        }


        /// <summary>
        /// Post-processing once all partials exist, in this order: edge joints with types
        /// rewritten; purlin cutting with the project's addition length (10 without project data);
        /// head profiles and planing at roof edges; rafters in dormer holes; angle rafters for the
        /// main surfaces and then the sight surfaces; collar beams and their cuts. The angle rafter
        /// step needs the surfaces returned by SetRoofEdgeJoints, and the sight pass fetches
        /// surfaces anew.
        /// </summary>
        private void ComputeTheRoofStructure(int roofID, NCTreeStructW tree)
        {
            try
            {
                RoofSurfaceCollection surfaces = FromRoofAss.SetRoofEdgeJoints(tree, roofID, false, null, true);

                // start computing the entire roof structure
                RoofStructureW structure = new RoofStructureW(mRoofStyle, tree);
                double maxLen = 10;
                if (mProjectRef != null)
                {
                    maxLen = mProjectRef.defaultValues.mdAdditionPurlin;
                }
                // Purlins are cut before profiles and planing are placed, so those see the cut
                // purlin lengths.
                structure.CutPurlins(roofID, maxLen);

                // proceed purlin profile
                PlaceProfileToPurlins(tree, roofID);
                PlacePlanningToPurlins(tree, roofID);

                {
                    Structure structCompute = new Structure(tree, mProjectRef, mStrMan);
                    // Dormer holes are handled with the surfaces returned by SetRoofEdgeJoints.
                    structCompute.ComputeRaftersInDormerHoles(roofID, surfaces);
                }

                //place angle rafters first
                CreateAngleRafters(tree, surfaces, false);
                // The second angle rafter pass gets surfaces read again with the first-pass flag
                // set to true.
                surfaces = RoofStyleFromTree.GetGlobalSurfaces87(tree, roofID, true, false, true, null);
                if (surfaces != null && surfaces.Count != 0)
                {
                    CreateAngleRafters(tree, surfaces, true);
                }

                // Collar beams are placed only after the crease templates have added their 80134
                // markers, then cut against the roof.
                CreateCollarBeam(tree);
                structure.CutCollarBeams(roofID, true);             

            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds head profiles to purlins (machine 10008) whose axis ends on an outer roof edge. The
        /// profile comes from the parent crease's ';'-separated profile string: field 0 selects the
        /// type 0 to 6, the following fields are its sizes, and an optional last field is an
        /// offset. For example, "1;10;20;30;40;5" gives a concave profile with 10, 20, 30 and 40 in
        /// the last four size slots and offset 5.
        /// </summary>
        private void PlaceProfileToPurlins(NCTreeStructW tree, int roofID)
        {
            try
            {
                longArrayW purlins2D = tree.BOUGH_GetTreeIDArray(roofID, 10008, 10008);
                // No purlins or no edge planes end the method early without changes.
                if (purlins2D == null || purlins2D.Count == 0)
                {
                    return;
                }

                List<EqPlane> roofPlanes = TreeCNC.GetEdgesWithoutRoofTileEdges(tree, roofID, 80301);
                if (roofPlanes == null || roofPlanes.Count == 0)
                {
                    return;
                }

                double maxEdgeShift = 0;

                // The largest second eaves overhang over all creases sets the end tolerance. For
                // example, 30 makes an edge within 30.1 of a purlin end count.
                longArrayW creases = tree.BOUGH_GetTreeIDArray(roofID, 80004, 80004);
                for (int i = 0; i < creases.Count; i++)
                {
                    tree.NODE_SetAsCurrent(creases.ItemVal(i));

                    maxEdgeShift = Math.Max(maxEdgeShift, TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesAbout2()));
                }

                TreeCNC tcnc = new TreeCNC(tree);

                for (int i = 0; i < purlins2D.Count; i++)
                {
                    int purlinID    = purlins2D.ItemVal(i);
                    // The purlin's profile string is read from its first-level parent node.
                    int creaseID    = tree.NODE_GetParentID(purlinID, 1);

                    tree.NODE_SetAsCurrent(creaseID);

                    string profileString = TreeCNC.GetAttibuteString(tree, RoofCreaseW.SProfilString());
                    if (profileString != null && profileString != string.Empty)
                    {
                        FormularCut formCut = new FormularCut(tree, purlinID, ePageTypes.host);

                        // check if the purlin is at the outher edges of the roof
                        bool checkStart;
                        bool checkEnd;
                        // An end is profiled only when a roof edge plane crosses the purlin axis
                        // near it.
                        CheckPurlinWithRoofEdge(tree, formCut, roofPlanes, out checkStart, out checkEnd, maxEdgeShift);

                        if (checkStart || checkEnd)
                        {
                            // The start and NewP2 end of this shifted axis are the points where
                            // the head profiles are placed.
                            EqRay axis = formCut.GetAxis(0, -0.5 * formCut.sizeZ);
                            string[] ps = profileString.Split(new char[] { ';' });

                            // A non-numeric field throws, which ends the whole loop through the
                            // catch, so purlins after it get no profile.
                            int selector = int.Parse(ps[0]);
                            double offset = 0;
                            switch (selector)
                            {
                                // Simple profile: fields 1 and 2 fill the first two sizes, and
                                // field 3 is the optional offset.
                                case 0:
                                    {
                                        if (ps.Length > 3)
                                        {
                                            offset = double.Parse(ps[3]);
                                        }

                                        if (checkStart)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.Org, Beaver.Forms.eHeadProfileTyp.simple, double.Parse(ps[1]), double.Parse(ps[2]), 0, 0, 0, 0, 0, 0, false, false, false, offset);
                                        }

                                        if (checkEnd)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.NewP2, Beaver.Forms.eHeadProfileTyp.simple, double.Parse(ps[1]), double.Parse(ps[2]), 0, 0, 0, 0, 0, 0, false, false, false, offset);
                                        }

                                        break;
                                    }
                                // Concave profile: fields 1 to 4 fill the last four size slots,
                                // and field 5 is the optional offset.
                                case 1:
                                    {
                                        if (ps.Length > 5)
                                        {
                                            offset = double.Parse(ps[5]);
                                        }

                                        if (checkStart)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.Org, Beaver.Forms.eHeadProfileTyp.konkav, 0, 0, 0, 0, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), false, false, false, offset);
                                        }

                                        if (checkEnd)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.NewP2, Beaver.Forms.eHeadProfileTyp.konkav, 0, 0, 0, 0, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), false, false, false, offset);
                                        }

                                        break;
                                    }
                                // Convex profile: fields 1 to 4 fill the first four size slots,
                                // and field 5 is the optional offset.
                                case 2:
                                    {
                                        if (ps.Length > 5)
                                        {
                                            offset = double.Parse(ps[5]);
                                        }

                                        if (checkStart)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.Org, Beaver.Forms.eHeadProfileTyp.konvex, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), 0, 0, 0, 0, false, false, false, offset);
                                        }

                                        if (checkEnd)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.NewP2, Beaver.Forms.eHeadProfileTyp.konvex, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), 0, 0, 0, 0, false, false, false, offset);
                                        }

                                        break;
                                    }
                                // Convex-concave profile: fields 1 to 8 fill all eight size slots,
                                // and field 9 is the optional offset.
                                case 3:
                                    {
                                        if (ps.Length > 9)
                                        {
                                            offset = double.Parse(ps[9]);
                                        }

                                        if (checkStart)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.Org, Beaver.Forms.eHeadProfileTyp.konvex_konkav, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), double.Parse(ps[5]), double.Parse(ps[6]), double.Parse(ps[7]), double.Parse(ps[8]), false, false, false, offset);
                                        }

                                        if (checkEnd)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.NewP2, Beaver.Forms.eHeadProfileTyp.konvex_konkav, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), double.Parse(ps[5]), double.Parse(ps[6]), double.Parse(ps[7]), double.Parse(ps[8]), false, false, false, offset);
                                        }

                                        break;
                                    }
                                // Concave-convex profile: same layout as type 3, with fields 1 to
                                // 8 as sizes and field 9 as offset.
                                case 4:
                                    {
                                        if (ps.Length > 9)
                                        {
                                            offset = double.Parse(ps[9]);
                                        }

                                        if (checkStart)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.Org, Beaver.Forms.eHeadProfileTyp.konkav_konvex, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), double.Parse(ps[5]), double.Parse(ps[6]), double.Parse(ps[7]), double.Parse(ps[8]), false, false, false, offset);
                                        }

                                        if (checkEnd)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.NewP2, Beaver.Forms.eHeadProfileTyp.konkav_konvex, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), double.Parse(ps[5]), double.Parse(ps[6]), double.Parse(ps[7]), double.Parse(ps[8]), false, false, false, offset);
                                        }

                                        break;
                                    }
                                // Cambered profile: fields 1 to 6 are sizes, fields 7 and 8 are
                                // booleans parsed with bool.Parse, and field 9 is the offset.
                                case 5:
                                    {
                                        if (ps.Length > 9)
                                        {
                                            offset = double.Parse(ps[9]);
                                        }

                                        if (checkStart)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.Org, Beaver.Forms.eHeadProfileTyp.cambered, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), double.Parse(ps[5]), double.Parse(ps[6]), 0, 0, bool.Parse(ps[7]), bool.Parse(ps[8]), false, offset);
                                        }

                                        if (checkEnd)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.NewP2, Beaver.Forms.eHeadProfileTyp.cambered, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), double.Parse(ps[4]), double.Parse(ps[5]), double.Parse(ps[6]), 0, 0, bool.Parse(ps[7]), bool.Parse(ps[8]), false, offset);
                                        }

                                        break;
                                    }
                                // Round arch profile: fields 1 to 3 are sizes and field 4 the
                                // offset; only the end profile passes true as its last flag.
                                case 6:
                                    {
                                        if (ps.Length > 4)
                                        {
                                            offset = double.Parse(ps[4]);
                                        }

                                        if (checkStart)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.Org, Beaver.Forms.eHeadProfileTyp.roundArch, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), 0, 0, 0, 0, 0, false, false, false, offset);
                                        }

                                        if (checkEnd)
                                        {
                                            tcnc.PlaceHeadProfile(purlinID, 2, axis.NewP2, Beaver.Forms.eHeadProfileTyp.roundArch, double.Parse(ps[1]), double.Parse(ps[2]), double.Parse(ps[3]), 0, 0, 0, 0, 0, false, false, true, offset);
                                        }

                                        break;
                                    }
                            }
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
        /// Adds planing at purlin ends that lie on an outer roof edge. The ';'-separated planing
        /// string is read from the purlin's parent under the planning key, and only strings whose
        /// field 0 is "1" are used: field 1 "1" creates faces, field 2 "1" makes them one-sided,
        /// field 3 is the height and field 4 is passed to the face creation. For example,
        /// "1;1;0;20;A" planes height 20 and creates two-sided faces.
        /// </summary>
        private void PlacePlanningToPurlins(NCTreeStructW tree, int roofID)
        {
            try
            {
                tree.SetPlacingTyp(true);
                longArrayW purlins2D = tree.BOUGH_GetTreeIDArray(roofID, 10008, 10008);
                if (purlins2D == null || purlins2D.Count == 0)
                {
                    return;
                }

                List<EqPlane> roofPlanes = TreeCNC.GetEdgesWithoutRoofTileEdges(tree, roofID, 80301);
                if (roofPlanes == null || roofPlanes.Count == 0)
                {
                    return;
                }

                double maxEdgeShift = 0;

                longArrayW creases = tree.BOUGH_GetTreeIDArray(roofID, 80004, 80004);
                for (int i = 0; i < creases.Count; i++)
                {
                    tree.NODE_SetAsCurrent(creases.ItemVal(i));

                    maxEdgeShift = Math.Max(maxEdgeShift, TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesAbout2()));
                }

                TreeCNC tcnc = new TreeCNC(tree);
                // Planing depth is the project's default, or 0.001 without project data.
                double depth = 0.001;

                if (mProjectRef != null)
                {
                    depth = mProjectRef.defaultValues.PlaningDepth;
                }

                for (int i = 0; i < purlins2D.Count; i++)
                {
                    int purlinID    = purlins2D.ItemVal(i);
                    int creaseID    = tree.NODE_GetParentID(purlinID, 1);

                    tree.NODE_SetAsCurrent(creaseID);

                    string planningString = TreeCNC.GetAttibuteString(tree, RoofPurlinW.SPlanningString());
                    if (planningString != null && planningString != string.Empty)
                    {
                        FormularCut formCut = new FormularCut(tree, purlinID, ePageTypes.host);

                        // check if the purlin is at the outher edges of the roof
                        bool checkStart;
                        bool checkEnd;
                        CheckPurlinWithRoofEdge(tree, formCut, roofPlanes, out checkStart, out checkEnd, maxEdgeShift);

                        if (checkStart || checkEnd)
                        {
                            formCut.GetAxis(0, -0.5 * formCut.sizeZ);
                            string[] ps = planningString.Split(new char[] { ';' });

                            if (ps[0] == "1")
                            {
                                bool createFaces = ps[1] == "1";
                                bool oneSide = ps[2] == "1";
                                // A non-numeric height throws and ends the loop through the catch,
                                // so later purlins get no planing.
                                double height = double.Parse(ps[3]);
                                // The start end is planed with side value 1 and the far end with
                                // side value 0.
                                if (checkStart)
                                {
                                    int placingID = tcnc.PlacePlaning(formCut, 1, height, depth, false, true, false, true, true, null);
                                    if (createFaces) tcnc.CreatePlaningFaces(tree, placingID, purlinID, 1, oneSide, false, ps[4], mStrMan.FindStringByKey("PlaningFace"), depth);
                                }

                                if (checkEnd)
                                {
                                    int placingID = tcnc.PlacePlaning(formCut, 0, height, depth, false, true, false, true, true, null);
                                    if (createFaces) tcnc.CreatePlaningFaces(tree, placingID, purlinID, 1, oneSide, false, ps[4], mStrMan.FindStringByKey("PlaningFace"), depth);
                                }
                            }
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
        /// Sets onStart or onEnd when an edge plane meets the purlin axis within |overhang| + 0.1
        /// of the axis start or of its NewP2 end. The start is tested first, so one intersection
        /// marks at most one end. For example, with overhang 30, an intersection 25 from the start
        /// sets onStart. Both outputs are false before the loop, so an exception leaves them false
        /// or partly set.
        /// </summary>
        private void CheckPurlinWithRoofEdge(NCTreeStructW tree, FormularCut fcPurlin, List<EqPlane> edges, out bool onStart, out bool onEnd, double overhang)
        {
            onStart = onEnd = false;

            try
            {
                EqRay ray = fcPurlin.GetAxis();

                for (int i = 0; i < edges.Count; i++)
                {
                    VecXYZ intersection = ray.InterSection(edges[i]);
                    if (intersection != null)
                    {
                        // get referenceline, which can be the origine
                        int creaseID = (int)edges[i].Tag;
                        // The 80004 parent of the node named by the plane's Tag is made current,
                        // which changes the tree's current node for the caller.
                        int sectionID = tree.NODE_FindParent(creaseID, 80004);
                        tree.NODE_SetAsCurrent(sectionID);

                        if (intersection.GetDistanceTo(ray.Org) < Math.Abs(overhang) + 0.1)
                        {
                            onStart = true;
                        }
                        else if (intersection.GetDistanceTo(ray.NewP2) < Math.Abs(overhang) + 0.1)
                        {
                            onEnd = true;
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
        /// Builds the whole roof under the current node. A dormer gets a style node, its partials,
        /// collar beams with their cuts and its walls, and hands its angle rafters to the parent.
        /// Any other roof first gets a computed sight-roof clone. With more than one distinct style
        /// ID, a RoofStyleGroup (80103) holds one style node per ID, each with its own partials and
        /// walls; otherwise one style node gets all partials, then the structure and the walls.
        /// Returns true only when roofID ends up positive.
        /// </summary>
        private bool CreateRoofStyle(NCTreeStructW tree, ref int roofID, int parentID, bool createRoofAssWallsWithID, bool createWallPartition, WizardStorey wizardStorey)
        {
            try
            {
                if (mRoofStyle == null)
                {
                    return false;
                }

                // Per-build state is reset here, so each build starts with no angle rafters and no
                // recorded angle rafter axes.
                mAngleRafterArray = new BeamElementArrayW();
                mReplaceRafterSize = false;
                mRayArrayAngleRafter = new EqRayCollection();

                if (mRoofStyle.IsDormer)
                {
                    // A dormer's style node is created under the dormer node that CreateDormer
                    // made current.
                    roofID = CreateRoofStyleNode(tree, mRoofStyle.ConflateTyp);

                    if (CreatePartials(tree, wizardStorey) < 0)
                    {
                        return false;
                    }

                    {
                        RoofStructureW structure = new RoofStructureW(mRoofStyle, tree);

                        // Must follow CreatePartials: the collar markers appended while creating
                        // the templates tell the placement which node receives the beams.
                        CreateCollarBeam(tree);                     
                        structure.CutCollarBeams(roofID, true);      

                    }

                    if (!CreateWalls(tree, roofID, -1, createRoofAssWallsWithID, false, wizardStorey))
                    {
                        return false;
                    }

                    // Dormer angle rafters are cloned into the parent's array, so the parent's
                    // CreateAngleRafters places them with its own.
                    if (mParent != null && mParent.mAngleRafterArray != null && mAngleRafterArray != null)
                    {
                        for (int i = 0; i < mAngleRafterArray.Count; i++)
                        {
                            mParent.mAngleRafterArray.Add(BeamElementW.Clone(mAngleRafterArray.Item(i)));
                        }
                    }
                }
                else
                {
                    // The sight roof is a clone of the main style with its surfaces switched to
                    // sight-roof mode and computed; it replaces any sight style passed to the
                    // constructor.
                    mSightRoofStyle = RoofStyleW.Clone(mRoofStyle);
                    mSightRoofStyle.SetSurfacesForSightRoof();

                    mSightRoofStyle.Compute();
                    mSightRoofStyle.Compute();

                    intCollection roofStyleIds;
                    intCollection roofConflateTyps;
                    // The group layout is used only when the partials name at least two different
                    // roof style IDs.
                    if (GetRoofStyleIdCollection(out roofStyleIds, out roofConflateTyps) && roofStyleIds.Count > 1)
                    {
                        roofID = tree.NODE_CreateLogicalClient("RoofStyleGroup");
                        if (!tree.NODE_SetAsCurrent(roofID))
                        {
                            // error, return -1
                            return false;
                        }

                        tree.NODE_SetMachineNumber(80103); // machine number for RoofStyleGroup

                        for (int iRoofStyle = 0; iRoofStyle < roofStyleIds.Count; ++iRoofStyle)
                        {
                            // The group node is made current before each member, because building
                            // the previous member left another node current.
                            if (tree.NODE_SetAsCurrent(roofID))
                            {
                                int currentRoof = CreateRoofStyleNode(tree, roofConflateTyps[iRoofStyle].mVal);

                                int partialFilterId = roofStyleIds[iRoofStyle].mVal;      // filter partialRoofs with RoofStyleID

                                // Partials and walls are filtered by the member's style ID, so
                                // each member gets only its own parts; walls are built without
                                // partitions here and their results are not checked.
                                CreatePartials(partialFilterId, currentRoof, tree, wizardStorey);
                                CreateWalls(tree, currentRoof, partialFilterId, createRoofAssWallsWithID, false, wizardStorey);
                            }
                        }

                        // In the group path the structure is computed once for the whole group
                        // after all members exist, while the single path computes it before
                        // creating the walls.
                        ComputeTheRoofStructure(roofID, tree);
                    }
                    else
                    {
                        roofID = CreateRoofStyleNode(tree, mRoofStyle.ConflateTyp);

                        if (CreatePartials(tree, wizardStorey) < 0)
                        {
                            return false;
                        }

                        ComputeTheRoofStructure(roofID, tree);

                        if (!CreateWalls(tree, roofID, -1, createRoofAssWallsWithID, createWallPartition, wizardStorey))
                        {
                            return false;
                        }
                    }
                }

                // roofID stays -1 when the style node could not be created, which turns into false
                // here.
                if (roofID > 0)
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds all partials without a style filter under a new container at the current node.
        /// </summary>
        private int CreatePartials(NCTreeStructW tree, WizardStorey wizardStorey)
        {
            return CreatePartials(-1, -1, tree, wizardStorey);
        }

        /// <summary>
        /// Returns the RoofPartial container ID (80109) that receives one client per matching
        /// partial, or -1. With a filter of 0 or more, an existing container under currStyleID is
        /// reused, or a new one is created there; without a filter, a new container is created
        /// under the current node. A partial that fails to build does not change the result.
        /// </summary>
        private int CreatePartials(int roofStyleFilterID, int currStyleID, NCTreeStructW tree, WizardStorey wizardStorey)
        {
            try
            {
                int roofPartialID = -1;

                // if the roof style filter is active we have to look if there is one roof partial node already existing
                if (roofStyleFilterID >= 0)
                {
                    longArrayW roofPartialIds = tree.NODE_GetClientIDs(currStyleID, 80109, 80109);
                    if(roofPartialIds.Count < 1)
                    {
                        if (!tree.NODE_SetAsCurrent(currStyleID))
                        {
                            // error -> return -1
                            return -1;
                        }
                        roofPartialID = tree.NODE_CreateLogicalClient(SRoof.RoofPartial);

                        if (!tree.NODE_SetAsCurrent(roofPartialID))
                        {
                            // error -> return -1
                            return -1;
                        }
                        tree.NODE_SetMachineNumber(80109);
                    }
                    else
                    {
                        if(!tree.NODE_SetAsCurrent(roofPartialIds.ItemVal(0)))
                        {
                            // error
                            return -1;
                        }

                        roofPartialID = roofPartialIds.ItemVal(0);

                        if (!tree.NODE_SetAsCurrent(roofPartialID))
                        {
                            // error -> return -1
                            return -1;
                        }
                    }
                }
                else
                {
                    roofPartialID = tree.NODE_CreateLogicalClient(SRoof.RoofPartial);

                    if (!tree.NODE_SetAsCurrent(roofPartialID))
                    {
                        // error -> return -1
                        return -1;
                    }
                    tree.NODE_SetMachineNumber(80109);
                }

                // Every partial is offered to CreateRoofPartialBase, which skips those not
                // matching the filter.
                int numPartials = mRoofStyle.CntPartials();
                for (int iPartial = 0; iPartial < numPartials; iPartial++)
                {
                    CreateRoofPartialBase(roofStyleFilterID, tree, iPartial, roofPartialID, wizardStorey);
                }

                return roofPartialID;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Builds one roof section below partialID: a refline node, a crease container (80122) with
        /// one crease per RoofCreaseW, and a dormers container (80200) with the section's dormers.
        /// A FREE_SYMBOL is placed along a usable refline and drawn as a line with an arrow head;
        /// without a refline a plain logical node is used. Returns false when a node cannot be made
        /// current or the refline is shorter than 0.001, and true for a null section.
        /// </summary>
        private bool CreateRoofPartialPage(NCTreeStructW tree, RoofSectionW Sec, RoofSectionW sightSec, string section, int partialID, int typ, WizardStorey wizardStorey)
        {
            try
            {
                int sectionID = -1;
                if (Sec != null)
                {
                    /*
                     * find out the free refline
                     */
                    EqRayW lineAB = Sec.GetRefline();
                    if (lineAB != null)
                    {
                        // Only the refline origin is lifted to mdNiveau; the direction's Z is
                        // kept.
                        lineAB.OrgZ = mdNiveau;
                        /*
                             *   set current object to roof
                             */
                        if (!tree.NODE_SetAsCurrent(partialID))
                        {
                            return false;
                        }
                        // If FREE_SYMBOL cannot be selected, sectionID stays -1 and the check
                        // after this block returns false.
                        if (tree.NODE_SelectComponent("FREE_SYMBOL"))
                        {
                            /*
                             * calculate the length of the refline
                             */
                            VecXYZ one = new VecXYZ(lineAB.OrgX, lineAB.OrgY, lineAB.OrgZ);
                            VecXYZ two = new VecXYZ(lineAB.OrgX + lineAB.DirX, lineAB.OrgY + lineAB.DirY, lineAB.OrgZ + lineAB.DirZ);

                            double length = one.GetDistanceTo(two);

                            // A refline shorter than 0.001 makes the whole section, and with it
                            // the partial, fail.
                            if (length < 0.001)
                            {
                                return false;
                            }
                            tree.SetPlacingTyp(false);

                            string groupName = mStrMan.FindStringByKey("Refline");


                            sectionID = tree.NODE_PlaceComponent(groupName, one.convertW(), two.convertW(), 0, 0, 0);
                            if (tree.NODE_SetAsCurrent(sectionID))
                            {
                                // LX stores the refline length; CreateBeamElementAngleRafter reads
                                // a parameter named LX in the same way.
                                tree.NODE_AttribSet("LX", length.ToString(), false);
                                // The symbol is a line of the refline length along X, two strokes
                                // from its end, each 25 back and 5 to one side, and a 10 long
                                // cross bar starting at (length - 25, -5). For length 400 the bar
                                // spans from (375, -5) to (375, 5).
                                tree.NODE_Symbol3DAddLine(0, 0, length, 0);

                                double offset = 5;
                                double indent = 25;

                                tree.NODE_Symbol3DAddLine(length, 0, -indent, -offset);
                                tree.NODE_Symbol3DAddLine(length, 0, -indent, offset);

                                tree.NODE_Symbol3DAddLine(length - indent, -offset, 0, offset * 2);
                                tree.NODE_SetMachineNumber(80121); // number of the refline symbol

                                TreeCNC.SetComponentColor(tree, sectionID, System.Drawing.Color.Blue, 0);

                                // The section's node reference is written only when it is
                                // positive.
                                if (Sec.lNcTreeNodeID > 0)
                                {
                                    tree.NODE_AttribSet(RoofSectionW.SlNcTreeNodeID(), Sec.lNcTreeNodeID.ToString(), false);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!tree.NODE_SetAsCurrent(partialID))
                        {
                            return false;
                        }
                        string groupName = mStrMan.FindStringByKey("Refline");
                        // The refline-less section node gets the same name as a placed refline but
                        // no symbol and no machine number.
                        sectionID = tree.NODE_CreateLogicalClient(groupName);
                        tree.NODE_SetAsCurrent(sectionID);
                        if (Sec.lNcTreeNodeID > 0)
                        {
                            tree.NODE_AttribSet(RoofSectionW.SlNcTreeNodeID(), Sec.lNcTreeNodeID.ToString(), false);
                        }
                    }

                    if (!tree.NODE_SetAsCurrent(sectionID))
                    {
                        return false;
                    }

                    int creaseID = tree.NODE_CreateLogicalClient(SRoof.RoofCreases);

                    if (!tree.NODE_SetAsCurrent(creaseID))
                    {
                        return false;
                    }
                    tree.NODE_SetMachineNumber(80122); // machine number for RoofCrease

                    int creaseCnt = Sec.CntCreases();
                    // Each crease receives the section's refline (lineAB), which is null on the
                    // refline-less path.
                    for (int iCrease = 0; iCrease < creaseCnt; iCrease++)
                    {
                        CreateCrease(tree, Sec, sightSec, iCrease, creaseID, typ, lineAB);
                    }
                
                    if (!tree.NODE_SetAsCurrent(sectionID))
                    {
                        return false;
                    }
                    int dormersID = tree.NODE_CreateLogicalClient(SRoof.RoofDormers);
                    
                    if (!tree.NODE_SetAsCurrent(dormersID))
                    {
                        return false;
                    }
                    tree.NODE_SetMachineNumber(80200); // machine number for Dormers

                    // Sight dormers are read by the same index as the main dormers, so both
                    // sections must list dormers in the same order.
                    RoofStyleArrayW dormers = Sec.GetDormers();
                    RoofStyleArrayW sightDormers = null;
                    if (sightSec != null)
                    {
                        sightDormers = sightSec.GetDormers();
                    }
                    if (dormers != null)
                    {
                        // In the last-dormer mode only the final dormer of the section is built.
                        if (mIsPlaceDormer == true)
                        {
                            RoofStyleW sightDormer = null;
                            if (sightSec != null)
                            {
                                sightDormer = sightDormers.Item(dormers.Count - 1);
                            }
                            CreateDormer(tree, dormers.Item(dormers.Count - 1), sightDormer, this, dormersID, wizardStorey);
                        }
                        else
                        {
                            for (int iRoof = 0; iRoof != dormers.Count; iRoof++)
                            {
                                RoofStyleW sightDormer = null;
                                if (sightSec != null)
                                {
                                    sightDormer = sightDormers.Item(iRoof);
                                }
                                CreateDormer(tree, dormers.Item(iRoof), sightDormer, this, dormersID, wizardStorey);
                            }
                        }

                    }

                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Default material name for a machine number, from the project's defaults or, with the
        /// caller flag, from new MaterialDefaults.
        /// </summary>
        private string GetMatStringByMachine(int machnr)
        {
            string ortgangMaterial = string.Empty;

            if(!mIsCalledFromNemetschek)
            {
                ortgangMaterial = mProjectRef.MatDefs.GetMatStringByMachine(machnr);
            }
            else
            {
                ortgangMaterial = new MaterialDefaults().GetMatStringByMachine(machnr);
            }

            return ortgangMaterial;
        }

        /// <summary>
        /// Sets the default material of a machine number in the tree, using the project's defaults
        /// or new MaterialDefaults under the caller flag; returns what that call reports.
        /// </summary>
        private bool SetMaterialInTree(NCTreeStructW tree, int MachineNr)
        {
            bool doSet = false;

            if(!mIsCalledFromNemetschek)
            {
                doSet = mProjectRef.MatDefs.SetMaterialInTree(tree, MachineNr);
            }
            else
            {
                doSet = new MaterialDefaults().SetMaterialInTree(tree, MachineNr);
            }
            
            return doSet;
        }

        /// <summary>
        /// Create a partial roof base/entity
        /// </summary>
        /// <param name="tree">NCTreeStruct</param>
        /// <param name="iPartial">Idx of the partial roof in the roof style</param>
        /// <returns></returns>
        private bool CreateRoofPartialBase(int currRoofStyleID, NCTreeStructW tree, int iPartial, int PartID, WizardStorey wizardStorey)
        {
            try
            {
                // The sight partial is taken by the same index as the main partial, so both styles
                // must list partials in the same order.
                RoofPartialBaseW partialPtr = mRoofStyle.GetPartialRoof(iPartial);
                RoofPartialBaseW sightPartial = null;
                if (mSightRoofStyle != null)
                {
                    sightPartial = mSightRoofStyle.GetPartialRoof(iPartial);
                }

                if (partialPtr != null)
                {
                    if (currRoofStyleID >= 0 && partialPtr.StyleTreeID != currRoofStyleID)
                    {
                        // this part of roof does not match current filter
                        return true;
                    }

                    string name = partialPtr.GetName();
                    int roofStyleTyp = partialPtr.GetStyleTyp();
                    RoofSectionW Sec = partialPtr.GetRoofSectionLeft();
                    RoofSectionW sSec = null;
                    if (sightPartial != null)
                    {
                        sSec = sightPartial.GetRoofSectionLeft();
                    }

                    /*
                     * find out the free refline
                     */
                    EqRayW ll = Sec.GetRefline();
                    // The left section's refline is cloned and lifted to mdNiveau. If its
                    // direction is shorter than 0.01, the right section's refline is used instead,
                    // and without a usable one the partial is not built.
                    EqRay lineAB = EqRay.Clone(ll);
                    lineAB.Org.Z = mdNiveau;
                    if (lineAB.Dir.Length() < 0.01)
                    {
                        if (partialPtr.GetRoofSectionRight() != null)
                        {
                            ll = partialPtr.GetRoofSectionRight().GetRefline();
                            lineAB = EqRay.Clone(ll);
                            lineAB.Org.Z = mdNiveau;
                            if (lineAB.Dir.Length() < 0.01)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // matRef is the frame from the refline's origin to its end; multiplying by the
                    // inverse of the container's matrix makes it the partial node's local matrix.
                    Matrix43 matRef = Matrix43.FromTwoPoints(lineAB.Org, lineAB.NewP2);


                    if (!tree.NODE_SetAsCurrent(PartID))
                    {
                        return false;
                    }

                    Matrix43 matCurr = new Matrix43(tree.NODE_GetCurrentMatrix());

                    Matrix43 matX = matRef * Matrix43.Invert(matCurr);

                    int roofPartialId = tree.NODE_CreateLogicalClient(PartID, name, Matrix43.ConvertToMatrix43W(matX, 1));

                    if(!tree.NODE_SetAsCurrent(roofPartialId))
                    {
                        return false;
                    }

                    // The new node ID and the container's parent (the style node) are written back
                    // into the partial object.
                    partialPtr.TreeID = roofPartialId;

                    // set the ID of the RoofStyle NCTreeNode
                    partialPtr.StyleTreeID = tree.NODE_GetParentID(PartID, 1);

                    SetMachineNumberforPartialRoof(roofStyleTyp, tree);

                    tree.NODE_AttribSet(RoofPartialBaseW.TypName(),roofStyleTyp.ToString(), false);
                    tree.NODE_AttribSet(RoofPurlinW.SPlanningString(),partialPtr.GetPlanningString(), false);

                    // The left section is always built; the right one only for style types 0 and
                    // 3.
                    for (int i = 0; i < 2; i++)
                    {
                        string sectionName = "";
                        if (i == 0)
                        {
                            sectionName = SRoof.RoofSectionLeft;
                        }
                        else
                        {
                            if (roofStyleTyp != 0 && roofStyleTyp != 3)
                            {
                                continue;
                            }
                            Sec = partialPtr.GetRoofSectionRight();
                            if (sightPartial != null)
                            {
                                sSec = sightPartial.GetRoofSectionRight();
                            }
                            sectionName = SRoof.RoofSectionRight;
                        }
                        if (!CreateRoofPartialPage(tree, Sec, sSec, sectionName, roofPartialId, roofStyleTyp, wizardStorey))
                        {
                            return false;
                        }
                    }

                    // Wings are built under the container's parent in a Wings node (80127), with
                    // one crease for the left roof index and one for the right.
                    WingParamBaseW wing = partialPtr.WingParamBase;

                    if (wing != null)
                    {
                        if (tree.NODE_SetAsCurrent(PartID))
                        {


                            int iPartialLoopPartialNo = tree.NODE_GetParentID();
                            int iWingCreateId = tree.NODE_CreateLogicalClient(iPartialLoopPartialNo, "Wings", new Matrix43W());
                            if (tree.NODE_SetAsCurrent(iWingCreateId))
                            {
                                tree.NODE_SetMachineNumber(80127); // machine number for Wings
                                {
                                    RoofCreaseW crease = null;
                                    RoofSurfaceArrayW surfaces = null;
                                    BeamElementArrayW angleRafter = null;
                                    RoofSectionW roofSection = partialPtr.GetRoofSectionLeft();
                                    for (int i = 0; i < 2; i++)
                                    {
                                        int roofIndex = wing.wRoofIndex_Left;
                                        if (i == 1)
                                        {
                                            roofIndex = wing.wRoofIndex_Right;
                                        }
                                        EqRayW wingLineAB = mRoofStyle.GetRefLineAB(roofIndex);
                                        if (wingLineAB != null)
                                        {
                                            // The wing refline is lifted by mdNiveau added to its
                                            // own Z, unlike partial reflines, whose Z is set to
                                            // mdNiveau.
                                            wingLineAB.OrgZ += mdNiveau;
                                            double pitch = mRoofStyle.GetPitch(roofIndex);
                                            int creaseID = -1;

                                            // For style type 7 the wing creases are taken from the
                                            // left section: creases 1 and 2 when it has more than
                                            // two, otherwise crease 0 with its pitch overwritten
                                            // by the wing's pitch. Other types get a bare crease
                                            // node.
                                            if (partialPtr.GetStyleTyp() == 7)
                                            {
                                                if (roofSection != null)
                                                {
                                                    if (roofSection.CntCreases() > 2)
                                                    {
                                                        if (i == 1)
                                                        {
                                                            crease = roofSection.GetCrease(2);
                                                        }
                                                        else
                                                        {
                                                            crease = roofSection.GetCrease(1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        crease = roofSection.GetCrease(0);
                                                        if (crease != null)
                                                        {
                                                            crease.Pitch = pitch;
                                                        }
                                                    }
                                                    // The crease's roof index is overwritten with the
                                                    // wing's before its template is created.
                                                    crease.wRoofIndex = roofIndex;
                                                    CreateCreaseTemplate(iWingCreateId, tree, crease, wingLineAB, new EqRayW(), ref creaseID);
                                                }
                                            }
                                            else
                                            {
                                                creaseID = CreateCreaseNode(iWingCreateId, tree, wingLineAB, pitch);
                                            }
                                            if (tree.NODE_SetAsCurrent(creaseID))
                                            {
                                                surfaces = mRoofStyle.GetSurfaces(roofIndex);
                                                // The pitch is passed in radians, for example 45
                                                // degrees as about 0.785.
                                                CreateTreeSurfaces(tree, surfaces, wingLineAB, pitch * Math.PI / 180.0, creaseID, false, false);
                                                angleRafter = wing.GetBeamArray(i);

                                                CreateRaftersAndQuantitySurfaces(tree, angleRafter, creaseID, wingLineAB.Length, false);

                                            }
                                        }
                                    }

                                    if (angleRafter != null)
                                    {
                                        angleRafter.Dispose();
                                    }
                                    angleRafter = null;

                                    // A wing whose attributes cannot be written makes the whole
                                    // partial report failure.
                                    if (!SetWingsAttribute(tree, iWingCreateId, partialPtr))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes wing attributes on WingID. A WingParamW gives WingTyp 0 with widths, pitches and
        /// supporting flags; otherwise a WingArcParamW gives WingTyp 1 with eaves height, overhang
        /// and Prick. With neither it returns false.
        /// </summary>
        private bool SetWingsAttribute(NCTreeStructW tree, int WingID, RoofPartialBaseW Part)
        {
            bool bRtn = false;
            try
            {
                int wingTyp = 0;
                WingParamW WingParam = Part.WingParam;
                if (WingParam != null)
                {
                    if (!tree.NODE_SetAsCurrent(WingID))
                    {
                        return false;
                    }
                    tree.NODE_AttribSet("WingTyp", wingTyp.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SIsWidthTop(), WingParam.IsWidthTop.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SPitchLeft(), WingParam.PitchLeft.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SPitchRight(), WingParam.PitchRight.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SSectionWidthTop(), WingParam.SectionWidthTop.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SWidthLeft(), WingParam.WidthLeft.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SWidthRight(), WingParam.WidthRight.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SWingLeftIsSupporting(), WingParam.WingLeftIsSupporting.ToString(), false);
                    tree.NODE_AttribSet(WingParamW.SWingRightIsSupporting(), WingParam.WingRightIsSupporting.ToString(), false);
                    bRtn = true;
                    return bRtn;
                }

                WingArcParamW WingArcParam = Part.WingArcParam;
                if (WingArcParam == null)
                {
                    return false;
                }
                wingTyp = 1;
                if (!tree.NODE_SetAsCurrent(WingID))
                {
                    return false;
                }
                tree.NODE_AttribSet("WingTyp", wingTyp.ToString(), false);
                tree.NODE_AttribSet(WingArcParamW.SEavesHeight(), WingArcParam.EavesHeight.ToString(), false);
                tree.NODE_AttribSet(WingArcParamW.SEavesOverhang(), WingArcParam.EavesOverhang.ToString(), false);
                tree.NODE_AttribSet(WingArcParamW.SPrick(), WingArcParam.Prick.ToString(), false);
                bRtn = true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// Creates a dormer node (80201) under DormersID and builds it with a new FromRoofAss for
        /// the dormer style, sharing parameters, string manager and level. When the dormer's base
        /// parameters can be read back from the tree, the old timber bough is deleted, a new timber
        /// tree is generated and inserted under the last 80201 node in the tree, and a sill is
        /// added when requested. Returns false if the dormer, its nodes or its timber tree cannot
        /// be created.
        /// </summary>
        private bool CreateDormer(NCTreeStructW tree, RoofStyleW dormer, RoofStyleW sightDormer, FromRoofAss parent, int DormersID, WizardStorey wizardStorey)
        {
            try
            {
                if (dormer == null)
                {
                    return false;
                }

                if (tree.NODE_SetAsCurrent(DormersID))
                {
                    int dormerID = tree.NODE_CreateLogicalClient(SRoof.RoofDormer);

                    if (!tree.NODE_SetAsCurrent(dormerID))
                    {
                        return false;
                    }
                    tree.NODE_SetMachineNumber(80201);
                    FromRoofAss createDormer;
                    if (mIsCalledFromNemetschek)
                    {
                        // Without project data, the dormer instance gets no sight style and no
                        // parent, so its angle rafters are not merged into this instance.
                        createDormer = new FromRoofAss(true, dormer, null, mParam, mbSetEdgeJoints,
                                                       mStrMan, null);
                    }
                    else
                    {
                        createDormer = new FromRoofAss(dormer, sightDormer, mProjectRef, parent,
                                                       mParam, mbSetEdgeJoints);
                    }
                    // The dormer uses the parent's level, so its geometry shares the same height
                    // base.
                    createDormer.setNiveau = mdNiveau;
                    // The dormer node's ID is passed as both roofID and parent, and the dormer's
                    // build replaces it with its own style node ID.
                    if (createDormer.CreateRoofStyle(tree, ref dormerID, dormerID, false, false, wizardStorey))
                    {
                        Beaver.Forms.Roof.Defaults.DormersBaseParam createParam = new Beaver.Forms.Roof.Defaults.DormersBaseParam();
                        if (createParam.GetValuesFromTree(tree, dormerID))
                        {
                            // set structure of the trees which belong to the dormer

                            // place timbers
                            int dormerSystemId = TreeCNC.FindParent(tree, dormerID, 80121);       // find my dormer-system struct node in tree
                            if (tree.NODE_SetAsCurrent(dormerSystemId))                 // set dormer-system as current node
                            {
                                Matrix43 sysMat = new Matrix43(tree.NODE_GetCurrentMatrix());  // get system-node-matrix

                                // The existing timber bough is deleted before the new timbers are
                                // inserted, so repeated builds do not stack timbers.
                                Beaver.Common.Roof.Dormer.DormerTimbers.DormerTimberBoughDelete(tree, dormerID);

                                Beaver.Common.Roof.Dormer.DormerTimbers dormerTimbers = new Beaver.Common.Roof.Dormer.DormerTimbers(mStrMan, tree, 
                                                                                        createParam, dormer, sysMat, dormerID, mMatDefs);

                                NCTreeStructW tree80210 = dormerTimbers.CreateDormerTimbersTree();       // create timber besiders rafters, insulation and so on
                                // A timber tree that cannot be created makes the dormer fail after
                                // its roof nodes are already in the tree.
                                if (tree80210 == null)
                                {
                                    return false;
                                }

                                // Without any 80210 node in the timber tree nothing is inserted
                                // and the dormer still counts as built.
                                longArrayW ArrTreeIds80210 = tree80210.BOUGH_GetTreeIDArray(0, 80210, 80210);
                                if (ArrTreeIds80210 != null && ArrTreeIds80210.Count > 0)
                                {                                                   // insert dormer-timber-tree to global tree
                                    longArrayW ArrTreeIds80201 = tree.BOUGH_GetTreeIDArray(0, 80201, 80201);
                                    if (ArrTreeIds80201 != null && ArrTreeIds80201.Count > 0)
                                    {
                                        int cnt80201 = ArrTreeIds80201.Count;
                                        int nLocID = ArrTreeIds80201.ItemVal(cnt80201 - 1);
                                        int host80210 = ArrTreeIds80210.ItemVal(0);
                                        int ret = tree.BOUGH_InsertNode(nLocID, false, tree80210, host80210);

                                        if (createParam.mbRSillCreate)  // Dachstuhl: Brüstungspfette anlegen.
                                        {
                                            Beaver.Common.Roof.Dormer.DormerRafters rafter = new Beaver.Common.Roof.Dormer.DormerRafters(null, createParam, tree, dormerSystemId, mStrMan);

                                            rafter.CreateRoofSill(null, 0, 0);
                                        }

                                        return (ret >= 0); // return value for CreateDormer

                                    }
                                }
                                return true;
                            }

                        }
                    }
                }

                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private bool CreateVergeSymbol(NCTreeStructW tree, RoofCreaseW crease, EqRayW secRefLine, int CreaseID)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(CreaseID))
                {
                    return false;
                }

                if (mParam.mbCreateVergeHelpline)
                {
                    if (tree.NODE_SelectComponent("FREE_SYMBOL"))
                    {
                        if (secRefLine != null)
                        {
                            // VergeHeight holds the eaves level stored by the most recent crease
                            // template, or 0 before any.
                            XYZW pt1ext = new XYZW(secRefLine.OrgX, secRefLine.OrgY, secRefLine.OrgZ + VergeHeight);

                            XYZW ptref = new XYZW(secRefLine.OrgX + secRefLine.DirX, secRefLine.OrgY + secRefLine.DirY, secRefLine.OrgZ + secRefLine.DirZ + VergeHeight);


                            VecXY ptrefshort = new VecXY(ptref.GetX(), ptref.GetY());
                            VecXY pt1extshort = new VecXY(pt1ext.GetX(), pt1ext.GetY());
                            VecXY pt1 = new VecXY();
                            VecXY pt2 = new VecXY();


                            VecXY.LineMoveParallel(pt1extshort, ptrefshort, crease.EavesOverhang + crease.EavesOverhang2, ref pt1, ref pt2);

                            // The symbol's length is measured after the parallel move, so the
                            // marker at templen sits on the moved end.
                            double templen = pt1.GetDistanceTo(pt2);

                            pt1ext = new XYZW(pt1.X, pt1.Y, pt1ext.GetZ());
                            ptref = new XYZW(pt2.X, pt2.Y, ptref.GetZ());

                            tree.SetPlacingTyp(false);

                            string svergname = SRoof.Roof_Ortgang;
                            int svergID = tree.NODE_PlaceComponent(svergname, pt1ext, ptref, 0, 0, 0);
                            // IDs of 1 or below count as placement failure.
                            if (svergID > 1)
                            {
                                double indent = 25;
                                double offset = 5;
                                if (tree.NODE_SetAsCurrent(svergID))
                                {
                                    tree.NODE_Symbol3DAddLine(0, 0, templen, 0);
                                    tree.NODE_Symbol3DAddLine(0, 0, 0, -indent * 2);
                                    tree.NODE_Symbol3DAddLine(0, 0, -offset, -indent);
                                    tree.NODE_Symbol3DAddLine(0, 0, offset, -indent);
                                    tree.NODE_Symbol3DAddLine(-offset, -indent, offset * 2, 0);
                                    tree.NODE_Symbol3DAddLine(templen, 0, 0, -indent * 2);
                                    tree.NODE_Symbol3DAddLine(templen, 0, -offset, -indent);
                                    tree.NODE_Symbol3DAddLine(templen, 0, offset, -indent);
                                    tree.NODE_Symbol3DAddLine(templen - offset, -indent, offset * 2, 0);

                                    tree.NODE_SetMachineNumber(80501); // machine number for Verge-symbol

                                    TreeCNC.SetComponentColor(tree, svergID, System.Drawing.Color.Black, 0);

                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }


        /// <summary>
        /// Replaces the EDGES client of surID with a new one (80123) and places one auxiliary line
        /// per polygon side, from point i to point i + 1 and from the last point back to point 0,
        /// named and numbered by the start point's edge type. With 4 points the sides are 0-1, 1-2,
        /// 2-3 and 3-0.
        /// </summary>
        public static void CreateTreeRoofEdges_Old(NCTreeStructW tree, int surID, RoofSurfaceW sur)
        {
            try
            {
                if (tree.NODE_SelectComponent("AUXILIARY_LINE"))
                {
                    if (!tree.NODE_SetAsCurrent(surID))
                    {
                        return;
                    }
                    tree.BOUGH_Delete(tree.NODE_ClientFind("EDGES"), true, false);
                    int edgesID = tree.NODE_CreateLogicalClient("EDGES");
                    if (!tree.NODE_SetAsCurrent(edgesID))
                    {
                        return;
                    }
                    tree.NODE_SetMachineNumber(80123); // machine for edges

                    int secCnt = sur.Count();
                    RoofEdgePointW secOne = null;
                    RoofEdgePointW secTwo = null;
                    XYZW pt1ext = null;
                    XYZW ptref = null;
                    for (int i = 0; i < secCnt; i++)
                    {
                        if (tree.NODE_SetAsCurrent(edgesID))
                        {
                            tree.SetPlacingTyp(false);

                            int ii = i + 1;
                            if (ii >= secCnt)
                            {
                                ii = 0;
                            }

                            secOne = sur.Item(i);
                            secTwo = sur.Item(ii);

                            pt1ext = new XYZW(secOne.X, secOne.Y, secOne.Z);

                            ptref   = new XYZW(secTwo.X, secTwo.Y, secTwo.Z);

                            string groupName   = RoofSurface.GetRoofEdgesName(secOne.MACHINE);
                            
                            int edgeID = tree.NODE_PlaceComponent(groupName, pt1ext, ptref, 0, 0, 0);

                            if (edgeID > 0)
                            {
                                if (tree.NODE_SetAsCurrent(edgeID))
                                {
                                    tree.NODE_SetMachineNumber(secOne.MACHINE); // machine-number for edge-type
                                    TreeCNC.SetComponentColor(tree, edgeID, System.Drawing.Color.Blue, 0);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds an EDGES client (80123) to the current node and places one auxiliary line per side,
        /// named and typed from the start point's edge type through GetRoofEdgeNameAndType. Placing
        /// type is false for roof surfaces and true for any other polygon. Each placed line is
        /// addressed as client i, so the new EDGES node must have no other clients.
        /// </summary>
        public static void CreateTreeRoofEdges(NCTreeStructW tree, PolygonW poly)
        {
            tree.NODE_CreateLogicalClient("EDGES");
            tree.NODE_ClientSetCurrentAsParent(tree.NODE_ClientGetCnt() - 1);
            tree.NODE_SetMachineNumber(80123);

            tree.NODE_SelectComponent("AUXILIARY_LINE");
            tree.SetPlacingTyp(!(poly is RoofSurfaceW));
            PolyPointW ptOne = poly.Item(0);
            for (int i = 0; i != poly.Count; i++)
            {
                int edgeTyp = ptOne.iTyp;
                PolyPointW ptTwo = poly.Item(i + 1);
                tree.NODE_PlaceComponent(RoofSurface.GetRoofEdgeNameAndType(ref edgeTyp), new XYZW(ptOne.X, ptOne.Y, ptOne.Z), new XYZW(ptTwo.X, ptTwo.Y, ptTwo.Z), 0, 0, 0);
                tree.NODE_ClientSetCurrent(i);
                tree.NODE_SetMachineNumber(edgeTyp);
                TreeCNC.SetComponentColor(tree, -1, System.Drawing.Color.Blue, 0);

                ptOne = ptTwo;
            }
        }

        /// <summary>
        /// Uses the crease's external surfaces when it has them, otherwise its computed surfaces. A
        /// crease whose |cos(pitch)| is below 0.0017 only gets a verge symbol; for example 89.95
        /// degrees gives 0.00087 and counts as vertical. Any other pitch gets surface nodes,
        /// rafters and roof lights.
        /// </summary>
        private void CreateTreeSurfaces(NCTreeStructW tree, RoofCreaseW crease, EqRayW RefAB, EqRayW secRefLine, int CreaseID)
        {
            try
            {
                bool extern1 = false;
                RoofSurfaceArrayW sur = crease.GetExternSurfaces();
                if (sur != null)
                {
                    extern1 = true;
                }
                if (sur == null)
                {
                    sur = crease.GetSurfaces();
                }
                if (sur != null && RefAB != null)
                {
                    double dPitchRAD = crease.Pitch * Math.PI / 180.0;

                    if (Math.Abs(Math.Cos(dPitchRAD)) < 0.0017)    // im Bereich 89,999 Grad bis 90,001 Grad kanns haken.
                    {
                        CreateVergeSymbol(tree, crease, secRefLine, CreaseID);
                    }
                    else
                    {
                        CreateTreeSurfaces(tree, sur, RefAB, dPitchRAD, CreaseID, extern1, false);
                        CreateRaftersAndQuantitySurfaces(tree, crease, CreaseID, secRefLine.Length, false);
                        CreateRoofLights(tree, crease, CreaseID, sur);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Only for creases marked SightRoof and not vertical: the refline is rebased at Z =
        /// ReferenceHeight + mdNiveau, the surfaces get machine 80469, and sight rafters are
        /// created on them.
        /// </summary>
        private void CreateSightRoofSurfaces(NCTreeStructW tree, RoofCreaseW crease, EqRayW RefAB, EqRayW secRefLine, int CreaseID)
        {
            try
            {
                if (!crease.SightRoof)
                {
                    return;
                }

                RoofSurfaceArrayW sur = crease.GetSurfaces();

                if (sur != null && RefAB != null)
                {
                    double dPitchRAD = crease.Pitch * Math.PI / 180.0;

                    if (Math.Abs(Math.Cos(dPitchRAD)) < 0.0017)    // im Bereich 89,999 Grad bis 90,001 Grad kanns haken.
                    {
                        return;
                    }
                    EqRayW newRef = new EqRayW(RefAB.OrgX, RefAB.OrgY, crease.ReferenceHeight + mdNiveau, RefAB.DirX, RefAB.DirY, RefAB.DirZ);

                    CreateTreeSurfaces(tree, sur, newRef, dPitchRAD, CreaseID, false, true);

                    CreateRaftersAndQuantitySurfaces(tree, crease, CreaseID, secRefLine.Length, true);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Collects distinct rafter axes. Only machines 10006/10007 count, or 10031/10032 for sight
        /// rafters. With checkDir an axis pointing towards -Y is turned around, so origin Y 500
        /// with direction Y -300 becomes origin 200 with direction 300. An axis whose line passes
        /// through an origin already collected (cross product length below 0.00001) is dropped.
        /// Kept axes get their beam index as Tag, which CreateRafters uses to find the beam again.
        /// Returns null on an exception.
        /// </summary>
        public static EqRayArrayW ComputeAxisArray(BeamElementArrayW rafterArray2D, bool checkDir, bool sightRafter)
        {
            try
            {
                EqRayArrayW axisArray = new EqRayArrayW();

                BeamElementW beam;
                EqRayW axis;
                for (int i = 0; i < rafterArray2D.Count; i++)
                {
                    beam = rafterArray2D.Item(i);

                    if (sightRafter)
                    {
                        if (beam.MACHINE != 10031 && beam.MACHINE != 10032)
                        {
                            continue;
                        }
                    }
                    else if (beam.MACHINE != 10006 && beam.MACHINE != 10007)
                    {
                        continue;
                    }

                    axis = beam.axis;

                    if (checkDir && axis.DirY < 0)
                    {
                        axis.OrgY += axis.DirY;
                        axis.DirY = -axis.DirY;
                    }

                    bool isSampleAxis = false;
                    EqRayW sampleAxis;
                    VecXYZ axisVec = new VecXYZ(axis.DirX, axis.DirY, axis.DirZ);
                    for (int s = 0; s != axisArray.Count; s++)
                    {
                        sampleAxis = axisArray.Item(s);
                        if ((axisVec *
                            new VecXYZ(sampleAxis.OrgX - axis.OrgX,
                                       sampleAxis.OrgY - axis.OrgY,
                                       sampleAxis.OrgZ - axis.OrgZ)).Length() < 0.00001)

                        {
                            isSampleAxis = true;
                            break;
                        }
                    }
                    if (!isSampleAxis)
                    {
                        axis.Tag = i;
                        axisArray.Add(axis);
                    }
                }

                return axisArray;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Places one rafter per clipped axis under the crease's rafters node, or sight rafters
        /// node, using the beam named by the clip's Tag for size, attributes and material. The
        /// beam's placeType attribute picks the placement: 0 or missing uses the points as they
        /// are, while 1 and 2 first move them along the roof normal by their distance from the
        /// surface, 1 towards +Z and 2 away from it. Returns the new IDs, or null on failure.
        /// </summary>
        public static longArrayW CreateRafters(ProjectData project, NCTreeStructW tree, int creaseID, BeamElementArrayW rafterArray2D, EqRayArrayW clippedAll, bool sightRafter)
        {
            try
            {
                longArrayW rafterIDs = new longArrayW();
                int raftersID;

                if (!sightRafter)
                {
                    raftersID = ProjectData.GoToRafters(tree, creaseID);
                }
                else
                {
                    raftersID = ProjectData.GoToSightRafters(tree, creaseID);
                }

                if (raftersID < 0)
                {
                    return null;
                }

                if (!tree.NODE_SelectComponent("RAFTER"))
                {
                    return null;
                }

                // Beam material
                SolidObjMaterialW srcMat = new SolidObjMaterialW();

                MDIData mData = null;
                
                if (project != null && project.MDI != null)
                {
                    mData = project.MDI.comData;
                }

                // The rafters node's matrix is used by GetDistanceToSurface to bring the points
                // into tree coordinates.
                Matrix43W surMat = tree.NODE_GetMatrix(raftersID);


                BeamElementW rafter = null;
                EqRayW clip = null;
                for (int i = 0; clippedAll != null && i < clippedAll.Count; i++)
                {
                    clip = clippedAll.Item(i);
                    if (clip != null)
                    {
                        rafter = rafterArray2D.Item(clip.Tag);

                        if (rafter != null)
                        {
                            if (sightRafter)
                            {
                                if (rafter.MACHINE != 10031 && rafter.MACHINE != 10032)
                                {
                                    continue;
                                }
                            }
                            else if (rafter.MACHINE != 10006 && rafter.MACHINE != 10007)
                            {
                                continue;
                            }

                            if (!tree.NODE_SetAsCurrent(raftersID))
                            {
                                return null;
                            }


                            // A nonzero OffsetSupportHight attribute replaces the clip's origin Z.
                            // For example, 12 sets the start's Z to 12 before the end points are
                            // read.
                            double offh = TreeCNC.GetAttibuteDouble(rafter.AttribGetVal(SRoof.OffsetSupportHight));

                            if (Math.Abs(offh - 0) > 0.001)
                            {
                                clip.OrgZ = offh;
                            }

                            XYZW p1 = clip.p1;
                            XYZW p2 = clip.p2;

                            string placeType = rafter.AttribGetVal("placeType");
                            int typ = 0;
                            if (placeType != null && placeType.Length > 0)
                            {
                                // A placeType that is not an integer throws and ends the whole
                                // placement through the catch, which returns null.
                                typ = int.Parse(placeType);
                            }

                            int ID = -1;

                            if (typ == 0)
                            {
                                tree.SetPlacingTyp(true);
                                if (sightRafter)
                                {
                                    ID = tree.NODE_PlaceComponent(project.StrMan.FindStringByKey("Timber_Sight_Rafter"), p1, p2, 0, rafter.sizeY, rafter.sizeZ);
                                }
                                else
                                {
                                    ID = tree.NODE_PlaceComponent(SetString.mRafter, p1, p2, 0, rafter.sizeY, rafter.sizeZ);
                                }
                            }
                            else if (typ == 1)
                            {
                                GetDistanceToSurface(tree, creaseID, ref p1, ref p2, surMat, rafter.sizeY, 1, sightRafter);

                                tree.SetPlacingTyp(false);
                                if (sightRafter)
                                {
                                    ID = tree.NODE_PlaceComponent(project.StrMan.FindStringByKey("Timber_Sight_Rafter"), p1, p2, 0, rafter.sizeY, rafter.sizeZ);
                                }
                                else
                                {
                                    ID = tree.NODE_PlaceComponent(SetString.mRafter, p1, p2, 0, rafter.sizeY, rafter.sizeZ);
                                }
                            }
                            else if (typ == 2)
                            {
                                GetDistanceToSurface(tree, creaseID, ref p1, ref p2, surMat, rafter.sizeY, 2, sightRafter);
                                tree.SetPlacingTyp(false);

                                if (sightRafter)
                                {
                                    ID = tree.NODE_PlaceComponent(project.StrMan.FindStringByKey("Timber_Sight_Rafter"), p1, p2, 0, rafter.sizeY, rafter.sizeZ);
                                }
                                else
                                {
                                    ID = tree.NODE_PlaceComponent(SetString.mRafter, p1, p2, 0, rafter.sizeY, rafter.sizeZ);
                                }

                            }
                            

                            // Sight rafters of both machine numbers are stored as 10031.
                            if (tree.NODE_SetAsCurrent(ID))
                            {
                                if (sightRafter)
                                {
                                    tree.NODE_SetMachineNumber(10031); // machine No for sight roof rafter
                                }
                                rafterIDs.Add(ID);
                                if (rafter.LAYER > -1)
                                {
                                    tree.NODE_SetLayerNumber(rafter.LAYER);
                                }
                                // The Material attribute becomes the node material, cached by name
                                // and compared case-insensitively; VisuMat is skipped, and every
                                // other attribute is copied.
                                int cntAttr = rafter.AttribsCnt();
                                for (int iAttr = 0; iAttr < cntAttr; iAttr++)
                                {
                                    string val = rafter.AttribGetVal(iAttr);
                                    string attr = rafter.AttribGetName(iAttr);
                                    if (val != null && attr != null)
                                    {
                                        if (attr == "Material")
                                        {
                                            if (mData != null)
                                            {
                                                if (srcMat != null)
                                                {
                                                    if (string.Compare(srcMat.MatName, val, true) != 0)
                                                    {
                                                        srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(val, "Standard");
                                                    }
                                                }
                                                else
                                                {
                                                    srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(val, "Standard");
                                                }
                                            }
                                            else
                                            {
                                                srcMat = tree.StandardMaterialCreateFrom(val, "Standard");
                                            }
                                            if (srcMat != null)
                                            {
                                                tree.NODE_SetMaterial(srcMat);
                                            }
                                        }
                                        else if (attr != "VisuMat")
                                        {
                                            tree.NODE_AttribSet(attr, val, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return rafterIDs;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Transforms both points by mat, then measures the distance from the plane of the crease's
        /// first roof surface (sight surfaces 80469 when sightRafter) to the axis moved sideways by
        /// half the timber width. For typ 1 both points move that distance along the plane normal
        /// turned towards +Z, for typ 2 against it. For example, distance 8 with normal (0, 0.6,
        /// 0.8) moves the points by (0, 4.8, 6.4). Returns the distance, or 0 when input is
        /// missing.
        /// </summary>
        public static double GetDistanceToSurface(NCTreeStructW tree, int creaseID, ref XYZW p1, ref XYZW p2, Matrix43W mat, double timberWidth, int typ, bool sightRafter)
        {
            try
            {
                if (p1 == null || p2 == null || mat == null)
                {
                    return 0;
                }

                // The points are returned in mat's frame even when typ is neither 1 nor 2, unless
                // an early return happens before this line.
                p1 = mat.MultPoint(p1.GetX(), p1.GetY(), p1.GetZ());
                p2 = mat.MultPoint(p2.GetX(), p2.GetY(), p2.GetZ());


                EqRay star = EqRay.MoveParallelXY(new VecXYZ(p1.GetX(), p1.GetY(), p1.GetZ()),
                                                   new VecXYZ(p2.GetX() - p1.GetX(), p2.GetY() - p1.GetY(), p2.GetZ() - p1.GetZ()),
                                                   timberWidth * 0.5);


                longArrayW roofArr;
                if (sightRafter)
                {
                    roofArr = tree.BOUGH_GetTreeIDArray(creaseID, 80469, 80469);
                }
                else
                {
                    roofArr = tree.BOUGH_GetTreeIDArray(creaseID, 80399, 80450);
                }

                if (roofArr == null || roofArr.Count == 0)
                {
                    return 0;
                }

                int roofID = roofArr.ItemVal(0);

                PolygonW poly = tree.PLATE_GetPolygon(roofID);

                if (poly == null)
                {
                    return 0;
                }

                poly.Trans(mat);

                // The plane runs through the polygon's first three points, so they must not be
                // collinear.
                EqPlane roofPlane = new EqPlane(new VecXYZ(poly.Item(0)), new VecXYZ(poly.Item(1)), new VecXYZ(poly.Item(2)));

                VecXYZ normal = VecXYZ.Normalize(roofPlane.N);
                double distance = roofPlane.DistanceToPointAbs(star.Org);
             
                // The normal is turned to point towards +Z, so typ 1 always means the upward side
                // of the surface.
                if (normal.Z < 0)
                {
                    normal = normal * -1;
                }
                normal = normal * distance;


                if (typ == 1)
                {
                    p1 = new XYZW(p1.GetX() + normal.X, p1.GetY() + normal.Y, p1.GetZ() + normal.Z);
                    p2 = new XYZW(p2.GetX() + normal.X, p2.GetY() + normal.Y, p2.GetZ() + normal.Z);
                }
                else if (typ == 2)
                {
                    p1 = new XYZW(p1.GetX() - normal.X, p1.GetY() - normal.Y, p1.GetZ() - normal.Z);
                    p2 = new XYZW(p2.GetX() - normal.X, p2.GetY() - normal.Y, p2.GetZ() - normal.Z);
                }

                return distance;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }

        /// <summary>
        /// Clips the distinct rafter axes against each roof surface and places rafters on the
        /// pieces. For surfaces with holes, the holes are rebuilt from the crease, and for sight
        /// rafters their points are moved in Y. Surfaces of machine 80416 are not clipped: every
        /// axis is used whole. clippedAll is always a new array, even when the method fails.
        /// </summary>
        public static longArrayW CreateRafters(ProjectData project, NCTreeStructW tree, int creaseID, BeamElementArrayW rafterArray2D, RoofSurfaceCollection surfaces, out EqRayArrayW clippedAll, bool sightRafter, bool checkDir)
        {
            clippedAll = new EqRayArrayW();
            try
            {
                if (rafterArray2D != null && rafterArray2D.Count > 0)
                {
                    {
                        int raftersID;

                        if (!sightRafter)
                        {
                            raftersID = ProjectData.GoToRafters(tree, creaseID);
                        }
                        else
                        {
                            raftersID = ProjectData.GoToSightRafters(tree, creaseID);
                        }

                        // A missing rafters node, or one with ID 0, stops the method before any
                        // axis is computed.
                        if (raftersID < 1)
                        {
                            return null;
                        }
                    }

                    EqRayArrayW axisArray = ComputeAxisArray(rafterArray2D, checkDir, sightRafter);

                    EqRayArrayW clipped = null;
                    EqRayW clip = null;

                    foreach (RoofSurface sur in surfaces)
                    {
                        // Holes are cleared and rebuilt from the crease only for surfaces that
                        // already had holes.
                        if (sur.Holes.Count() > 0)
                        {
                            sur.Holes.Clear();
                            TreeCNC.GetExtraHolesFromCrease(sur, tree, false, true, axisArray, sightRafter);
                        }

                        // For sight rafters, with l = rafter width - sight rafter width and t =
                        // tan(pitch): 80458 holes move their first two points by t × (distance +
                        // rafter height) + l and the rest by that minus l. Other holes move their
                        // first two points by l + t × (rafter height - sight height) and the rest
                        // by -l. With pitch 45, widths 12 and 8 and heights 20 and 10, other holes
                        // move +14 and -4.
                        if (sur.Holes.Count() > 0)
                        {
                            if (sightRafter)
                            {
                                double dResPitchDist = TreeCNC.GetAttibuteDouble(tree, creaseID, RoofCreaseW.SSightRafterDistance());
                                double dResRafterHeight = TreeCNC.GetAttibuteDouble(tree, creaseID, RoofCreaseW.SRafterHeight());
                                double dRafterWidth = TreeCNC.GetAttibuteDouble(tree, creaseID, RoofCreaseW.SRafterWidth());
                                double dSightRafterWidth = TreeCNC.GetAttibuteDouble(tree, creaseID, RoofCreaseW.SSightRafterWidth());
                                double dSightRafterHeight = TreeCNC.GetAttibuteDouble(tree, creaseID, RoofCreaseW.SSightRafterHeight());
                                double dPitch = TreeCNC.GetAttibuteDouble(tree, creaseID, RoofCreaseW.SPitch());
                                double l = (dRafterWidth - dSightRafterWidth);
                                double dTangens = Math.Tan(dPitch / 180 * Math.PI) * (dResPitchDist + dResRafterHeight);
                                double ll = Math.Tan(dPitch / 180 * Math.PI) * dResRafterHeight;
                                double lll = Math.Tan(dPitch / 180 * Math.PI) * dSightRafterHeight;
                                for (int i = 0; i < sur.Holes.Count(); i++)
                                {
                                    RoofSurfaceW roofSur = sur.Holes.Item(i);
                                    for (int j = 0; j < roofSur.Count(); j++)
                                    {
                                        if (tree.NODE_GetMachineNumber(roofSur.TreeID) == 80458)
                                        {
                                            if (j < 2)
                                            {
                                                roofSur.Item(j).Y += (dTangens + l);
                                            }
                                            else
                                            {
                                                roofSur.Item(j).Y += (dTangens - l);
                                            }
                                        }
                                        else
                                        {
                                            if (j < 2)
                                            {
                                                roofSur.Item(j).Y += l + ll - lll;
                                            }
                                            else
                                            {
                                                roofSur.Item(j).Y -= l;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Clipping against the surface keeps only the parts of each axis inside
                        // it.
                        if (tree.NODE_GetMachineNumber(sur.TreeID) != 80416)
                        {
                            clipped = RoofSurfaceW.ClippLines(axisArray, sur, null, 1);

                            if (clipped != null)
                            {
                                for (int i = 0; i < clipped.Count; i++)
                                {
                                    clip = clipped.Item(i);
                                    if (clip != null)
                                    {
                                        clippedAll.Add(clip);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < axisArray.Count; i++)
                            {
                                clip = axisArray.Item(i);
                                if (clip != null)
                                {
                                    clippedAll.Add(clip);
                                }
                            }
                        }
                    }

                    // The clipped pieces keep their Tag, so the array overload finds each piece's
                    // beam.
                    return CreateRafters(project, tree, creaseID, rafterArray2D, clippedAll, sightRafter);
                }

                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Method for create only Light in roof
        /// </summary>
        /// <param name="tree">NCTreeStruct</param>
        /// <param name="creaseID">ID of the crease in roof style</param>
        /// <param name="CompoRoofLight">RoofLight ArrayListe the Compositroof</param>
        /// <returns>longArrayW with IDs to Roof Lights</returns>
        public longArrayW CreateRoofLight(NCTreeStructW tree,int creaseID, BeamElementArrayW CompoRoofLight)
        {
            try
            {
                // Places each element under a new roof light container (80206) in the crease's
                // roof lights node. Names come from keys by machine number: Dachfenster for
                // 44000/44002, Trimmer or Fuellholz for the listed numbers, Balken otherwise.
                // Attributes except Material are copied, the material is set (cached by name), and
                // the roof light is computed in the tree. Returns the IDs: empty when there is no
                // input, null on failure.
                longArrayW RoofLightIDs = new longArrayW();

                // Proof the CompoRoofLight-Pointer, if invalid then end
                if (CompoRoofLight != null && CompoRoofLight.Count > 0)
                {
                    // Proof creaseID, if invalid then end);
                    int raftersID = ProjectData.GoToRoofLights(tree, creaseID);
                    if (raftersID < 1)
                    {
                        return null;
                    }
                    // Select Beam
                    if (!tree.NODE_SelectComponent("BEAM"))
                    {
                        return null;
                    }
                    // create BeamMaterial
                    SolidObjMaterialW srcMat = new SolidObjMaterialW();

                    MDIData mData = null;
                    
                    // mData is set only without the caller flag, and the material branch below
                    // uses it only then.
                    if (!mIsCalledFromNemetschek)
                    {
                        mData = mProjectRef.MDI.comData;
                    }

                    BeamElementW CurrentRoofLight = null;

                    // create the RoofLights per axis

                    if (!tree.NODE_SetAsCurrent(raftersID))
                    {
                        // Error -> set raftersID as current node
                        return null;
                    }

                    int roofLightContainerID = tree.NODE_CreateLogicalClient(SRoof.RoofLight);
                    if (!tree.NODE_SetAsCurrent(roofLightContainerID))
                    {
                        // Error -> set raftersID as current node
                        return null;
                    }
                    tree.NODE_SetMachineNumber(80206);
                    
                    for (int i = 0; i < CompoRoofLight.Count; i++)
                    {
                        // create the respective roof light container node
                        if (!tree.NODE_SetAsCurrent(roofLightContainerID))
                        {
                            // Error -> set raftersID as current node
                            return null;
                        }
                        CurrentRoofLight = CompoRoofLight.Item(i);

                        XYZW p1 = CurrentRoofLight.axis.p1;
                        XYZW p2 = CurrentRoofLight.axis.p2;
                        
                        string strPlateName = mStrMan.FindStringByKey("Balken");

                        if (CurrentRoofLight.MACHINE == 44000 || 
                            CurrentRoofLight.MACHINE == 44002)
                        {
                            strPlateName = mStrMan.FindStringByKey("Dachfenster");
                        }
                        else if (CurrentRoofLight.MACHINE == 10023 ||
                                 CurrentRoofLight.MACHINE == 10025 ||
                                 CurrentRoofLight.MACHINE == 10027 ||
                                 CurrentRoofLight.MACHINE == 10034)
                        {
                            strPlateName = mStrMan.FindStringByKey("Trimmer");
                        }
                        else if(CurrentRoofLight.MACHINE == 10026 ||
                                CurrentRoofLight.MACHINE == 10024 ||
                                CurrentRoofLight.MACHINE == 10022 ||
                                CurrentRoofLight.MACHINE == 10033)
                        {
                            strPlateName = mStrMan.FindStringByKey("Fuellholz");
                        }

                        tree.SetPlacingTyp(true);
                        // Placing type is on, and the element's axis end points and sizes define
                        // the component.
                        int ID = tree.NODE_PlaceComponent(strPlateName, p1, p2, 0, CurrentRoofLight.sizeY, CurrentRoofLight.sizeZ);

                        if (tree.NODE_SetAsCurrent(ID))
                        {
                            int cntAttr = CurrentRoofLight.AttribsCnt();
                            for (int iAttr = 0; iAttr < cntAttr; iAttr++)
                            {
                                if (CurrentRoofLight.AttribGetName(iAttr) != "Material")
                                {
                                    tree.NODE_AttribSet(CurrentRoofLight.AttribGetName(iAttr), CurrentRoofLight.AttribGetVal(iAttr), false);
                                }
                            }

                            RoofLightIDs.Add(ID);
                            string matName = CurrentRoofLight.AttribGetVal("Material");
                            if (matName != null)
                            {
                                if (!mIsCalledFromNemetschek)
                                {
                                    if (srcMat != null)
                                    {
                                        if (string.Compare(srcMat.MatName, matName, true) != 0)
                                        {
                                            srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                        }
                                    }
                                    else
                                    {
                                        srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                    }
                                }
                                else
                                {
                                    srcMat = tree.StandardMaterialCreateFrom(matName, "Standard");
                                }
                                
                                if (srcMat != null && tree.NODE_SetAsCurrent(ID))
                                {
                                    tree.NODE_SetMaterial(srcMat);
                                }
                            }

                            tree.NODE_SetMachineNumber(CurrentRoofLight.MACHINE);
                            TreeRoof.ComputeRoofLightsInTree(mProjectRef, mStrMan, tree, ID);     
                               
                        }
                    }
                }
                return RoofLightIDs;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Create only roof lights
        /// </summary>
        /// <param name="tree">NCTreeStruct</param>
        /// <param name="crease">RoofCrease</param>
        /// <param name="CreaseID">node-id of crease in tree</param>
        /// <param name="surfaces">array of RoofSurfaceArray</param>
        /// <returns>success</returns>
        private bool CreateRoofLights(NCTreeStructW tree, RoofCreaseW crease, int CreaseID, RoofSurfaceArrayW surfaces)
        {
            // Walks the crease's 2D element array. Machine 44000 items are placed one at a time as
            // roof lights, and machine 0 items become apertures cut into the surfaces; other
            // machines are ignored. Returns false when the crease has no elements. The array is
            // disposed in the finally block in every case.
            BeamElementArrayW arrCompoRoofLights = null;
            try
            {
                arrCompoRoofLights = crease.GetRafterAxisArray2D();

                if (arrCompoRoofLights != null && arrCompoRoofLights.Count > 0)
                {
                    BeamElementArrayW arrBeamRoofLight = null;
                    // creating the different roof lights

                    for (int i = 0; i < arrCompoRoofLights.Count; i++)
                    {
                        BeamElementW currElm = arrCompoRoofLights.Item(i);
                        if (currElm.MACHINE == 44000) // Do we have a Rooflight?
                        {
                            // Each roof light is placed from a new one-item array, so
                            // CreateRoofLight builds one container per roof light.
                            arrBeamRoofLight = new BeamElementArrayW();
                            arrBeamRoofLight.Add(currElm);
                            CreateRoofLight(tree, CreaseID, arrBeamRoofLight);
                        }
                        else if (currElm.MACHINE == 0)
                        {
                            CreateRoofAperture(currElm, tree, surfaces);
                        }
                    }
                    if (arrBeamRoofLight != null)
                    {
                        arrBeamRoofLight.Dispose();
                    }
                    arrBeamRoofLight = null;

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            finally
            {
                if (arrCompoRoofLights != null)
                {
                    arrCompoRoofLights.Dispose();
                }
                arrCompoRoofLights = null;
            }
        }

        /// <summary>
        /// Builds an aperture from the element's first attribute, whose value is a ';'-separated
        /// list of X,Y pairs at Z 0 and whose name names the plates. For example,
        /// "0;0;100;0;100;80;0;80" gives a 100 by 80 rectangle, and an odd trailing value is
        /// ignored. The outline goes into the only surface, or into the first surface containing a
        /// point of it, as a joint of an 83013 plate and a subtracting 80451 plate 100 thick,
        /// followed by an EDGES node with one opening edge (80311) per side.
        /// </summary>
        private void CreateRoofAperture(BeamElementW elem, NCTreeStructW tree, RoofSurfaceArrayW surfaces)
        {
            string[] verts = elem.AttribGetVal(0).Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            PolygonW poly = new PolygonW();
            for (int i = 1; i < verts.Length; i += 2)
            {
                poly.Add(new PolyPointW(double.Parse(verts[i - 1]), double.Parse(verts[i]), 0));
            }
            poly.SetSideType(RoofSurface.GetRoofEdgeIndex(80311));

            tree.SetPlacingTyp(true);
            // With one surface no containment test is made; with several, the current node stays
            // unchanged when none contains the outline.
            if (surfaces.Count() == 1)
            {
                tree.NODE_SetCurrent(surfaces.Item(0).TreeID);
            }
            else
            {
                PolygonW pl;
                for (int i = 0; i != surfaces.Count(); i++)
                {
                    pl = tree.PLATE_GetPolygon(surfaces.Item(i).TreeID);

                    if (pl != null)
                    {
                        if (pl.ExistPointInside(poly))
                        {
                            tree.NODE_SetCurrent(surfaces.Item(i).TreeID);
                            break;
                        }
                    }
                }

            }
            tree.JOINT_Create("", 0);
            tree.JOINT_Add(tree.PLATE_Create(elem.AttribGetName(0), poly, 83013, 0, null));

            // Boolean operation 1 on the 80451 plate is the same subtracting mode used for roof
            // surface holes.
            tree.NODE_SetCurrent(tree.PLATE_Create(elem.AttribGetName(0), poly, 80451, 100, null));

            tree.NODE_SetBoolOperation(1);

            tree.JOINT_Add(tree.NODE_GetCurrentID());

            tree.NODE_SelectComponent("AUXILIARY_LINE");
            tree.NODE_SetCurrent(tree.NODE_CreateLogicalClient("EDGES"));
            tree.NODE_SetMachineNumber(80123);
            for (int i = 0; i != poly.Count; i++)
            {
                tree.NODE_PlaceComponent(SRoof.Roof_Oeffnungskante, new XYZW(poly.Item(i).X, poly.Item(i).Y, 0), new XYZW(poly.Item(i + 1).X, poly.Item(i + 1).Y, 0), 0, 0, 0);
                tree.NODE_ClientSetCurrent(i);
                tree.NODE_SetMachineNumber(80311);
                TreeCNC.SetComponentColor(tree, -1, System.Drawing.Color.Blue, 0);
            }
        }


        /// <summary>
        /// Prepares the crease's rafter elements and passes them to the array overload. If the
        /// sample rafter (80131, or 80141 for sight) has a material other than the crease's,
        /// rafters still carrying the sample's material get the crease's. If its size differs by
        /// more than 0.1, all rafters get the crease's size. Without elements but with automatic
        /// rafters, one element per rafter line is made (10006, or 10031 for sight creases), and
        /// each 80306/80308 edge adds an angle rafter. The array is disposed at the end.
        /// </summary>
        private bool CreateRaftersAndQuantitySurfaces(NCTreeStructW tree, RoofCreaseW crease, int creaseID, double dRefLineLength, bool sightRoof)
        {
            BeamElementArrayW angleRafter = null;
            try
            {
                angleRafter = crease.GetRafterAxisArray2D();
                bool materialFound = false;

                if (angleRafter != null && angleRafter.Count > 0)
                {
                    if (!materialFound)
                    {
                        if (sightRoof)
                        {
                            if (crease.SightRafterMaterial != string.Empty)
                            {
                                BeamElementW aRafter = angleRafter.FindMachine(80141);
                                if (aRafter != null && aRafter.AttribGetVal("Material") != crease.SightRafterMaterial)
                                {
                                    materialFound = true;
                                }
                            }
                        }
                        else
                        {
                            if (crease.RafterMaterial != string.Empty)
                            {
                                BeamElementW aRafter = angleRafter.FindMachine(80131);
                                if (aRafter != null && aRafter.AttribGetVal("Material") != crease.RafterMaterial)
                                {
                                    materialFound = true;
                                }
                            }
                        }
                    }

                    if (materialFound)
                    {
                        if (sightRoof)
                        {
                            BeamElementW aRafter = angleRafter.FindMachine(80141);
                            if (aRafter != null)
                            {
                                string val = aRafter.AttribGetVal("Material");
                                // An empty sample material means rafters with the default material
                                // of 10031 are replaced; for the sight case rafters with an empty
                                // material are replaced as well.
                                if (val == string.Empty)
                                {
                                    val = mMatDefs.GetMatStringByMachine(10031);
                                }
                                BeamElementW newRafter = null;
                                for (int i = 0; i < angleRafter.Count; i++)
                                {
                                    newRafter = angleRafter.Item(i);
                                    if (newRafter.MACHINE == 10031 || newRafter.MACHINE == 10032)
                                    {
                                        if (val == string.Empty || newRafter.AttribGetVal("Material") == val)
                                        {
                                            newRafter.AttribSet("Material", crease.SightRafterMaterial);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            BeamElementW aRafter = angleRafter.FindMachine(80131);
                            if (aRafter != null)
                            {
                                string val = aRafter.AttribGetVal("Material");
                                if (val == string.Empty)
                                {
                                    val = mMatDefs.GetMatStringByMachine(10006);
                                }
                                BeamElementW newRafter = null;
                                for (int i = 0; i < angleRafter.Count; i++)
                                {
                                    newRafter = angleRafter.Item(i);
                                    if (newRafter.MACHINE == 10006 || newRafter.MACHINE == 10007)
                                    {
                                        if (newRafter.AttribGetVal("Material") == val)
                                        {
                                            newRafter.AttribSet("Material", crease.RafterMaterial);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // For example, a crease rafter of 8 by 20 against a sample of 8 by 22 differs
                    // by 2, more than 0.1, so every rafter gets 8 by 20.
                    if (!mReplaceRafterSize)
                    {
                        if (sightRoof)
                        {
                            BeamElementW aRafter = angleRafter.FindMachine(80141);
                            if (aRafter != null)
                            {
                                if (Math.Abs(aRafter.sizeY - crease.SightRafterWidth) > 0.1 || 
                                    Math.Abs(aRafter.sizeZ - crease.SightRafterHeight) > 0.1)
                                {
                                    mReplaceRafterSize = true;
                                }
                            }
                        }
                        else
                        {
                            BeamElementW aRafter = angleRafter.FindMachine(80131) ;
                            if(aRafter != null)
                            {
                                if(Math.Abs(aRafter.sizeY - crease.RafterWidth) > 0.1 ||
                                   Math.Abs(aRafter.sizeZ - crease.RafterHeight) > 0.1) 
                                {
                                    mReplaceRafterSize = true;
                                }
                            }
                        } 
                    }

                    if (mReplaceRafterSize)
                    {
                        if (sightRoof)
                        {
                            BeamElementW aRafter = angleRafter.FindMachine(80141) ;
                            if(aRafter != null)
                            {
                                BeamElementW newRafter = null;
                                for (int i = 0; i < angleRafter.Count; i++)
                                {
                                    newRafter = angleRafter.Item(i);
                                    if (newRafter.MACHINE == 10031 || newRafter.MACHINE == 10032)
                                    {
                                        newRafter.sizeY = crease.SightRafterWidth;
                                        newRafter.sizeZ = crease.SightRafterHeight;
                                    }
                                }
                            }
                        }
                        else
                        {
                            BeamElementW aRafter = angleRafter.FindMachine(80131) ;
                            if(aRafter != null)
                            {
                                BeamElementW newRafter = null;
                                for (int i = 0; i < angleRafter.Count; i++)
                                {
                                    newRafter = angleRafter.Item(i);
                                    if (newRafter.MACHINE == 10006 || newRafter.MACHINE == 10007)
                                    {
                                        newRafter.sizeY = crease.RafterWidth;
                                        newRafter.sizeZ = crease.RafterHeight;
                                    }
                                }
                            }
                        }
                        // The latch is cleared after resizing, so the next crease is compared
                        // afresh.
                        mReplaceRafterSize = false;
                    }
                }
                else if (crease.GetWithRafterAutomatic())
                {                    
                    EqRayArrayW arr = crease.GetRafterLines();

                    if (arr.Count > 0)
                    {
                        angleRafter = new BeamElementArrayW();
                        for (int i = 0; i < arr.Count; i++)
                        {
                            BeamElementW item = new BeamElementW(arr.Item(i));
                            if(!sightRoof)
                            {
                                if (item != null)
                                {
                                    item.MACHINE = 10006;
                                    item.sizeY = crease.RafterWidth;
                                    item.sizeZ = crease.RafterHeight;
                                    angleRafter.Add(item);
                                    string material = crease.RafterMaterial;
                                    if (material == string.Empty)
                                    {
                                        material = GetMatStringByMachine(10006);
                                    }
                                    item.AttribSet("Material", material);
                                }
                            }
                            else
                            {
                                // Sight elements are made only for creases that are sight roofs
                                // themselves; for other creases the array gets only angle rafters.
                                if (crease.SightRoof & sightRoof)
                                {
                                    if (item != null)
                                    {
                                        item.MACHINE = 10031;
                                        item.sizeY = crease.SightRafterWidth;
                                        item.sizeZ = crease.SightRafterHeight;
                                        string material = crease.SightRafterMaterial;
                                        if (material == string.Empty)
                                        {
                                            material = GetMatStringByMachine(10031);
                                        }
                                        item.AttribSet("Material", material);
                                        angleRafter.Add(item);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return CreateRaftersAndQuantitySurfaces(tree, angleRafter, creaseID, dRefLineLength, sightRoof);
                    }

                    // Edges of machine 80306 give angle rafter kind 0 and 80308 kind 1. For sight
                    // roofs only edges whose second-level parent is an 80469 surface count.
                    longCollectionW aTreeIDs= tree.BOUGH_GetTreeIDs(creaseID, 80306, 80306);
                    if (aTreeIDs != null && aTreeIDs.GetCount() > 0)
                    {
                        for (int i = 0; i < aTreeIDs.GetCount(); i++)
                        {
                            if (sightRoof)
                            {
                                if (tree.NODE_GetMachineNumber(tree.NODE_GetParentID(aTreeIDs.GetItem(i), 2)) != 80469)
                                {
                                    continue;
                                }
                            }
                            if (tree.NODE_SetAsCurrent(aTreeIDs.GetItem(i)))
                            {
                                // The edge node must be current here, because the element's axis
                                // is read from the current node's matrix.
                                BeamElementW obj = CreateBeamElementAngleRafter(tree, crease, 0, sightRoof);
                                if (obj != null)
                                {
                                    angleRafter.Add(obj);
                                }
                            }
                        }
                    }

                    aTreeIDs = tree.BOUGH_GetTreeIDs(creaseID, 80308, 80308);
                    if (aTreeIDs != null && aTreeIDs.GetCount() > 0)
                    {
                        for (int i = 0; i < aTreeIDs.GetCount(); i++)
                        {
                            if (sightRoof)
                            {
                                if (tree.NODE_GetMachineNumber(tree.NODE_GetParentID(aTreeIDs.GetItem(i), 2)) != 80469)
                                {
                                    continue;
                                }
                            }
                            if (tree.NODE_SetAsCurrent(aTreeIDs.GetItem(i)))
                            {
                                BeamElementW obj = CreateBeamElementAngleRafter(tree, crease, 1, sightRoof);
                                if (obj != null)
                                {
                                    angleRafter.Add(obj);
                                }
                            }
                        }
                    }
                }
                return CreateRaftersAndQuantitySurfaces(tree, angleRafter, creaseID, dRefLineLength, sightRoof);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            finally
            {
                if (angleRafter != null)
                {
                    angleRafter.Dispose();
                }
                angleRafter = null;
            }
        }

        /// <summary>
        /// Turns the current edge node into an angle rafter element. Kind 0 and 1 map to machines
        /// 10019/10020, or 10035/10036 for sight; the axis is the node's X axis over its LX length,
        /// and size and default material come from the crease. Returns null when an axis within 0.1
        /// was already used in this build; the axis is recorded before the element is made, so each
        /// edge line yields at most one element.
        /// </summary>
        private BeamElementW CreateBeamElementAngleRafter(NCTreeStructW tree, RoofCreaseW crease, int Typ, bool sightRoof)
        {
            try
            {
                int machineID = -1;
                if (sightRoof)
                {
                    switch (Typ)
                    {
                        case 0:
                            machineID = 10035;
                            break;
                        case 1:
                            machineID = 10036;
                            break;
                    }
                }
                else
                {
                    switch (Typ)
                    {
                        case 0:
                            machineID = 10019;
                            break;
                        case 1:
                            machineID = 10020;
                            break;
                    }
                }

                /*
                 * erstellen der Matrix
                 */


                Matrix43 mid1 = new Matrix43(tree.NODE_GetCurrentMatrix());

                double lenX = TreeCNC.GetParameter(tree, "LX");

                // The edge's axis runs along the node's X axis for the LX length stored on the
                // node.
                EqRay param = mid1.GetXAxis(lenX);

                /*
                 * check if we already have defined raftersection
                 */


                for (int i = 0; i < mRayArrayAngleRafter.Count; i++)
                {
                    double t = 0;

                    if (EqRay.IsLineAboutLine(param, mRayArrayAngleRafter[i], 0.1, ref t))
                    {
                        return null;
                    }
                }
                mRayArrayAngleRafter.Add(param);

                BeamElementW elem = new BeamElementW(EqRay.Convert(param));

                if (elem != null)
                {
                    elem.MACHINE = machineID;
                    elem.sizeY = crease.GetAngleRafterWidth();
                    elem.sizeZ = crease.GetAngleRafterHeight();
                    elem.AttribSet("Material", GetMatStringByMachine(machineID));
                    return elem;
                }
                return null;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// Places rafters on the crease's surfaces and then records angle rafter elements
        /// (10019/10020, or 10035/10036 for sight) and, for main roofs, 10112 elements tagged with
        /// creaseID. They are stored as clones in mAngleRafterArray for CreateAngleRafters. A
        /// crease without surfaces returns true at once.
        /// </summary>
        private bool CreateRaftersAndQuantitySurfaces(NCTreeStructW tree, BeamElementArrayW rafterArray2D, int creaseID, double dRefLineLength, bool sightRoof)
        {
            try
            {
                RoofSurfaceCollection surfaces = RoofStyleFromTree.GetSurfacesFromCrease(tree, creaseID, sightRoof);

                if (surfaces.Count < 1)
                {
                    return true;
                }

                EqRayArrayW aClippedAll = null;

                CreateRafters(mProjectRef, tree, creaseID, rafterArray2D, surfaces, out aClippedAll, sightRoof, true);
                if (mAngleRafterArray != null)
                {
                    int cnt = rafterArray2D.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        BeamElementW rafter = rafterArray2D.Item(i);
                        if (sightRoof)
                        {
                            if (rafter.MACHINE == 10035 || rafter.MACHINE == 10036)
                            {
                                mAngleRafterArray.Add(BeamElementW.Clone(rafter));
                            }
                        }
                        else
                        {
                            if (rafter.MACHINE == 10019 || rafter.MACHINE == 10020)
                            {
                                mAngleRafterArray.Add(BeamElementW.Clone(rafter));
                            }
                            if (rafter.MACHINE == 10112)
                            {
                                // The crease ID is set on the element before cloning, so the
                                // stored clone carries it to the valley board pass.
                                rafter.AttribSet("CreaseID", creaseID.ToString());
                                mAngleRafterArray.Add(BeamElementW.Clone(rafter));
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }

        }


        /// <summary>
        /// Tests whether two rays lie on one line in plan. Their origins must be within 0.01 in Z,
        /// their unit XY directions parallel (2D cross product at most 1e-6), and r2's origin
        /// within 0.01 of r1's line. For example, r1 from (0, 0) along (1, 0) and r2 from (50,
        /// 0.005) along (-3, 0) count as inline.
        /// </summary>
        public static bool rayTestInline2D(EqRayW r1, EqRayW r2)
        {
            try
            {
                if (Math.Abs(r1.OrgZ - r2.OrgZ) > 0.01)
                {
                    return false;
                }

                VecXY lA = VecXY.Normalize(new VecXY(r1.DirX, r1.DirY));

                VecXY lB = VecXY.Normalize(new VecXY(r2.DirX, r2.DirY));

                if (Math.Abs((lA.X * lB.Y) - (lA.Y * lB.X)) > 0.000001)
                {
                    return false;
                }
                VecXY p1 = new VecXY(r1.OrgX, r1.OrgY);
                VecXY p2 = p1 + lA;

                if (Math.Abs(VecXY.GetDistanePointLine(p1, p2, new VecXY(r2.OrgX, r2.OrgY))) > 0.01)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates one roof surface node per surface under DesID after translating the surface and
        /// each hole by mdNiveau. Machine numbers come from SetRoofSurfaceMachineNumber, or 80469
        /// for sight roofs, and names from SetSurfaceName. Each surface gets an EDGES node, and
        /// each hole a subtracting 80451 child with its index in attribute i and its own edges. The
        /// new node IDs are written into the surface and hole objects.
        /// </summary>
        private void CreateTreeSurfaces(NCTreeStructW tree, RoofSurfaceArrayW surfaces, EqRayW RefAB, double dPitchRAD, int DesID, bool surfacesManuell, bool sightRoof)
        {
            try
            {
                if (surfaces == null)
                {
                    return;
                }
                int surfaceCnt = surfaces.Count();
                for (int idx = 0; idx < surfaceCnt; idx++)
                {
                    RoofSurfaceW sur = surfaces.Item(idx);
                    Matrix43 m = Matrix43.Translation(0, 0, mdNiveau);
                    sur.Trans(m.ConvertW());
                    if (sur != null)
                    {
                        // The refline's Z is passed as the surface level, so callers lift the
                        // refline before calling.
                        double niv = RefAB.OrgZ;

                        if (!tree.NODE_SetAsCurrent(DesID))
                        {
                            return;
                        }
                        tree.SetPlacingTyp(false);

                        int machineNr = SetRoofSurfaceMachineNumber(sur);

                        if (sightRoof)
                        {
                            machineNr = 80469;
                        }

                        int surID = tree.NODE_CreateRoofSurface(SetSurfaceName(machineNr, mStrMan), sur, RefAB, niv, 0, 0, dPitchRAD, false, false);
                        if (tree.NODE_SetAsCurrent(surID))
                        {
                            sur.TreeID = surID;
                            tree.NODE_SetMachineNumber(machineNr);

                            TreeCNC.SetComponentColor(tree, -1, System.Drawing.Color.Black, 0);

                            // The surface node is still current, so its EDGES node is created
                            // under it.
                            CreateTreeRoofEdges(tree, sur);

                            int cntHoles = sur.Holes.Count();
                            for (int iHoles = 0; iHoles < cntHoles; iHoles++)
                            {
                                RoofSurfaceW ol = sur.Holes.Item(iHoles);
                                if (ol != null)
                                {
                                    ol.Trans(m.ConvertW());
                                    if (tree.NODE_SetAsCurrent(surID))
                                    {
                                        tree.SetPlacingTyp(false);

                                        // Holes are created 100 thick under the surface so the
                                        // subtraction cuts through it.
                                        int holeID = tree.NODE_CreateRoofSurface("Oeffnung", ol, RefAB, niv, 100, 0, dPitchRAD, false, false);
                                        if (tree.NODE_SetAsCurrent(holeID))
                                        {
                                            tree.NODE_SetMachineNumber(80451); // machine Nr for hole
                                            tree.NODE_SetBoolOperation(1); // substract
                                            tree.NODE_AttribSet("i", iHoles.ToString(), false);
                                            ol.TreeID = holeID;

                                            // Hole edges are built from the plate polygon the tree
                                            // stored, not from the input outline.
                                            CreateTreeRoofEdges(tree, tree.PLATE_GetPolygon(-1));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Maps surface machine numbers to localized names; 80415 and any unlisted number keep the
        /// generic Dachflaeche string. On an exception the roof string set's Dachflaeche is
        /// returned.
        /// </summary>
        public static string SetSurfaceName(int MachineNr, BeaverRes.StringManager StrMan)
        {
            try
            {
                string sflName = StrMan.GetString("Dachflaeche");
                switch (MachineNr)
                {
                    case 80413:
                        sflName = StrMan.FindStringByKey("RundGbenFlae");
                        break;
                    case 80412:
                        sflName = StrMan.FindStringByKey("FlederWing");
                        break;
                    case 80411:
                        sflName = StrMan.FindStringByKey("Walm");
                        break;
                    case 80410:
                        sflName = StrMan.FindStringByKey("Schleppdach");
                        break;
                    case 80414:
                        sflName = StrMan.FindStringByKey("TrapezWing");
                        break;
                    case 80469:
                        sflName = StrMan.FindStringByKey("Sichtdachstuhlfläche");
                        break;
                    case 80415:
                        break;
                }
                return sflName;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return StrMan.roof.Dachflaeche;
            }
        }

        /// <summary>
        /// Only surface type 2 gets a specific number, chosen by CARPENTER: 1 or 10 give 80411, 2
        /// gives 80410, 3 gives 80414, 4 gives 80412, 5 gives 80413 and 6 to 9 give 80415.
        /// Everything else is 80400. For example, type 2 with CARPENTER 2 gives 80410, which
        /// SetSurfaceName names with the key Schleppdach.
        /// </summary>
        private int SetRoofSurfaceMachineNumber(RoofSurfaceW sur)
        {
            try
            {
                int typ = 80400;
                switch (sur.SurfaceType)
                {
                    case 2:
                        switch (sur.CARPENTER)
                        {
                            case 1:
                            case 10:
                                typ = 80411;
                                break;
                            case 2:
                                typ = 80410;
                                break;
                            case 3:
                                typ = 80414;
                                break;
                            case 4:
                                typ = 80412;
                                break;
                            case 5:
                                typ = 80413;
                                break;
                            case 6:
                            case 7:
                            case 8:
                            case 9:
                                typ = 80415;
                                break;
                        }
                        break;
                }

                return typ;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return 80400;
            }
        }

#region Crease and template nodes

        /// <summary>
        /// Creates a crease node (80004) under SectionID whose matrix is the refline frame tilted
        /// by the pitch: a rotation about X by minus the pitch, then the frame from the refline
        /// origin to its end at the origin's height, then the inverse of the section's matrix. For
        /// example, pitch 30 gives a rotation of -0.5236 radians. Returns the ID or -1.
        /// </summary>
        private int CreateCreaseNode(int SectionID, NCTreeStructW tree, EqRayW RefAB, double dPitchGRAD)
        {
            try
            {
                if (tree.NODE_SetAsCurrent(SectionID))
                {
                    double dPitchRAD = (dPitchGRAD * Math.PI) / 180;
                    VecXYZ vecOrg = new VecXYZ(RefAB.OrgX, RefAB.OrgY, RefAB.OrgZ);
                    // The second point keeps the origin's Z, so the frame stays level before the
                    // pitch rotation is applied.
                    VecXYZ vecDir = new VecXYZ(RefAB.OrgX + RefAB.DirX, RefAB.OrgY + RefAB.DirY, RefAB.OrgZ);


                    Matrix43 mat = new Matrix43(tree.NODE_GetCurrentMatrix());
                    Matrix43 matCurr = Matrix43.Invert(mat);

                    Matrix43 matX = (Matrix43.RotationX(Math.Cos(-dPitchRAD), Math.Sin(-dPitchRAD)) *
                                     Matrix43.FromTwoPoints(vecOrg, vecDir) *
                                     matCurr);

                    int ver = tree.NODE_CreateLogicalClient(SectionID, SRoof.RoofCrease, Matrix43.ConvertToMatrix43W(matX, 1));

                    if (tree.NODE_SetAsCurrent(ver))
                    {
                        tree.NODE_SetMachineNumber(80004); // Roof Crease.
                    }

                    return ver;
                }
                return -1;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Copies the crease's eaves, pitch, rafter, ridge, verge, sight roof, profile and material
        /// settings onto the current node. Ridge lap boring also switches boring display on in the
        /// project's MDI, but only without the caller flag.
        /// </summary>
        private bool SetCreaseAttributs(NCTreeStructW tree, RoofCreaseW crease)
        {
            try
            {
                tree.NODE_AttribSet(RoofCreaseW.SEavesAboutCirca(),crease.EavesAboutCirca.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SEavesNiveauFest(),crease.EavesNiveauFest.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SEavesNiveau(),crease.EavesNiveau.ToString(), false);

                tree.NODE_AttribSet(RoofCreaseW.SEavesAbout(),crease.EavesOverhang.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SEavesAbout2(),crease.EavesOverhang2.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SPitch(),crease.Pitch.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SAngle(),crease.Angle.ToString(), false);

                tree.NODE_AttribSet(RoofCreaseW.SRafterHeadTyp(),crease.RafterHeadTyp.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SRafterWithSecCut(),crease.RafterWithSecCut.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SRafterSecTyp(),crease.RafterSecTyp.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SRafterCutAngle(),crease.RafterCutAngle.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SRafterCutAngle2(),crease.RafterCutAngle2.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SRafterCutLen(),crease.RafterCutLen.ToString(), false);

                tree.NODE_AttribSet(RoofCreaseW.SProfilWidth(),crease.ProfilWidth.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SProfilHeight(),crease.ProfilHeight.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SRafterWidth(),crease.RafterWidth.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SRafterHeight(),crease.RafterHeight.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SRidgeTyp(),crease.RidgeTyp.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SRidgePlan(),crease.RidgePlan.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SRidgeBackCut(),crease.RidgeBackCut.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SWithRafter(),crease.WithRafter.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SProfilWidthFix(),crease.ProfilWidthFix.ToString(), false);
				tree.NODE_AttribSet(RoofCreaseW.SCreaseItem(),crease.CreaseItem.ToString(),false);
				tree.NODE_AttribSet(RoofCreaseW.SReferenceDistance(),crease.ReferenceDistance.ToString(),false);
				tree.NODE_AttribSet(RoofCreaseW.SReferenceHeight(),crease.ReferenceHeight.ToString(),false);
				tree.NODE_AttribSet(RoofCreaseW.SwRoofIndex(),crease.wRoofIndex.ToString(),false);
				tree.NODE_AttribSet(RoofCreaseW.SVergeArt(),crease.VergeArt.ToString(),false);
				tree.NODE_AttribSet(RoofCreaseW.SVergeOffset_Ridge(),crease.VergeOffset_Ridge.ToString(),false);
				tree.NODE_AttribSet(RoofCreaseW.SVergeOffset_Right(),crease.VergeOffset_Right.ToString(),false);
				tree.NODE_AttribSet(RoofCreaseW.SRidgeLapDiameter(),crease.RidgeLapDiameter.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SRidgeLapSide(),crease.RidgeLapSide.ToString(), false);
                tree.NODE_AttribSet(RoofCreaseW.SCreateRidgeLapBoring(),crease.CreateRidgeLapBoring.ToString(), false);

                tree.NODE_AttribSet(RoofCreaseW.SSightRafterWidth(),crease.SightRafterWidth.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SSightRafterHeight(),crease.SightRafterHeight.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SSightRafterDistance(),crease.SightRafterDistance.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SSightRidgeBackCut(),crease.SightRidgeBackCut.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SSightRidgeTyp(),crease.SightRidgeTyp.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SSightRafterSecTyp(),crease.SightRafterSecTyp.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SSightRoof(),crease.SightRoof.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SSightEavesAbout(),crease.SightEavesAbout.ToString(),false);

                tree.NODE_AttribSet(RoofCreaseW.SProfilString(),crease.RafterProfile,false);
                tree.NODE_AttribSet(RoofCreaseW.SRafterMaterial(),crease.RafterMaterial,false);
                tree.NODE_AttribSet(RoofCreaseW.SSightRafterMaterial(),crease.SightRafterMaterial,false);

                tree.NODE_AttribSet(RoofCreaseW.SEavesCladdingString(),crease.EavesCladding,false);

                tree.NODE_AttribSet(RoofCreaseW.SRafterOverhang(),crease.RafterOverhang.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SWithRafterOverhang(), crease.WithRafterOverhang.ToString(), false);

                tree.NODE_AttribSet(RoofCreaseW.SWithSecondRidgeCut(),crease.WithSecondRidgeCut.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SRidgeCutLength(),crease.SecondRidgeCutLength.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SRidgeSecCutAngle(),crease.SecondRidgeCutAngle.ToString(),false);
                tree.NODE_AttribSet(RoofCreaseW.SRidgeCutAngle(),crease.RidgeCutAngle.ToString(),false);

                if (!mIsCalledFromNemetschek)
                {
                    if (crease.CreateRidgeLapBoring)
                    {
                        TreeCNC.ShowBorings(mProjectRef.MDI, true, true);
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the crease node and under it a Template node (80130) holding the purlin, collar
        /// beam, ridge strap, batten and eaves point subtrees; returns the template ID or -1. As a
        /// side effect VergeHeight, EavesAbout and Pitch take this crease's values, which
        /// CreateVergeSymbol and CreateEavesPoints read.
        /// </summary>
        private int CreateCreaseTemplate(int SectionID, NCTreeStructW tree, RoofCreaseW crease, EqRayW RefAB, EqRayW secRefLine, ref int CreaseID)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(SectionID))
                {
                    return -1;
                }

                CreaseID = CreateCreaseNode(SectionID, tree, RefAB, crease.Pitch);


                if (!tree.NODE_SetAsCurrent(CreaseID))
                {
                    return -1;
                }
                tree.NODE_SetMachineNumber(80004); // RoofCrease
                SetCreaseAttributs(tree, crease);

                // These values stay set after the method, so later verge symbols and eaves points
                // use the latest crease.
                VergeHeight = crease.EavesNiveau;
                EavesAbout = crease.EavesOverhang;
                Pitch = crease.Pitch;

                Matrix43 matCreaseID = new Matrix43(tree.NODE_GetMatrix(CreaseID));
                EqRay newRefAB = EqRay.Clone(RefAB);
                newRefAB.Org.Z = mdNiveau;
                
                
                // -------------------------- create an extra template node ---------------------------------------------------
                double currAngle = Math.PI / 2;
                // The template's origin is the refline's midpoint at mdNiveau, with X towards the
                // refline's end, rotated by -90 degrees about Z and made relative to the crease
                // node. A refline from (0, 0) to (400, 0) puts the origin at (200, 0).
                VecXYZ dir = newRefAB.Org + newRefAB.Dir * 0.5;
                VecXYZ dir2 = newRefAB.Org + newRefAB.Dir;
                Matrix43 mat1 = Matrix43.RotationZ(Math.Cos(-currAngle), Math.Sin(-currAngle)) * 
                                Matrix43.FromTwoPoints(dir, dir2) *
                                Matrix43.Invert(matCreaseID);
                
                int templateID = tree.NODE_CreateLogicalClient(CreaseID, "Template", mat1.ConvertW());

                if (templateID < 0)
                {
                    return -1;
                }

                if (!tree.NODE_SetAsCurrent(templateID))
                {
                    return -1;
                }

                tree.NODE_SetMachineNumber(80130);

                // The default material of machine 10008 is set on every purlin whose own material
                // is empty.
                SolidObjMaterialW selectedMat = null;
                string infPurlinMatName = GetMatStringByMachine(10008);

                if(!mIsCalledFromNemetschek)
                {
                    selectedMat = mProjectRef.MDI.comData.mStandardMaterials.StandardMaterialCreateFrom(infPurlinMatName, "Standard");
                }
                else
                {
                    selectedMat = tree.StandardMaterialCreateFrom(infPurlinMatName, "Standard");
                }


                // ------------------------ create subtree for inf purlin -----------------------------------------------------------

                RoofPurlinW infPurlin = crease.GetInfPurlin();
                // The inf purlin node is created under the template and always gets its
                // attributes, since SetInformation is true here.
                int infNodeID = tree.NODE_CreateLogicalClient(SRoof.InfPurlin);

                CreatePurlin(tree, infPurlin, infNodeID, true);

                if (infNodeID > 0)
                {
                    // The inf purlin is created with offset 0; the other purlins use
                    // -ReferenceDistance.
                    int treeID = crease.CreateTemplatePurlin(infNodeID, -1, RefAB.Length, crease.wRoofIndex, infPurlin, tree, 0);

                    if (tree.NODE_SetAsCurrent(treeID))
                    {
                        if (infPurlin.Material == "" && selectedMat != null)
                        {
                            tree.NODE_SetMaterial(selectedMat);
                        }
                    }
                }

                // -------------------------------- purlins in the crease ------------------------
                if (!tree.NODE_SetAsCurrent(templateID))
                {
                    return -1;
                }

                int purlinsID = tree.NODE_CreateLogicalClient(SRoof.Purlins);

                RoofPurlinW purlin = null;
                for (int i = 0; i < crease.CntPurlin(); i++)
                {
                    purlin = crease.GetPurlin(i);
                    // The purlins container is made current again for each purlin, because
                    // creating the previous one moved the current node.
                    if (tree.NODE_SetAsCurrent(purlinsID))
                    {
                        if (i == 0)
                        {
                            tree.NODE_SetMachineNumber(111111); // This is only a workaround / hack for wall collections (check RoofEdge)
                        }

                        if (purlin != null)
                        {
                            string name = purlin.Name;
                            bool isMansard = purlin.IsMansard;
                            int purlinNodeID = tree.NODE_CreateLogicalClient(name);

                            CreatePurlin(tree, purlin, purlinNodeID, isMansard);

                          

                            if (purlinNodeID > 0)
                            {
                                int treeID = crease.CreateTemplatePurlin(purlinNodeID, -1, RefAB.Length, crease.wRoofIndex, purlin, tree, -crease.ReferenceDistance);
                                if (tree.NODE_SetAsCurrent(treeID))
                                {
                                    if (purlin.Material == "" && selectedMat != null)
                                    {
                                        tree.NODE_SetMaterial(selectedMat);
                                    }
                                }
                            }
                        }
                    }
                }

                // -------------- create purlins in the middle of the crease ------------------
                RoofPurlinW ridgePurlin = crease.GetRidgePurlin();
                if (!tree.NODE_SetAsCurrent(templateID))
                {
                    return -1;
                }

                string name1 = SRoof.RidgePurlin;
                // The ridge purlin gets attributes only when it is marked for creation, since
                // SetInformation is false.
                int ridgePurlinTreeID = tree.NODE_CreateLogicalClient(name1);
               
                CreatePurlin(tree, ridgePurlin, ridgePurlinTreeID, false);

                if (ridgePurlinTreeID > 0)
                {
                    int treeID = crease.CreateTemplatePurlin(ridgePurlinTreeID, -1, RefAB.Length, crease.wRoofIndex, ridgePurlin, tree, -crease.ReferenceDistance);
                    if (tree.NODE_SetAsCurrent(treeID))
                    {
                        if (ridgePurlin.Material == "" && selectedMat != null)
                        {
                            tree.NODE_SetMaterial(selectedMat);
                        }
                    }
                }

                // --- create collar beam ---
                if(tree.NODE_SetAsCurrent(templateID))
                {
                    CreateCollarBeam(tree, crease);
                }
                
                if(tree.NODE_SetAsCurrent(templateID))
                {
                    CreateRidgeStraps(tree, crease);
                }

                if(tree.NODE_SetAsCurrent(templateID))
                {
                    // don't create battens node, if we have a free eaves break
                    if(crease.ParentPartial.WingArcParam == null)   
                    {
                        CreateBattens(tree, crease);
                    }
                }

                // create eaves point
                this.CreateEavesPoints(tree, crease, templateID);
               
                return templateID;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Builds crease iCrease of a section. For typ other than 1 it creates the full template,
        /// the surfaces, the sight surfaces of the matching sight crease, the grid tile and grid
        /// racing. For typ 1 it creates a plain crease node with eaves and verge attributes and a
        /// verge symbol, failing when the symbol is not placed. A crease without a reference line
        /// fails only when it is crease 0.
        /// </summary>
        private bool CreateCrease(NCTreeStructW tree, RoofSectionW Sec, RoofSectionW sightSec, int iCrease, int sectionID, int typ, EqRayW secRefLine)
        {
            try
            {
                RoofCreaseW crease = Sec.GetCrease(iCrease);
                if (crease != null && typ != 1)
                {
                    EqRayW lineAB = crease.GetRefLineAB();

                    if (lineAB == null)
                    {
                        // bei einem Seitenwalm mit einer einzigen Kehle ist das OK.
                        return iCrease > 0;
                    }
                    // The ray is lifted by mdNiveau before both template and surfaces use it.
                    lineAB.OrgZ += mdNiveau;
                    int creaseID = -1;
                    int templateID = CreateCreaseTemplate(sectionID, tree, crease, lineAB, secRefLine, ref creaseID);
                    if (templateID < 0)
                    {
                        return false;
                    }

                    RoofCreaseW sCrease = null;
                    if(sightSec != null)
                    {
                        sCrease = sightSec.GetCrease(iCrease);
                    }

                    CreateTreeSurfaces(tree, crease, lineAB, secRefLine, creaseID);
                    if (sCrease != null && sCrease.SightRoof)
                    {
                        CreateSightRoofSurfaces(tree, sCrease, lineAB, secRefLine, creaseID);
                    }

                    // Grid tile and grid racing are created only when the template can be made
                    // current again.
                    if (tree.NODE_SetAsCurrent(templateID))
                    {
                        CreateGridTile(tree, crease, templateID);
                        CreateGridRacing(tree, crease, creaseID);
                    }

                }

                if (crease != null && typ == 1)
                {
                    if (!tree.NODE_SetAsCurrent(sectionID))
                    {
                        return false;
                    }
                    int sVerg = tree.NODE_CreateLogicalClient(SRoof.RoofCrease);

                    if (!tree.NODE_SetAsCurrent(sVerg))
                    {
                        return false;
                    }

                    tree.NODE_SetMachineNumber(80004); // RoofCrease
                    tree.NODE_AttribSet(RoofCreaseW.SEavesAbout(),crease.EavesOverhang.ToString(), false);
                    tree.NODE_AttribSet(RoofCreaseW.SEavesAbout2(),crease.EavesOverhang2.ToString(), false);
                    tree.NODE_AttribSet(RoofCreaseW.SVergeOffset_Ridge(),crease.VergeOffset_Ridge.ToString(), false);
                    tree.NODE_AttribSet(RoofCreaseW.SVergeOffset_Right(),crease.VergeOffset_Right.ToString(), false);
                    tree.NODE_AttribSet(RoofCreaseW.SVergeArt(),crease.VergeArt.ToString(), false);

                    if(!CreateVergeSymbol(tree, crease, secRefLine, sVerg))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }


        /// <summary>
        /// Writes purlin attributes on PurID (80132) when SetInformation is true or the purlin is
        /// marked for creation; otherwise the node stays bare. AufdopplerList is joined with ';',
        /// so [2, 5, 7] becomes "2;5;7". A projecting edge is added under the same node. Returns
        /// true for a null purlin.
        /// </summary>
        private bool CreatePurlin(NCTreeStructW tree, RoofPurlinW pur, int PurID, bool SetInformation)
        {
            try
            {
                if (pur != null)
                {
                    if (SetInformation || pur.PurlinCreate)
                    {
                        //Set as current Node the Roof-Purlin-Node
                        if (!tree.NODE_SetAsCurrent(PurID))
                        {
                            return false;
                        }
                        //Set Machinenumber pufrs Roof-Purlin
                        tree.NODE_SetMachineNumber(80132);

                        tree.NODE_AttribSet(RoofPurlinW.SIsCreate(), pur.PurlinCreate.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SIsMansard(), pur.IsMansard.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SArt(), pur.Art.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SUpWood(), pur.UpWood.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SWidth(), pur.Width.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SHeight(), pur.Height.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SBasicSize(), pur.BasicSize.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SPositionHeight(), pur.PositionHeight.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SAngle(), pur.Angle.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SAlongCut(), pur.AlongCut.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SUpWoodIndex(), pur.UpWoodIndex.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SKerfBorder(), pur.KerfBorder.ToString(), false);
                        tree.NODE_AttribSet(RoofPurlinW.SFix(), pur.Fix.ToString(), false);
						tree.NODE_AttribSet(RoofPurlinW.SKerfForSightRafter(), pur.KerfForSightRafter.ToString(), false);
						tree.NODE_AttribSet(RoofPurlinW.SAufdopplerUnderPurlin(), pur.AufdopplerUnderPurlin.ToString(), false);
						
                        string aufdoppler = "";
						foreach (int val in pur.AufdopplerList)
						{
							if(aufdoppler.Length>0)
								aufdoppler += ";";

							aufdoppler += val.ToString();
						}
                        tree.NODE_AttribSet(RoofPurlinW.SAufdopplerList(), aufdoppler, false);

                        tree.NODE_AttribSet(RoofCreaseW.SProfilString(), pur.ProfilString, false);
                        tree.NODE_AttribSet(RoofPurlinW.SPlanningString(), pur.PlanningString, false);

                        CreateProjectingEdge(tree, pur, PurID);
                    }
                }

                return true;
            }

            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a projecting edge node (80133) with its length, width, height, depth and bolt
        /// settings under ParentID, only when the purlin has one marked for creation.
        /// </summary>
        private bool CreateProjectingEdge(NCTreeStructW tree, RoofPurlinW purlin, int ParentID)
        {
            try
            {
                if (!tree.NODE_SetAsCurrent(ParentID))
                {
                    return false;
                }
                RoofProjectingEdgeW prEdge = purlin.GetProjectingEdge();

                if (prEdge != null && prEdge.IsCreate)
                {
                    int iPrId = tree.NODE_CreateLogicalClient(SRoof.ProjectingEdge);
                    if (tree.NODE_SetAsCurrent(iPrId))
                    {
                        tree.NODE_SetMachineNumber(80133); // Roof Projecting Edge
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SLength(),prEdge.Length.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SWidth(),prEdge.Width.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SHeight(),prEdge.Height.ToString(), false);

                        tree.NODE_AttribSet(RoofProjectingEdgeW.SLengthBottom(),prEdge.LengthBottom.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SLengthTop(),prEdge.LengthTop.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SDepthBottom(),prEdge.DepthBottom.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SDepthTop(),prEdge.DepthTop.ToString(), false);

                        tree.NODE_AttribSet(RoofProjectingEdgeW.SBoltMother(),prEdge.BoltMother.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SBoltHead(),prEdge.BoltHead.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SBoltDiameter(),prEdge.BoltDiameter.ToString(), false);
                        tree.NODE_AttribSet(RoofProjectingEdgeW.SBoltMotherHeadDiameter(),prEdge.BoltMotherHeadDiameter.ToString(), false);
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Decides whether the collar's stored axes need resizing: if the first axis differs from
        /// the collar's width or height by more than 1e-6, or its Z from UpHeight + Height by more
        /// than 1e-4, all are resized. For example, UpHeight 200 and Height 20 expect Z 220, so an
        /// axis at 218 is resized. No axes counts as success.
        /// </summary>
        private bool CreateCollarAxisBeams(RoofCollarBeamW collar, NCTreeStructW tree)
        {
            try
            {
                BeamElementArrayW axises = collar.GetAxisArray3D();
                if (axises != null && axises.Count > 0)
                {
                    bool repl = false;
                    BeamElementW firstAxis = axises.Item(0);
                    if (firstAxis == null)
                    {
                        return false;
                    }

                    if (Math.Abs(firstAxis.sizeY - collar.Width) > 0.000001 ||
                        Math.Abs(firstAxis.sizeZ - collar.Height) > 0.000001 ||
                        Math.Abs(firstAxis.axis.OrgZ - (collar.UpHeight + collar.Height)) > 0.0001)
                    {
                        repl = true;
                    }
                    return CreateCollarAxisBeams(tree, axises, collar.Width, collar.Height, collar.UpHeight, repl);
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds collars through RoofStructureW for the node ID stored in the last element's
        /// axis Tag, which must be an 80134 marker, and sets their material; returns false
        /// otherwise.
        /// </summary>
        private bool CreateNewCollarbeams(BeamElementArrayW AxisArray, NCTreeStructW tree)
        {
            try
            {
                BeamElementW beam = AxisArray.Item(AxisArray.Count - 1);
                if (beam.MACHINE != 80134)
                {
                    return false;
                }

                RoofStructureW struc = new RoofStructureW(tree);

                struc.CreateCollarBeamArray(beam.axis.Tag, -1);

                longArrayW ArrTreeIds = struc.CreateCollars(beam.axis.Tag, -1);


                if (!mIsCalledFromNemetschek)
                {
                    Beaver.Commands.Roofs.CmdPlaceCollarBeams.SetMaterial(mProjectRef.MDI, ArrTreeIds, tree);
                }
                else
                {
                    Beaver.Commands.Roofs.CmdPlaceCollarBeams.SetMaterial(null, ArrTreeIds, tree);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Same resize decision as for collar beams, applied to ridge straps.
        /// </summary>
        private bool CreateCollarAxisBeams(RoofRidgeStrapsW straps, NCTreeStructW tree)
        {
            try
            {
                BeamElementArrayW axises = straps.GetAxisArray3D();
                if (axises != null && axises.Count > 0)
                {
                    bool repl = false;
                    BeamElementW firstAxis = axises.Item(0);
                    if (firstAxis == null)
                    {
                        return false;
                    }

                    if (Math.Abs(firstAxis.sizeY - straps.Width) > 0.000001 ||
                        Math.Abs(firstAxis.sizeZ - straps.Height) > 0.000001 ||
                        Math.Abs(firstAxis.axis.OrgZ - (straps.UpHeight + straps.Height)) > 0.0001)
                    {
                        repl = true;
                    }
                    return CreateCollarAxisBeams(tree, axises, straps.Width, straps.Height, straps.UpHeight, repl);
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Places collar beams for every element except the last, which must be the 80134 marker
        /// whose axis Tag holds the node set by CreateCollarBeam(tree, crease) or
        /// CreateRidgeStraps. A COLLARS node (80204) is created under that node. With bReplaceSize
        /// each axis gets the new sizes and Z = dUpHight + dSizeZ before placement. Names come from
        /// the NAME attribute, or SRoof.CollarBeam when missing.
        /// </summary>
        private bool CreateCollarAxisBeams(NCTreeStructW tree, BeamElementArrayW AxisArray, double dSizeY, double dSizeZ, double dUpHight, bool bReplaceSize)
        {
            try
            {
                int cntAxis = AxisArray.Count;
                if (cntAxis < 1)
                {
                    return false;
                }

                BeamElementW beam = AxisArray.Item(cntAxis - 1);
                if (beam.MACHINE != 80134)
                {
                    return false;
                }

                int beamID = beam.axis.Tag;

                if (!tree.NODE_SetAsCurrent(beamID))
                {
                    return false;
                }

                int IDs = tree.NODE_CreateLogicalClient("COLLARS");
                if (!tree.NODE_SetAsCurrent(IDs))
                {
                    return false;
                }
                tree.NODE_SetMachineNumber(80204);
                if (!tree.NODE_SelectComponent("COLLAR_BEAM"))
                {
                    return false;
                }

                SolidObjMaterialW srcMat = new SolidObjMaterialW();

                MDIData mData = null;
                
                if (!mIsCalledFromNemetschek)
                {
                    mData = mProjectRef.MDI.comData;
                }

                BeamElementW elem = null;
                EqRayW p = null;

                // The count is reduced by one so the marker element is never placed as a beam.
                cntAxis--;
                for (int i = 0; i < cntAxis; i++)
                {
                    if (tree.NODE_SetAsCurrent(IDs))
                    {
                        elem = AxisArray.Item(i);

                        p = elem.axis;

                        if (bReplaceSize)
                        {
                            elem.sizeZ = dSizeZ;
                            elem.sizeY = dSizeY;
                            // For example, UpHeight 200 and size Z 20 put each replaced axis at Z
                            // 220.
                            elem.axis = new EqRayW(elem.axis.OrgX, elem.axis.OrgY, dUpHight + dSizeZ, elem.axis.DirX, elem.axis.DirY, elem.axis.DirZ);
                            p = elem.axis;
                        }


                        string name = elem.AttribGetVal("NAME");
                        if (name == null)
                        {
                            name = SRoof.CollarBeam;
                        }
                        tree.SetPlacingTyp(false);
                        int ID = tree.NODE_PlaceComponent(name, p.p1, p.p2, 0, elem.sizeY, elem.sizeZ);

                        if (tree.NODE_SetAsCurrent(ID))
                        {
                            string matName = elem.AttribGetVal("Material");
                            if (matName != null)
                            {
                                if (!mIsCalledFromNemetschek)
                                {
                                    if (srcMat != null)
                                    {
                                        if (string.Compare(srcMat.MatName, matName, true) != 0)
                                        {
                                            srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                        }
                                    }
                                    else
                                    {
                                        srcMat = mData.mStandardMaterials.StandardMaterialCreateFrom(matName, "Standard");
                                    }
                                }
                                else
                                {
                                    srcMat = tree.StandardMaterialCreateFrom(matName, "Standard");
                                }


                                if (srcMat != null)
                                {
                                    tree.NODE_SetMaterial(srcMat);
                                }
                            }

                            // All attributes except NAME are copied, including Material, after the
                            // node material has been set.
                            for (int iAttr = 0; iAttr < elem.AttribsCnt(); iAttr++)
                            {
                                string val = elem.AttribGetVal(iAttr);
                                string attr = elem.AttribGetName(iAttr);

                                if (attr != "NAME")
                                {
                                    tree.NODE_AttribSet(attr, val, false);
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// create the collar beams of all creases of the roof style
        /// </summary>
        /// <param name="tree"></param>
        /// <returns></returns>
        private bool CreateCollarBeam(NCTreeStructW tree)
        {
            // Walks every crease of both sections of every partial and places its collar beams and
            // ridge straps from their 3D axis arrays. Individual failures are ignored; the method
            // returns true unless an exception escapes.
            try
            {
                int partialCount = mRoofStyle.CntPartials();

                for (int iPartial = 0; iPartial < partialCount; iPartial++)
                {
                    RoofPartialBaseW partial = mRoofStyle.GetPartialRoof(iPartial);
                    if (partial != null)
                    {
                        for (int iSide = 0; iSide < 2; iSide++)
                        {
                            RoofSectionW roofSec = null;
                            if (iSide == 0)
                            {
                                roofSec = partial.GetRoofSectionLeft();
                            }
                            else
                            {
                                roofSec = partial.GetRoofSectionRight();
                            }
                            if (roofSec != null)
                            {
                                int creaseCnt = roofSec.CntCreases();
                                for (int iCrease = 0; iCrease < creaseCnt; iCrease++)
                                {
                                    RoofCreaseW crease = roofSec.GetCrease(iCrease);

                                    if (crease != null)
                                    {
                                        int collarCnt = crease.CntCollar();
                                        for (int iCollar = 0; iCollar < collarCnt; iCollar++)
                                        {
                                            RoofCollarBeamW collar = crease.GetCollarBeam(iCollar);
                                            if (collar != null)
                                            {
                                                CreateCollarAxisBeams(collar, tree);
                                            }
                                        }

                                        RoofRidgeStrapsW straps = crease.GetRidgeStraps();
                                        if (straps != null)
                                        {
                                            CreateCollarAxisBeams(straps, tree);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the collar beam container under the current node and one client per collar;
        /// collars marked for creation get 80134 and their attributes. When a collar already has 3D
        /// axes, a marker element with machine 80134 and the new node ID in its axis Tag is
        /// appended, which CreateCollarAxisBeams reads as the last element.
        /// </summary>
        private bool CreateCollarBeam(NCTreeStructW tree, RoofCreaseW crease)
        {
            try
            {
                int colBeamID = tree.NODE_CreateLogicalClient(SRoof.CollarBeam);

                long col = crease.CntCollar();

                /*
                 * create all the collar beam in the tree
                 */
                for (int i = 0; i < col; i++)
                {
                    RoofCollarBeamW collar = crease.GetCollarBeam(i);

                    // Prüfung auf der gesamte Knotenwert/node value
                    if (tree.NODE_SetAsCurrent(colBeamID))
                    {
                        if (i == 0)
                        {
                            tree.NODE_SetMachineNumber(111111); // This is only a workaround / hack for wall collections (check RoofEdge)
                        }

                        int collarID = tree.NODE_CreateLogicalClient(SRoof.CollarBeams);

                        // Collars not marked for creation still get an empty client with no
                        // machine number.
                        if (collar != null && collar.IsCreate && tree.NODE_SetAsCurrent(collarID))
                        {
                            tree.NODE_SetMachineNumber(80134); // RoofCollarBeam
                            tree.NODE_AttribSet(RoofCollarBeamW.SArt(), collar.Art.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SPosition(), collar.Position.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SWidth(), collar.Width.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SHeight(), collar.Height.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SGroove(), collar.Groove.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SUpHeight(), collar.UpHeight.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SBackCut(), collar.BackCut.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SBackCutOpposide(), collar.BackCutOpposide.ToString(), false);

                            tree.NODE_AttribSet(RoofCollarBeamW.SPurlinNumber(), collar.PurlinNumber.ToString(), false);

                            tree.NODE_AttribSet(RoofCollarBeamW.SCheckCollar_Pur(), collar.bCheckCollar_Pur.ToString(), false);

                            tree.NODE_AttribSet(RoofCollarBeamW.SCheckCollar_Rafter(), collar.bCheckCollar_Rafter.ToString(), false);

                            tree.NODE_AttribSet(RoofCollarBeamW.SDiameter_C_Pur(), collar.dDiameter_C_Pur.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SDiameter_C_Raf(), collar.dDiameter_C_Raf.ToString(), false);


                            tree.NODE_AttribSet(RoofCollarBeamW.SCheckCollar_Without_Pur(), collar.bCheckCollar_Without_Pur.ToString(), false);

                            tree.NODE_AttribSet(RoofCollarBeamW.SCreateInsul(), collar.CreateInsul.ToString(), false);
                            tree.NODE_AttribSet(RoofCollarBeamW.SBorderInsul(), collar.BorderInsul.ToString(), false);

                            if (collar.GetAxisArray3D().Count > 0)
                            {

                                BeamElementW elem = new BeamElementW(new EqRayW(0, 0, 0, 0, collarID));
                                elem.MACHINE = 80134;
                                collar.AddAxis3D(elem);
                            }

                            // Borings are shown in the MDI when collars are checked against
                            // purlins or rafters, and only without the caller flag.
                            if (collar.bCheckCollar_Pur || collar.bCheckCollar_Rafter)
                            {
                                if (!mIsCalledFromNemetschek)
                                {
                                    TreeCNC.ShowBorings(mProjectRef.MDI, true, true);
                                }
                            }
                        }
                    }
                }

                return true;

            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the ridge straps node under the current node and, when straps are marked for
        /// creation, fills it as an 80134 node with the collar beam attribute keys. When straps
        /// already have 3D axes, a marker with the node ID in its Tag is appended for
        /// CreateCollarAxisBeams.
        /// </summary>
        private bool CreateRidgeStraps(NCTreeStructW tree, RoofCreaseW crease)
        {
            try
            {
                RoofRidgeStrapsW ridgeStraps = crease.GetRidgeStraps();
                int ridgeStrapID = tree.NODE_CreateLogicalClient(SRoof.RidgeStraps);
                if (ridgeStraps != null && ridgeStraps.IsCreate)
                {
                    if (!tree.NODE_SetAsCurrent(ridgeStrapID))
                    {
                        return false;
                    }
                    tree.NODE_SetMachineNumber(80134); // RoofCollarBeam

                    tree.NODE_AttribSet(RoofCollarBeamW.SArt(), ridgeStraps.Art.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SPosition(), ridgeStraps.Position.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SWidth(), ridgeStraps.Width.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SHeight(), ridgeStraps.Height.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SGroove(), ridgeStraps.Groove.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SUpHeight(), ridgeStraps.UpHeight.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SBackCut(), ridgeStraps.BackCut.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SRidgeBack(), ridgeStraps.RidgeBack.ToString(), false);
                    
                    tree.NODE_AttribSet(RoofCollarBeamW.SCheckCollar_Pur(), ridgeStraps.CheckPurlin.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SCheckCollar_Rafter(), ridgeStraps.CheckRafter.ToString(), false);

                    tree.NODE_AttribSet(RoofCollarBeamW.SDiameter_C_Pur(), ridgeStraps.DiameterPurlin.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SDiameter_C_Raf(), ridgeStraps.DiameterRafter.ToString(), false);
                    tree.NODE_AttribSet(RoofCollarBeamW.SCheckCollar_Without_Pur(), ridgeStraps.CheckWithoutPurlin.ToString(), false);

                    if (ridgeStraps.GetAxisArray3D().Count > 0)
                    {
                        BeamElementW elem = new BeamElementW(new EqRayW(0, 0, 0, 0, ridgeStrapID));
                        elem.MACHINE = 80134;
                        ridgeStraps.AddAxis3D(elem);
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the battens node under the current node. Batten spacing values are written only
        /// when battens are created; roof layer, tile, sight-roof cladding, sub-batten and ridge
        /// tile values are written whenever a battens object exists. An eaves board node is added
        /// only for created battens.
        /// </summary>
        private bool CreateBattens(NCTreeStructW tree, RoofCreaseW crease)
        {
            try
            {
                RoofBattensW battens = crease.GetBattens();
                int battensID = tree.NODE_CreateLogicalClient(SRoof.Battens);

                if (battens != null)
                {
                    // Proof battensID, if invalid then end
                    if (!tree.NODE_SetAsCurrent(battensID))
                    {
                        return false;
                    }
                    tree.NODE_SetMachineNumber(80136); // Battens collection

                    if (battens.IsBattensCreate)
                    {
                        // Battens Parameter
                        tree.NODE_AttribSet(RoofBattensW.SBattensDistanceFast(), battens.BattensDistanceFast.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SBattensDistance(), battens.BattensDistance.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SRoofDistance(), battens.RoofDistance.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SRidgeDistance(), battens.RidgeDistance.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SLastDistance(), battens.LastDistance.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SFirstDistance(), battens.FirstDistance.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SBattenWidth(), battens.BattenWidth.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SBattenHeight(), battens.BattenHeight.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SEavesTyp(), battens.EavesTyp.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SRoofingTile(), battens.RoofingTile.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SFirstBattenPosition(), battens.FirstBattenPosition.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SIsEavesCirca(), battens.IsEavesCirca.ToString(), false);
                        tree.NODE_AttribSet(RoofBattensW.SPawning(), battens.Pawning.ToString(), false);
                    }

                    // Roof-Layer-Parameter
                    tree.NODE_AttribSet("LayerName", battens.RoofLayerName, false);
                    tree.NODE_AttribSet("AbsIdx", battens.AbsIdx, false);

                    tree.NODE_AttribSet("ThVis", battens.ThickVis.ToString(), false);
                    tree.NODE_AttribSet("ThInv", battens.ThickInvis.ToString(), false);
                    tree.NODE_AttribSet("ThIns", battens.ThickInsul.ToString(), false);
                    tree.NODE_AttribSet("ThSub", battens.ThickSubBat.ToString(), false);
                    tree.NODE_AttribSet("ThRoof", battens.ThickRoof.ToString(), false);

                    tree.NODE_AttribSet("WClad", battens.CladdingWidth.ToString(), false);

                    tree.NODE_AttribSet("OfVis", battens.OffsetVis.ToString(), false);
                    tree.NODE_AttribSet("OfInv", battens.OffsetInvis.ToString(), false);
                    tree.NODE_AttribSet("OfIns", battens.OffsetInsul.ToString(), false);
                    tree.NODE_AttribSet("OfSub", battens.OffsetSubBat.ToString(), false);

                    // Roof-Tile-Parameter
                    tree.NODE_AttribSet("TileName", battens.RoofTileName, false);
                    tree.NODE_AttribSet("TileMatName", battens.RoofTileMatName, false);
                    tree.NODE_AttribSet("TileWidth", battens.TileWidth.ToString(), false);

                    tree.NODE_AttribSet("VLeft", battens.VergeLeftWidth.ToString(), false);
                    tree.NODE_AttribSet("VRight", battens.VergeRightWidth.ToString(), false);

                    // Sight-Roof
                    tree.NODE_AttribSet("SRWClad", battens.SightRoofCladdingWidth.ToString(), false);
                    tree.NODE_AttribSet("SRWCladTh", battens.SightRoofCladdingThick.ToString(), false);

                    // Unterkonstruktion
                    tree.NODE_AttribSet("SubBat", battens.SubBattenWidth.ToString(), false);

                    // RidgeTile-Parameter
                    tree.NODE_AttribSet(RoofBattensW.SRidgeTileType(), battens.RidgeTileType, false);
                    tree.NODE_AttribSet(RoofBattensW.SRidgeTileWidth(), battens.RidgeTileWidth.ToString(), false);
                    tree.NODE_AttribSet(RoofBattensW.SRidgeTileHeight(), battens.RidgeTileHeight.ToString(), false);

                    if (battens.IsBattensCreate)
                    {
                        SetEavesboardAttribut(crease, tree);
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates an EavesPoints node under the template and, per eaves point, a node (80511) with
        /// its attributes and an auxiliary line in the frame of the nearest 80121 parent. The line
        /// runs from the reference distance back by the point's overhang at Z -ht, where ht =
        /// (overhang - EavesAbout) × tan(Pitch) - VergeHeight. For example, overhang 60, EavesAbout
        /// 40, Pitch 45 and VergeHeight 5 give ht 15.
        /// </summary>
        private bool CreateEavesPoints(NCTreeStructW tree, RoofCreaseW crease, int TemplateID)
        {
            try
            {
                int dachSysID = TreeCNC.FindParent(tree, TemplateID, 80121);

                if (!tree.NODE_SetAsCurrent(dachSysID))
                {
                    return false;
                }
                Matrix43 matDach = new Matrix43(tree.NODE_GetCurrentMatrix());


                if (!tree.NODE_SetCurrent(TemplateID))
                {
                    return false;
                }

                int TraufPtsID = tree.NODE_CreateLogicalClient(SRoof.EavesPoints);

                for (int i = 0; i < crease.CntEavesPoint(); i++)
                {
                    if (tree.NODE_SetCurrent(TraufPtsID))
                    {
                        if (i == 0)
                        {
                            tree.NODE_SetMachineNumber(111111); // This is only a workaround / hack for wall collections (check RoofEdge)
                        }

                        int TraufPtID = tree.NODE_CreateLogicalClient(SRoof.EavesPoint);

                        if (tree.NODE_SetCurrent(TraufPtID))
                        {

                            tree.NODE_SetMachineNumber(80511); // Edge point of the roof

                            tree.NODE_AttribSet(RoofEavesPointW.SX(), crease.GetEavesPoint(i).X.ToString(), false);

                            tree.NODE_AttribSet(RoofEavesPointW.SOverHang(), crease.GetEavesPoint(i).OverHang.ToString(), false);
                            tree.NODE_AttribSet(RoofEavesPointW.SOverHangCirca(), crease.GetEavesPoint(i).OverHangCirca.ToString(), false);
                            tree.NODE_AttribSet(RoofEavesPointW.SOverHangTyp(), crease.GetEavesPoint(i).OverHangTyp.ToString(), false);

                            tree.NODE_AttribSet(RoofEavesPointW.SCountTile(), crease.GetEavesPoint(i).CountTile.ToString(), false);
                            tree.NODE_AttribSet(RoofEavesPointW.SComputeAboutTileCount(), crease.GetEavesPoint(i).ComputeAboutTileCount.ToString(), false);

                            tree.NODE_AttribSet(RoofEavesPointW.SVergeTileRight(), crease.GetEavesPoint(i).VergeTileRight.ToString(), false);
                            tree.NODE_AttribSet(RoofEavesPointW.SVergeTileLeft(), crease.GetEavesPoint(i).VergeTileLeft.ToString(), false);

                            tree.NODE_AttribSet(RoofEavesPointW.SDisXWithoutVergeLeft(), crease.GetEavesPoint(i).DisXWithoutVergeLeft.ToString(), false);
                            tree.NODE_AttribSet(RoofEavesPointW.SDisXWithVergeRight(), crease.GetEavesPoint(i).DisXWithVergeRight.ToString(), false);

                            tree.NODE_AttribSet(RoofEavesPointW.SBatDis(), crease.GetEavesPoint(i).BatDis.ToString(), false);
                            tree.NODE_AttribSet(RoofEavesPointW.SFirstBatDis(), crease.GetEavesPoint(i).FirstBatDis.ToString(), false);


                            tree.NODE_AttribSet(RoofEavesPointW.SDisplacement(), crease.GetEavesPoint(i).Displacement.ToString(), false);

                            tree.NODE_AttribSet(RoofEavesPointW.SCreateBattens(), crease.GetEavesPoint(i).CreateBattens.ToString(), false);
                            tree.NODE_AttribSet(RoofEavesPointW.STakeOverSpaceing(), crease.GetEavesPoint(i).TakeOverSpaceing.ToString(), false);


                            if (tree.NODE_SelectComponent("AUXILIARY_LINE") && tree.NODE_SetAsCurrent(TraufPtID))
                            {
                                // EavesAbout, Pitch and VergeHeight were set by
                                // CreateCreaseTemplate just before this call, so they belong to
                                // the same crease.
                                double ht = (crease.GetEavesPoint(i).OverHang - EavesAbout) * Math.Tan((Pitch * Math.PI) / 180.0);
                                ht = ht - VergeHeight;

                                VecXYZ A = matDach.MultPoint(new VecXYZ(crease.GetEavesPoint(i).X, crease.ReferenceDistance, -ht));
                                VecXYZ B = matDach.MultPoint(new VecXYZ(crease.GetEavesPoint(i).X, -crease.GetEavesPoint(i).OverHang + crease.ReferenceDistance, -ht));

                                XYZW ptref = new XYZW(crease.GetEavesPoint(i).X, crease.ReferenceDistance, 0);

                                XYZW pt1ext = new XYZW(crease.GetEavesPoint(i).X, -crease.GetEavesPoint(i).OverHang + crease.ReferenceDistance, 0);

                                string s;
                                s = mStrMan.FindStringByKey("TraufPt");

                                tree.SetPlacingTyp(false);


                                int tID = tree.NODE_PlaceComponent(s, A.convertW(), B.convertW(), 0, 0, 0);
                                if (tID > 0 && tree.NODE_SetAsCurrent(tID))
                                {

                                    tree.NODE_Symbol3DAddLine(ptref.GetX(), ptref.GetY(), 0, pt1ext.GetY());

                                    tree.NODE_SetMachineNumber(70011);

                                    System.Drawing.Color clr;
                                    clr = System.Drawing.Color.Blue;

                                    // The line colour is the project's eaves point colour, or
                                    // black without project data.
                                    if (!mIsCalledFromNemetschek)
                                    {
                                        clr = mProjectRef.defaultValues.mRoofPropertiesDlg.mLineEavesPointColor;
                                    }
                                    else
                                    {
                                        clr = System.Drawing.Color.Black;
                                    }

                                    TreeCNC.SetComponentColor(tree, tID, clr, 0);
                                }
                            }



                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Maps the partial style type to its node machine number: 0 gives 80111, 1 gives 80114, 2
        /// gives 80112, 3 gives 80113, and 4 to 7 give 80115 to 80118. Unknown types get -1.
        /// </summary>
        private bool SetMachineNumberforPartialRoof(long Typ, NCTreeStructW tree)
        {
            switch (Typ)
            {
                case 0:
                    return tree.NODE_SetMachineNumber(80111);

                case 1:
                    return tree.NODE_SetMachineNumber(80114);

                case 2:
                    return tree.NODE_SetMachineNumber(80112);

                case 3:
                    return tree.NODE_SetMachineNumber(80113);

                case 4:
                    return tree.NODE_SetMachineNumber(80115);

                case 5:
                    return tree.NODE_SetMachineNumber(80116);

                case 6:
                    return tree.NODE_SetMachineNumber(80117);

                case 7:
                    return tree.NODE_SetMachineNumber(80118);
            }

            return tree.NODE_SetMachineNumber(-1);
        }

        /// <summary>
        /// Creates the eaves board node in every case and fills it (80140) only when the crease has
        /// an eaves board marked for creation; returns whether the attributes were written.
        /// </summary>
        private bool SetEavesboardAttribut(RoofCreaseW crease, NCTreeStructW tree)
        {
            RoofEavesBoardW eaves = crease.GetEavesBoard();
            int eavesID = tree.NODE_CreateLogicalClient(SRoof.EavesBoard);

            if (eaves != null && eaves.IsEavesBoardCreate)
            {
                // Proof eavesID, if invalid then end
                if (!tree.NODE_SetAsCurrent(eavesID))
                {
                    return false;
                }
                tree.NODE_SetMachineNumber(80140); // EavesBoard

                // EavesBoard Parameter
                tree.NODE_AttribSet(RoofEavesBoardW.SHeight(), eaves.dHeight.ToString(), false);
                tree.NODE_AttribSet(RoofEavesBoardW.SRoofDistance(), eaves.dRoofDistance.ToString(), false);
                tree.NODE_AttribSet(RoofEavesBoardW.STopMeasure(), eaves.dTopMeasure.ToString(), false);
                tree.NODE_AttribSet(RoofEavesBoardW.SWidth(), eaves.dWidth.ToString(), false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates a grid tile node under parentID. When a crease (80004) lies above it, the node
        /// is placed in the crease's frame with matrix crease × inverse(parent). When the grid tile
        /// is active, the grid symbol is drawn under it and the tile settings are written on the
        /// symbol node. Returns the symbol ID, or -1 when inactive or on failure.
        /// </summary>
        public static int CreateGridTileNode(NCTreeStructW tree, int parentID, PolygonArrayW surfaces, RoofGridTileW gridtile, System.Drawing.Color color)
        {
            try
            {
                int nodID = -1;
                if (!tree.NODE_SetAsCurrent(parentID))
                {
                    return -1;
                }
                int creaseID = tree.NODE_FindParent(parentID, 80004, 80004);
                if (creaseID > 0)
                {
                    Matrix43 matCrease = new Matrix43(tree.NODE_GetMatrix(creaseID));

                    Matrix43 matParent = new Matrix43(tree.NODE_GetMatrix(parentID));

                    Matrix43 mat = matCrease * Matrix43.Invert(matParent);

                    nodID = tree.NODE_CreateLogicalClient(parentID, SRoof.GridTile, mat.ConvertW());
                }
                else
                {
                    nodID = tree.NODE_CreateLogicalClient(SRoof.GridTile);
                }

                if (gridtile != null && gridtile.IsCreate)
                {
                    int nodIDdrivon = CreateGridTileSymbol(tree, surfaces, gridtile, nodID, color);

                    if (!tree.NODE_SetAsCurrent(nodIDdrivon))
                    {
                        // error
                        return -1;
                    }

                    tree.NODE_AttribSet(RoofGridTileW.SEdgeDistanceLeft(), gridtile.EdgeDistanceLeft.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.SEdgeDistanceRight(), gridtile.EdgeDistanceRight.ToString(), false);

                    tree.NODE_AttribSet(RoofGridTileW.SMin(), gridtile.TileDistanceMin.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.SMax(), gridtile.TileDistanceMax.ToString(), false);

                    tree.NODE_AttribSet(RoofGridTileW.SRefLeft(), gridtile.DisRefPointLeft.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.SRefRight(), gridtile.DisRefPointRight.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.SCreateHalfTile(), gridtile.CreateHalfTile.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.SHalfTileSide(), gridtile.HalfTileSide.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.SHalfTileDistance(), gridtile.HalfTileDistance.ToString(), false);

                    tree.NODE_AttribSet(RoofGridTileW.SBoolTile(), gridtile.bTile.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.SCountTile(), gridtile.CountTile.ToString(), false);
                    tree.NODE_AttribSet(RoofGridTileW.STileDistance(), gridtile.TileDistance.ToString(), false);
                    
                    return nodIDdrivon;
                }

                return -1;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return -1;
            }
        }

        /// <summary>
        /// Draws vertical grid lines on the refline of the nearest 80121 parent, in that node's
        /// frame. For example, a refline from x 0 to 1000 with no reference offsets, edge distances
        /// 10, CountTile 5 and TileDistance 300 gives lines at 10 and 990, then 5 - 2 = 3 more at
        /// 310, 610 and 910. Each line is 10000 long from y -1000, is clipped to the surfaces and
        /// is drawn into one FREE_SYMBOL node (70010). Returns that node ID or -1.
        /// </summary>
        public static int CreateGridTileSymbol(NCTreeStructW tree, PolygonArrayW surfaces, RoofGridTileW gridtile, int TempID, System.Drawing.Color color)
        {
            int halfTileSide = -1;
            try
            {
                EqRayArrayW gridArr = new EqRayArrayW();

                int vergParentID = TreeCNC.FindParent(tree, TempID, 80121);
                EqRay star = ProjectData.GetRefline(tree, vergParentID);

                VecXYZ p1 = star.NewP1;
                VecXYZ p2 = star.NewP2;

                tree.NODE_SetAsCurrent(vergParentID);

                Matrix43 matInv = Matrix43.Invert(new Matrix43(tree.NODE_GetCurrentMatrix()));

                VecXYZ p1Loc = matInv.MultPoint(p1);
                VecXYZ p2Loc = matInv.MultPoint(p2);

                EqRay p1p2 = new EqRay(p1Loc, p2Loc);

                double orgDis = p1p2.Org.X + gridtile.DisRefPointLeft;
                double newPos = p1p2.NewP2.X + gridtile.DisRefPointRight;


                orgDis += gridtile.EdgeDistanceLeft;

                gridArr.Add(new EqRayW(orgDis, -1000, 0, 0, 10000, 0));

                newPos -= gridtile.EdgeDistanceRight;
                gridArr.Add(new EqRayW(newPos, -1000, 0, 0, 10000, 0));

                // For half tiles on the right side, the extra line is set HalfTileDistance inside
                // the left line, and the tile steps then start from it; for the left side it is
                // set inside the right line.
                if (gridtile.CreateHalfTile)
                {
                    halfTileSide = gridtile.HalfTileSide;
                    if (halfTileSide != (int)RoofGridTileW.eHalfTileSide.side_left)
                    {
                        if (halfTileSide == (int)RoofGridTileW.eHalfTileSide.side_right)
                        {
                            orgDis += gridtile.HalfTileDistance;

                            gridArr.Add(new EqRayW(orgDis, -1000, 0, 0, 10000, 0));
                        }
                    }
                    else
                    {
                        newPos -= gridtile.HalfTileDistance;

                        gridArr.Add(new EqRayW(newPos, -1000, 0, 0, 10000, 0));
                    }
                }

                /*
                 * calculate number of fixed raftersized on the refline
                 */

                long aSet = 2;
                // Half tiles use one more fixed line, so three instead of two are subtracted from
                // CountTile; at least one tile step is always added.
                if (gridtile.CreateHalfTile)
                {
                    aSet = 3;
                }
                long tmpCount = gridtile.CountTile;
                if (gridtile.CountTile <= aSet)
                {
                    tmpCount = 1;
                }
                else
                {
                    tmpCount = (gridtile.CountTile - aSet);
                }



                for (long j = 0; j < tmpCount; j++)
                {
                    orgDis += gridtile.TileDistance;

                    gridArr.Add(new EqRayW(orgDis, -1000, 0, 0, 10000, 0));
                }

                EqRayArrayW CutcAll = new EqRayArrayW();
                for (int i = 0; i < surfaces.Count; i++)
                {
                    PolygonArrayW field = null;


                    // Lines are clipped against each surface separately, so a line crossing two
                    // surfaces yields two pieces.
                    EqRayArrayW cut = PolygonW.ClippLines(gridArr, surfaces.Item(i), field, 1.0);

                    if (cut != null)
                    {
                        for (int j = 0; j < cut.Count; j++)
                        {
                            CutcAll.Add(cut.Item(j));
                        }
                    }
                }

                p1 = new VecXYZ(0, 0, 0);
                p2 = new VecXYZ(100, 0, 0);

                if (CutcAll != null)
                {
                    if (tree.NODE_SelectComponent("FREE_SYMBOL"))
                    {
                        tree.NODE_SetAsCurrent(TempID);
                        tree.SetPlacingTyp(true);
                        int nodgridtile = tree.NODE_PlaceComponent(SetString.mGridTile, p1.convertW(), p2.convertW(), 0, 0, 0);

                        tree.NODE_SetAsCurrent(nodgridtile);
                        tree.SetPlacingTyp(false);

                        for (int i = 0; i < CutcAll.Count; i++)
                        {
                            EqRayW gridArrRat = CutcAll.Item(i);
                            tree.NODE_Symbol3DAddLine(gridArrRat.OrgX, gridArrRat.OrgY, gridArrRat.DirX, gridArrRat.DirY);
                        }
                        tree.NODE_SetMachineNumber(70010);

                        TreeCNC.SetComponentColor(tree, nodgridtile, color, 0);

                        halfTileSide = nodgridtile;
                        return halfTileSide;
                    }
                }
                halfTileSide = -1;

            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                halfTileSide = -1;
            }
            return halfTileSide;
        }

        /// <summary>
        /// Collects the polygons of the surfaces below the current node's parent (80399 to 80450)
        /// and creates the grid tile under the template with the project's tile grid colour, or
        /// black without project data. The template must be current when this is called, since the
        /// parent is read from the current node. Returns false when no grid was drawn, including
        /// inactive grid tiles.
        /// </summary>
        private bool CreateGridTile(NCTreeStructW tree, RoofCreaseW crease, int TemplateID)
            {
                try
                {
                    RoofGridTileW gridtile = crease.GetGridTile();
                    int id = tree.NODE_GetParentID();

                    longCollectionW surid = tree.BOUGH_GetTreeIDs(id, 80399, 80450);


                    PolygonArrayW node = new PolygonArrayW();

                    if (surid != null)
                    {
                        for (int j = 0; j < surid.GetCount(); j++)
                        {
                            if (tree.NODE_SetAsCurrent(surid.GetItem(j)))
                            {
                                node.Add(tree.PLATE_GetPolygon(-1));
                            }
                        }
                    }

                    System.Drawing.Color clr;
                    clr = System.Drawing.Color.Blue;

                    if (!mIsCalledFromNemetschek)
                    {
                        clr = mProjectRef.defaultValues.mRoofPropertiesDlg.mTileGridColor;
                    }
                    else
                    {
                        clr = System.Drawing.Color.Black;
                    }


                    int gridID = CreateGridTileNode(tree, TemplateID, node, gridtile, clr);
                    if (gridID < 0)
                    {
                        return false;   
                    }

                    return true;
                }
                catch (System.Exception ex)
                {
                    Globals.AddError(ex);
                    return false;
                }
            }

        /// <summary>
        /// Erstellung der vollwertigen und halben Gratlatten in den Symbolen.
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="crease"></param>
        /// <param name="CreaseID">Dachknoten</param>
        /// <returns></returns>
        private bool CreateGridRacing(NCTreeStructW tree, RoofCreaseW crease, int CreaseID)
        {
            // Splits the crease's grid racing lines into full (70010) and half (70021) sets, clips
            // both against each roof surface of the crease, and stores each clipped set as a grid
            // spacing symbol under that surface. Returns false when the crease node or the line
            // array is missing; the array is disposed in the finally block.
            BeamElementArrayW arrGridAx = null;
            try
            {
                                // Erzeugung Wagrechter Latten
                                // Wird im alten Object-ARX-Modul in der Methode "createTreeSurfaces" gemacht.
                if (!tree.NODE_SetAsCurrent(CreaseID))
                {
                    return false;
                }

                arrGridAx = crease.GetGridRacingLinies2D();
                if (arrGridAx == null)
                {
                    return false;
                }

                int arrGridAxCnt = arrGridAx.Count;
                EqRayArrayW arrGridRatFull = new EqRayArrayW();
                EqRayArrayW arrGridRatHalf = new EqRayArrayW();

                for (int i = 0; i < arrGridAxCnt; i++)
                {
                    if (arrGridAx.Item(i).MACHINE == 70010)
                    {
                        arrGridRatFull.Add(arrGridAx.Item(i).axis);
                    }
                    else if (arrGridAx.Item(i).MACHINE == 70021)
                    {
                        arrGridRatHalf.Add(arrGridAx.Item(i).axis);
                    }
                }

                longArrayW sur2D = tree.BOUGH_GetTreeIDArray(CreaseID, 80399, 80450);

                {
                    int cnt = sur2D.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        int node = sur2D.ItemVal(i);
                        if (tree.NODE_SetAsCurrent(node))
                        {
                            PolygonW roof = tree.PLATE_GetPolygon(-1);
                            if (roof != null)
                            {
                                EqRayArrayW cut = PolygonW.ClippLines(arrGridRatFull, roof, null, 1.0);
                                MDIParent mdii = null;

                                // The MDI is passed only without the caller flag, so colours fall
                                // back to black in that case.
                                if (!mIsCalledFromNemetschek)
                                {
                                    mdii = mProjectRef.MDI;
                                }

                                if (cut != null)
                                {
                                    InsertGridSpacinginTree(mdii, tree, cut, node);
                                }

                                EqRayArrayW cut2 = PolygonW.ClippLines(arrGridRatHalf, roof, null, 1.0);

                                if (cut2 != null)
                                {
                                    InsertGridSpacinginTree(mdii, tree, cut2, node, true);
                                }
                            }
                        }
                    }
                }

                return true;

            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            finally
            {
                if (arrGridAx != null)
                {
                    arrGridAx.Dispose();
                }
                arrGridAx = null;
            }
        }
#endregion
        /// <summary>
        /// Deletes grid spacing symbols below SurID: half ones (70021) when deletehalf, full ones
        /// (70010) when deletefull. Every matching node is deleted by its ID.
        /// </summary>
        public static bool DeleteGridSpacingTree(MDIParent mdi, NCTreeStructW tree, int SurID, bool deletefull, bool deletehalf)
        {
            try
            {
                longArrayW MachineArr = new longArrayW();
                if (deletehalf)
                {
                    MachineArr.Add(70021);
                }
                if (deletefull)
                {
                    MachineArr.Add(70010);

                }

                longArrayW refidsur = tree.BOUGH_GetTreeIDArray(SurID, MachineArr);

                for (int j = 0; j < refidsur.Count; j++)
                {
                    tree.BOUGH_Delete(refidsur.ItemVal(j));
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Stores the lines as a full grid spacing symbol.
        /// </summary>
        public static bool InsertGridSpacinginTree(MDIParent mdi, NCTreeStructW tree, EqRayArrayW clippLinesGrid, int SurID)
        {
            return InsertGridSpacinginTree(mdi, tree, clippLinesGrid, SurID, false);
        }

        /// <summary>
        /// Places one FREE_SYMBOL node under SurID, draws every clipped line into it from its
        /// origin along its direction, and marks it 70021 for half or 70010 for full with the
        /// matching colour from the MDI's project defaults, or black without an MDI. Returns false
        /// when the symbol component cannot be selected or a node cannot be made current.
        /// </summary>
        public static bool InsertGridSpacinginTree(MDIParent mdi, NCTreeStructW tree, EqRayArrayW clippLinesGrid, int SurID, bool createhalf)
        {
            try
            {
                if (tree.NODE_SelectComponent("FREE_SYMBOL"))
                {
                    VecXYZ p1 = new VecXYZ(0, 0, 0);
                    VecXYZ p2 = new VecXYZ(100, 0, 0);

                    if (!tree.NODE_SetAsCurrent(SurID))
                    {
                        return false;
                    }

                    tree.SetPlacingTyp(true);
                    int nodegridtile = tree.NODE_PlaceComponent(SetString.mGridTile, p1.convertW(), p2.convertW(), 0, 0, 0);

                    if (!tree.NODE_SetAsCurrent(nodegridtile))
                    {
                        return false;
                    }

                    for (int i = 0; i < clippLinesGrid.Count; i++)
                    {
                        EqRayW gridArrRat = clippLinesGrid.Item(i);
                        tree.NODE_Symbol3DAddLine(gridArrRat.OrgX, gridArrRat.OrgY, gridArrRat.DirX, gridArrRat.DirY);
                    }
      
                    System.Drawing.Color clr;
                    clr = System.Drawing.Color.Black;

                    if (createhalf)
                    {
                        tree.NODE_SetMachineNumber(70021);
                        if (mdi != null)
                        {
                            clr = mdi.project.defaultValues.mRoofPropertiesDlg.mHalfTileGridColor;
                        }
                        TreeCNC.SetComponentColor(tree, nodegridtile, clr, 0);
                    }
                    else
                    {
                        tree.NODE_SetMachineNumber(70010);
                        if (mdi != null)
                        {
                            clr = mdi.project.defaultValues.mRoofPropertiesDlg.mTileGridColor;
                        }
                        TreeCNC.SetComponentColor(tree, nodegridtile, clr, 0);
                    }
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        
    }
}

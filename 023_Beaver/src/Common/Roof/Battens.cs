/*
 * Builds roof battens, eaves boards, sub battens and end boards as components in a roof tree, one
 * roof surface at a time. CreateBattens or CreateBattensAtSurface drives the main path.
 * CreateDistances reads the pitch and batten attributes from the tree and works out the ordered Y
 * positions of all battens along the slope. It then splits those positions into rays inside and
 * outside the surface box; the rays are clipped against the surface outline minus its holes, and
 * ComputeClipplinesBatten places one component per ray under a battens node. Eaves points with a
 * larger overhang get their own short rows from CreateEavesPointBattens. Nearly every call moves
 * the tree's current node, and pitch, matrices, offsets and ray arrays live in fields that
 * CreateDistances must fill before the placing methods run, so call order matters.
 */
using System;
using System.Collections;
using BeaverRes;
using BeaverDll.Common;
using System.Drawing;

namespace Beaver.Common.Roof
{
    /// <summary>
    /// Holds the state that one run shares across its methods: the roof tree, the materials, the
    /// attribute values read by CreateDistances and the ray arrays passed between the line-building
    /// and placing steps. CreateDistances recreates the ray arrays on each call, but scalar fields
    /// such as md1BattenDis or mdFirstWidth keep their values from the previous surface whenever a
    /// switch takes its default branch.
    /// </summary>
    public class Battens
    {
        /// <summary>
        /// Material for ordinary battens, built from the material string that MaterialDefaults
        /// gives for machine number 10203; ComponentBatten sets no material when this is null.
        /// </summary>
        MCppLink.SolidObjMaterialW mMaterialBat;
        /// <summary>
        /// Material for the eaves board, built from the string for machine number 10021; only the
        /// first batten gets it, and only when an eaves board exists.
        /// </summary>
        MCppLink.SolidObjMaterialW mMaterialEB;

        /// <summary>
        /// Tree that all nodes are read from and placed into; most calls act on its current node,
        /// which the methods here keep moving.
        /// </summary>
        MCppLink.NCTreeStructW mRoofTree;
        /// <summary>
        /// Null when constructed without a project; several branches then fall back to defaults
        /// instead of project settings.
        /// </summary>
        ProjectData mPrj;

        BeaverDll.Common.MaterialDefaults mMatDef;

        /// <summary>
        /// Count of regularly spaced battens after the first one, read from the roofing tile
        /// attribute; the loop in CreateDistances runs this many times, so -1 or 0 adds none.
        /// </summary>
        long mlTile = -1;
        /// <summary>
        /// Chooses how md1BattenDis is derived in CreateDistances (types 0, 1 and 2); any other
        /// value leaves md1BattenDis as an earlier call set it.
        /// </summary>
        long mlEavesTyp = -1;
        /// <summary>
        /// First batten position: 0 and 2 keep batten height and width, 1 swaps them, and 2 without
        /// an eaves board also places a second first batten beside the first.
        /// </summary>
        long mlFirstBattenPos = -1;
        //Grundlattendicke
        double mdBattensHeight;	
        //Erste Lattenposition vom TraufPunkt
        double mdRoofDisFirst; 
        //Lattenbreite
        double mdBattensWidth;
        //OFFSET
        double mdRoofDistance;
        //mittlere Lattenabständet
        double mdBattensDis;
        //mittlere letzte Lattenabstände
        double mdLastBattensDis;
        //BattensDistanceRidge
        double mdRigdeBattensDis;
        //Dachüberstand
        double mdPawning;
        //Eavesboard
        bool mIsEavesBoard = false;
        /// <summary>
        /// Eaves board height, width, roof distance and top measure, read from the first 80140
        /// child of the batten board; they keep earlier values when no such child exists.
        /// </summary>
        double mdEBoardHeight = 0;
        double mdEBoardWidth = 0;
        double mdEBoardRoofDistance = 0;
        double mdEBoardTopMasure = 0;
        //1 Wahl Grundlatten
        double mdFirstHeight = 0;
        double mdFirstWidth = 0;
        //Der erste Lattenabstand	
        double mdFirstBatDis;
        //1.Position
        double md1BattenDis;
        //Erste Lattenbreite
        double mdFirstBatWidth = 0;
        //Offset
        double mdRoofDis;

        /// <summary>
        /// IDs of the 80136 children under the batten board; CreateDistances reads attributes only
        /// from the first entry.
        /// </summary>
        MCppLink.longCollectionW mBattIDs = null;
        /// <summary>
        /// Roof pitch in radians; after CreateDistances it is never exactly zero.
        /// </summary>
        double mdPitch;
        /// <summary>
        /// Eaves overhang from the crease attribute; dividing it by cos(pitch) turns it into a
        /// length along the slope.
        /// </summary>
        double mdEavesAbout;
       	/// <summary>
       	/// Length along the slope from the surface origin down to the eaves line, mdEavesAbout /
       	/// cos(pitch) + mdRoofDistance * tan(pitch); rays with Y below -mdAbout count as outside
       	/// the surface.
       	/// </summary>
       	double mdAbout;
  		/// <summary>
  		/// Node that placing works under: it starts as the surface ID, and ComputeClipplinesBatten
  		/// overwrites it with the ID of the battens node it placed into.
  		/// </summary>
  		int miRoofID = -1;
        /// <summary>
        /// Bounding box of mSur, filled by GetBox in CreateDistances; mMax.Y is both the end of
        /// batten generation and the upper bound of the inside test.
        /// </summary>
        MCppLink.PolyPointW mMin = new MCppLink.PolyPointW();
        MCppLink.PolyPointW mMax = new MCppLink.PolyPointW();
        /// <summary>
        /// Surface outline in the batten board's local frame: first offset by the overhangs, then
        /// replaced by the surface minus its holes in CreateBattensAtSurface.
        /// </summary>
        MCppLink.PolygonW mSur;

        /// <summary>
        /// Hole polygons of the current surface, filled by GetHoles and used by both the boolean
        /// difference and line clipping.
        /// </summary>
        MCppLink.PolygonArrayW mholes;

        /// <summary>
        /// Batten board matrix and its inverse, set in CreateDistances;
        /// CreateFirstBattensInEavesPoints uses the inverse to bring global eaves edges into local
        /// space, and ComputeClipplinesGridTile maps local points out with mat.
        /// </summary>
        BeaverDll.Common.Matrix43 mat, matInv;
        
        // Linien geclippt
        MCppLink.EqRayArrayW mClippLinesGridTileArray;
        /// <summary>
        /// Collects batten rays from CreateBattensAtSurface and CreateEavesPointBattens; it is
        /// recreated empty by each CreateDistances call and placed as regular battens at the end of
        /// CreateBattensAtSurface.
        /// </summary>
        MCppLink.EqRayArrayW mClippLinesBattenArray;

        //Ermittelte gesamt Distanzen für Latten und Farbe(Batten), Raster(Grid) und Eindeckung(Tile)
        MCppLink.EqRayArrayW mBatline;
        /// <summary>
        /// Grid rays whose Y lies within [-mdAbout, mMax.Y]; the grid counterpart of mBatline.
        /// </summary>
        MCppLink.EqRayArrayW mBatlineGrid;
        /// <summary>
        /// Batten and grid rays whose Y falls outside that range; SetLinesOutOfSurface later gives
        /// the batten ones the X span of a clipped line and adds them back.
        /// </summary>
        MCppLink.EqRayArrayW mLinesOutSurface;
        MCppLink.EqRayArrayW mGridOutSurface;

        /// <summary>
        /// IDs of 80140 children under the batten board; a non-empty list turns the first batten
        /// into an eaves board.
        /// </summary>
        MCppLink.longCollectionW mEBoardIDs = null;
        /// <summary>
        /// True when there is no project; colors, overhang offsets and section IDs then come from
        /// defaults instead of project settings.
        /// </summary>
        bool mIsCalledFromNemetschek = false;
        StringManager mStrMan;

        /// <summary>
        /// With a project, defaults, strings and standard materials come from it. With null, the
        /// flag is set, fresh defaults and a string manager are created, and the materials are made
        /// from the roof tree instead.
        /// </summary>
        internal Battens(ProjectData project, MCppLink.NCTreeStructW roofTree)
        {
            mRoofTree = roofTree;
            mPrj = project;
 
            if (mPrj == null)
            {
                mIsCalledFromNemetschek = true;
                mMatDef = new BeaverDll.Common.MaterialDefaults();
                mStrMan = new StringManager();
                mMaterialBat = mRoofTree.StandardMaterialCreateFrom(mMatDef.GetMatStringByMachine(10203), "Standard");
                mMaterialEB = mRoofTree.StandardMaterialCreateFrom(mMatDef.GetMatStringByMachine(10021), "Standard");
            }
            else
            {
                mMatDef = mPrj.MatDefs;
                mStrMan = mPrj.StrMan;
                mMaterialBat = mPrj.MDI.comData.mStandardMaterials.StandardMaterialCreateFrom(mMatDef.GetMatStringByMachine(10203), "Standard");
                mMaterialEB = mPrj.MDI.comData.mStandardMaterials.StandardMaterialCreateFrom(mMatDef.GetMatStringByMachine(10021), "Standard");
            }


           
        }

        /// <summary>
        /// Builds an instance with no project: mPrj stays null and the flag comes from the caller.
        /// Branches that run when the flag is false read mPrj, which is null here.
        /// </summary>
        public Battens(bool isCalledFromNemetschek, MCppLink.NCTreeStructW roofTree, StringManager strMan)
        {
            mStrMan = strMan;
            mRoofTree = roofTree;
            mIsCalledFromNemetschek = isCalledFromNemetschek;
			mMatDef = new BeaverDll.Common.MaterialDefaults();
            string matName = mMatDef.GetMatStringByMachine(10203);
			mMaterialBat = roofTree.StandardMaterialCreateFrom(matName, "Standard");
            matName = mMatDef.GetMatStringByMachine(10021);
            mMaterialEB = roofTree.StandardMaterialCreateFrom(matName, "Standard");
        }

        /// <summary>
        /// Returns mdBattensHeight as the last CreateDistances call set it, or 0 before any call.
        /// </summary>
        internal double FirstBattenWidth
        {
            get
            {
                return this.mdBattensHeight;
            }
        }

        /// <summary>
        /// Places one batten under BattenID along the ray's X extent. Both ends share Y = OrgY + dy
        /// and Z = dz, so the batten runs parallel to local X at a fixed offset, and w and h go
        /// straight to NODE_PlaceComponent. The first batten with an eaves board gets machine
        /// number 10021, the eaves board material and the CutEavesBoard cut; any other batten gets
        /// 10203 and the batten material. Returns false if BattenID or the new node cannot be made
        /// current, or after logging an exception.
        /// </summary>
        private bool ComponentBatten(MCppLink.EqRayW BatRay, string Name, int BattenID, double w, double h, double dy, double dz, bool IsFirstBatten)
        {
            try
            {
                VecXYZ p1 = new VecXYZ(BatRay.OrgX, BatRay.OrgY + dy, dz);
                VecXYZ p2 = new VecXYZ(BatRay.p2.GetX(), BatRay.OrgY + dy, dz);

                // Same placing type that CreateSubBattens sets before it places components.
                mRoofTree.SetPlacingTyp(true);
                if (mRoofTree.NODE_SetAsCurrent(BattenID))
                {
                    int retID = mRoofTree.NODE_PlaceComponent(Name, new MCppLink.XYZW(p1.X, p1.Y, p1.Z), new MCppLink.XYZW(p2.X, p2.Y, p2.Z), 0, w, h);
                    // The new component must be current, because the machine number and material
                    // calls below act on the current node.
                    if (!mRoofTree.NODE_SetAsCurrent(retID))
                    {
                        return false;
                    }
                    // Only the first batten becomes an eaves board and gets the eaves board
                    // material.
                    if (IsFirstBatten && this.mIsEavesBoard == true)
                    {
                        mRoofTree.NODE_SetMachineNumber(10021);
                    }
                    else
                    {
                        mRoofTree.NODE_SetMachineNumber(10203);
                    }

                    if (IsFirstBatten && mIsEavesBoard)
                    {
                        if (this.mMaterialEB != null)
                        {
                            mRoofTree.NODE_SetMaterial(this.mMaterialEB);
                        }
                    }
                    else if (this.mMaterialBat != null)
                    {
                        mRoofTree.NODE_SetMaterial(this.mMaterialBat);
                    }

                    if (IsFirstBatten && mIsEavesBoard == true)
                    {
                        // Runs after the machine number and material are set, on retID, the
                        // component just placed.
                        CutEavesBoard(retID);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Bevels the eaves board with two planes in its own frame, taken from FormularCut page 1.
        /// One plane passes through local (1,1,0) with its normal along local Z. The other passes
        /// through the local origin with normal (0, -ff, bb), where ff is board height minus top
        /// measure and bb is board width. Example: height 0.10, top measure 0.04 and width 0.20
        /// give ff 0.06 and a normal of about (0, -0.29, 0.96). Returns false only after logging an
        /// exception; the outcome of CutAlongComponent is not checked.
        /// </summary>
        private bool CutEavesBoard(int ID)
        {
            try
            {

                FormularCut eb = new FormularCut(mRoofTree, ID, FormularCut.Page(1));

                VecXYZ orgXZ = eb.matrix.MultPoint(new VecXYZ(1, 1, 0));
                // MultNormalNotNormalize maps a direction without the translation part, so the
                // plane normal stays a pure direction.
                VecXYZ dirXZ = eb.matrix.MultNormalNotNormalize(new VecXYZ(0, 0, 1));
                EqPlane cutxz = new EqPlane(orgXZ, dirXZ);

                //Die Überplattung ...
                double ff = this.mdEBoardHeight - this.mdEBoardTopMasure;
                double bb = mdEBoardWidth;
                BeaverDll.Common.VecXYZ dir2 = BeaverDll.Common.VecXYZ.Normalize(new BeaverDll.Common.VecXYZ(0, -ff, bb));
                dir2 = eb.matrix.MultNormalNotNormalize(dir2);
                EqPlane cut2 = new EqPlane(eb.matrix.MultPoint(new VecXYZ(0, 0, 0)), dir2);


                int retvalOUT = -1;

                TreeCNC trC = new TreeCNC(mRoofTree);

                trC.CutAlongComponent(ID, cutxz, cut2, null, out retvalOUT);

            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
            return true;
        }


  
        /// <returns>true wenn alles gecalct werden konnte, ansonsten false</returns>
        public bool CreateDistances(int iID,out BeaverDll.Common.doubleCollection BattenDistanceCol,out BeaverDll.Common.doubleCollection GridDistanceCol)
        {

            // Works out the Y positions along the slope of every batten and grid line for surface
            // iID, filling both out collections in the same order. It also sorts each position
            // into inside and outside rays and sets the pitch, offsets, matrices, outline and box
            // fields that the placing methods use. The out collections are always valid, even when
            // false is returned.
            BattenDistanceCol = new BeaverDll.Common.doubleCollection();
            GridDistanceCol = new BeaverDll.Common.doubleCollection();
            try
            {
                // The four arrays are recreated so each surface starts empty; the two
                // out-of-surface arrays are created later, only once the attributes have been
                // read.
                mClippLinesGridTileArray = new MCppLink.EqRayArrayW();
                mClippLinesBattenArray = new MCppLink.EqRayArrayW();
                mBatline = new MCppLink.EqRayArrayW();
                mBatlineGrid = new MCppLink.EqRayArrayW();


                // Climbs from iID to the parent of type 80004; the matrix comes from that node and
                // all batten attributes from its subtree.
                int retId = TreeCNC.FindParent(this.mRoofTree, iID, 80004); // 80004	MCppRoof.RoofBattTileW.Hash(80004); = BATTENBOARD
                if (retId < 1)
                {
                    return false;
                }

                if (!mRoofTree.NODE_SetAsCurrent(retId))
                {
                    return false;
                }

                //////////////////Matrizen//////////////////////
                //New-Damit die Ebenen gut abgebildet wird-New
                this.mat = new BeaverDll.Common.Matrix43(mRoofTree.NODE_GetCurrentMatrix());
                // The inverse is stored for CreateFirstBattensInEavesPoints, which maps global
                // eaves edges back into this frame.
                this.matInv = BeaverDll.Common.Matrix43.Invert(this.mat);

                // The pitch attribute is in degrees; it is converted to radians for Math.Tan and
                // Math.Cos.
                mdPitch = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofCreaseW.SPitch()) * Math.PI / 180.0;  //Neigungswinkel

                // Math.Abs(x) <= 0 holds only for zero, so a flat roof becomes 1e-6 radians and
                // the pitch is never exactly zero.
                if (Math.Abs(this.mdPitch) <= 0)
                {
                    this.mdPitch = 0.000001;
                }
                // Still reads from the batten board node, which is current at this point.
                mdEavesAbout = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofCreaseW.SEavesAbout());

                if (mRoofTree.NODE_SetAsCurrent(iID))
                {
                    // -1 reads the polygon of the current node, the surface iID.
                    mSur = mRoofTree.PLATE_GetPolygon(-1);

                    // Only with a project: vertices typed 2 get the negative eaves overhang and
                    // vertices typed 1 the negative verge overhang as Z before GetOffsetPolygon
                    // builds the outline. Other vertices keep their Z, and without a project the
                    // outline stays as read.
                    if (mSur != null && mPrj != null)
                    {
                        for (int i = 0; i != mSur.Count; i++)
                        {

                            if (mSur.Item(i).iTyp == 2)
                            {
                                mSur.Item(i).Z = -mPrj.defaultValues.mRoofAreaComputeDlg.mTile_OverhangEave;
                            }
                            else if (mSur.Item(i).iTyp == 1)
                            {
                                mSur.Item(i).Z = -mPrj.defaultValues.mRoofAreaComputeDlg.mTile_OverhangVerge;
                            }
                        }
                    mSur = mSur.GetOffsetPolygon();
                    }
                }


                // Batten attributes come from the first 80136 child of the batten board; if there
                // is none, the method fails here.
                this.mBattIDs = this.mRoofTree.BOUGH_GetTreeIDs(retId, 80136, 80136); //TYP_COUNTERBATTENS 80136	MCppRoof.RoofBattensW.Hash(80136);

                if (mBattIDs == null)
                {
                    return false;
                }

                // Eaves board children are optional; a null or empty result leaves mIsEavesBoard
                // false.
                this.mEBoardIDs = mRoofTree.BOUGH_GetTreeIDs(retId, 80140, 80140);
                if (this.mRoofTree.NODE_SetAsCurrent(this.mBattIDs.GetItem(0))) //TYP_COUNTERBATTENS 80136	MCppRoof.RoofBattensW.Hash(80136);
                {

                    this.mdBattensDis = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SBattensDistance());



                    // Spacings below 0.01 are rejected, because the final loop steps by this
                    // spacing until it passes mMax.Y; a zero spacing would never get there.
                    if (this.mdBattensDis < 0.01)
                    {
                        return false;
                    }
                    this.mdBattensHeight = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SBattenHeight());
                    this.mdBattensWidth = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SBattenWidth());
                    this.mdRoofDistance = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SRoofDistance());
                    this.mdLastBattensDis = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SLastDistance());
                    mdRigdeBattensDis = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SRidgeDistance());
                    mdFirstBatDis = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SFirstDistance());

                    mdPawning = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SPawning());
                    this.mlTile = TreeCNC.GetAttibuteLong(mRoofTree, MCppRoof.RoofBattensW.SRoofingTile());
                    this.mlEavesTyp = TreeCNC.GetAttibuteLong(mRoofTree, MCppRoof.RoofBattensW.SEavesTyp());
                    // mdRoofDis keeps the plain roof distance for the first-batten formulas, while
                    // mdRoofDistance from here on includes the batten width. Example: roof
                    // distance 0.03 and batten width 0.05 give mdRoofDis 0.03 and mdRoofDistance
                    // 0.08.
                    this.mdRoofDis = this.mdRoofDistance;
                    this.mdRoofDistance = this.mdRoofDistance + this.mdBattensWidth;

                    double dBatt1 = 0;
                    double dGrid1 = 0;

                    mlFirstBattenPos = TreeCNC.GetAttibuteLong(this.mRoofTree, MCppRoof.RoofBattensW.SFirstBattenPosition());

                    // Position 1 stands the first batten on its other side by swapping height and
                    // width; the first batten's size is used by ComputeClipplinesBatten.
                    switch (mlFirstBattenPos)
                    {
                        case 0:
                        case 2:
                            mdFirstHeight = this.mdBattensHeight;
                            mdFirstWidth = this.mdBattensWidth;
                            break;
                        case 1:
                            mdFirstHeight = this.mdBattensWidth;
                            mdFirstWidth = this.mdBattensHeight;
                            break;
                        // Other positions leave mdFirstHeight and mdFirstWidth as an earlier call
                        // set them, initially 0.
                        default:
                            break;
                    }

                    mdFirstBatWidth = mdFirstWidth;

                    // Reset on each call so that an eaves board found for a previous surface does
                    // not carry over.
                    this.mIsEavesBoard = false;
                    //EavesBoard
                    if (this.mEBoardIDs != null && mEBoardIDs.GetCount() > 0)
                    {
                        if (this.mRoofTree.NODE_SetAsCurrent(this.mEBoardIDs.GetItem(0)))
                        {
                            this.mdEBoardHeight = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesBoardW.SHeight());
                            this.mdEBoardWidth = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesBoardW.SWidth());
                            this.mdEBoardRoofDistance = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesBoardW.SRoofDistance());
                            this.mdEBoardTopMasure = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesBoardW.STopMeasure());
                            // With an eaves board, its roof distance replaces mdRoofDis and its
                            // width replaces the first batten width in the eaves formulas below;
                            // mdEBoardRoofDistance then moves to the board's centre by adding half
                            // the width.
                            this.mdRoofDis = this.mdEBoardRoofDistance;

                            this.mdFirstBatWidth = this.mdEBoardWidth;
                            this.mdEBoardRoofDistance = this.mdEBoardRoofDistance + this.mdEBoardWidth / 2;
                            this.mIsEavesBoard = true;
                        }
                    }


                    // Sets md1BattenDis, the offset of the first batten along the slope. Every
                    // case subtracts the pawning projected onto the slope, pawning / cos(pitch),
                    // and types 1 and 2 add a rise through tan(pitch). Example for type 2 at 30°:
                    // mdRoofDis 0.04, width 0.06 and pawning 0.02 give 0.10 * 0.577 - 0.02 / 0.866
                    // = 0.0577 - 0.0231 = 0.0346.
                    switch (mlEavesTyp)
                    {
                        case 0:				// Pos 1. 2. 3. ... - Latte + Pawning
                            this.md1BattenDis = 0 - mdPawning / Math.Cos(mdPitch);
                            break;

                        case 1:				// Pos 1. 2. 3. ... - Latte + Pawning;
                            this.md1BattenDis = this.mdRoofDis * Math.Tan(this.mdPitch) - mdPawning / Math.Cos(mdPitch);
                            break;

                        case 2: //Pos 1,5. 2,5. 3,5. ... - Zweite Random Latte plus Pawning 
                            //Tan = Gegenkathete/Ankathete
                            // ausgehend von Punkt LUH am Dachende.
                            double tempBattWidth = this.mdFirstBatWidth;
                            // Position 2 without an eaves board places two first battens side by
                            // side (see ComputeClipplinesBatten), so the width used doubles.
                            if (mlFirstBattenPos == 2 && mIsEavesBoard == false)
                            {
                                tempBattWidth = tempBattWidth * 2;
                            }
                            this.md1BattenDis = ((this.mdRoofDis + tempBattWidth) * Math.Tan(mdPitch) - mdPawning / Math.Cos(mdPitch));
                            break;

                        // Other eaves types keep the md1BattenDis of an earlier call.
                        default:
                            break;
                    }

                    //----------------------------Ermittelte Distanzen--------------------------
                    mdAbout = mdEavesAbout / Math.Cos(mdPitch) + this.mdRoofDistance * Math.Tan(mdPitch);

                    // An eaves board also makes its height the first batten height.
                    if (this.mEBoardIDs != null && mEBoardIDs.GetCount() > 0)
                    {
                        this.mdFirstHeight = this.mdEBoardHeight;
                    }
                    // Both series start at -mdAbout + md1BattenDis. Example: eaves overhang 0.5 at
                    // 30° with mdRoofDistance 0.08 gives mdAbout = 0.577 + 0.046 = 0.623, and with
                    // md1BattenDis 0.0346 the start is -0.589. This value is stored in both
                    // collections, but no ray is made for it.
                    dBatt1 = -mdAbout + md1BattenDis;  // md1BattenDis 
                    dGrid1 = -mdAbout + md1BattenDis;

                    BattenDistanceCol.Add(dBatt1);
                    GridDistanceCol.Add(dGrid1);

                    // Centre of the first batten seen from the roof: the plain roof distance plus
                    // half the first width.
                    this.mdRoofDisFirst = this.mdRoofDis + mdFirstWidth / 2;

                    //Liste für die Linien die außerhalb des Körpers sind
                    mLinesOutSurface = new MCppLink.EqRayArrayW();
                    mGridOutSurface = new MCppLink.EqRayArrayW();

                    // Without an outline, mMin and mMax keep whatever values they held before this
                    // call.
                    if (mSur != null)
                    {
                        mSur.GetBox(mMin, mMax);
                    }

                    // Each ray starts at the box's left X, and its direction X is the box width,
                    // so before clipping it spans the whole box.
                    double xStart = mMin.X;
                    double xEnd = mMax.X - mMin.X;
                    //Erste Latte hohes Brett NEU!
                    dBatt1 = dBatt1 + this.mdFirstBatDis - mdBattensHeight;

                    // The grid line takes the first distance alone, while the batten line above
                    // also drops by the batten height. Example: start -0.589, first distance 0.33
                    // and batten height 0.03 give batten -0.289 and grid -0.259.
                    dGrid1 = dGrid1 + this.mdFirstBatDis;
                    BattenDistanceCol.Add(dBatt1);
                    GridDistanceCol.Add(dGrid1);

                    // A Y below -mdAbout or above the box top goes to the out lists, and the rest
                    // is clipped later; the same test repeats for every position below.
                    if (dBatt1 < -mdAbout || dBatt1 > mMax.Y)
                    {
                        mLinesOutSurface.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                    }
                    else
                    {
                        mBatline.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                    }

                    if (dGrid1 < -mdAbout || dGrid1 > mMax.Y)
                    {
                        mGridOutSurface.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                    }
                    else
                    {
                        mBatlineGrid.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                    }

                    // mlTile steps at the regular spacing; a count of 0 or -1 skips the loop.
                    for (int i = 0; i < mlTile; i++)
                    {
                        dBatt1 = dBatt1 + mdBattensDis;

                        dGrid1 = dGrid1 + mdBattensDis;
                        BattenDistanceCol.Add(dBatt1);
                        GridDistanceCol.Add(dGrid1);

                        if (dBatt1 < -mdAbout || dBatt1 > mMax.Y)
                        {
                        mLinesOutSurface.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                        }
                        else
                        {
                            mBatline.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                        }
                       
                        if (dGrid1 < -mdAbout || dGrid1 > mMax.Y)
                        {
                           mGridOutSurface.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                        }
                        else
                        {
                            mBatlineGrid.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                        }
                    }

                    // One step at the last distance; after it, the open-ended loop continues at
                    // the regular spacing.
                    dBatt1 = dBatt1 + mdLastBattensDis;

                    dGrid1 = dGrid1 + mdLastBattensDis;
                    BattenDistanceCol.Add(dBatt1);
                    GridDistanceCol.Add(dGrid1);   
                    
                    if (dBatt1 < -mdAbout || dBatt1 > mMax.Y)
                    {
                        mLinesOutSurface.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                    }
                    else
                    {
                        mBatline.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                    }
                   
                    if (dGrid1 < -mdAbout || dGrid1 > mMax.Y)
                    {
                        mGridOutSurface.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                    }
                    else
                    {
                        mBatlineGrid.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                    }
                    
                    // The first pass adds no ray, since the ray for the last distance was added
                    // just above. Each later pass adds the ray for the current Y and then steps.
                    // The loop ends once the batten Y reaches mMax.Y, so the final stepped value
                    // is in both collections but has no ray; the grid Y is stepped alongside but
                    // does not control the loop.
                    bool mIsFirst = true;

                    for (int i = 0; dBatt1 < mMax.Y; i++)
                    {
                        if (!mIsFirst)
                        {
                            if (dBatt1 < -mdAbout || dBatt1 > mMax.Y)
                            {
                            mLinesOutSurface.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                            }
                            else
                            {
                                mBatline.Add(new MCppLink.EqRayW(xStart, dBatt1, 0, xEnd, 0, 0));
                            }

                            if (dGrid1 < -mdAbout || dGrid1 > mMax.Y)
                            {
                                mGridOutSurface.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                            }
                            else
                            {
                                mBatlineGrid.Add(new MCppLink.EqRayW(xStart, dGrid1, 0, xEnd, 0, 0));
                            }
                        }

                        dBatt1 = dBatt1 + mdBattensDis;

                        dGrid1 = dGrid1 + mdBattensDis;

                        BattenDistanceCol.Add(dBatt1);
                        GridDistanceCol.Add(dGrid1); 
                        
                        mIsFirst = false;
                    }
                }
                // Also returns true when the first 80136 child cannot be made current; the
                // collections then stay empty.
                return true;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        /// <summary>
        /// Reads the polygon of every child of type 80455 under surID into a fresh mholes; if an
        /// exception occurs, the holes read before it stay in the array.
        /// </summary>
        private void GetHoles(int surID)
        {
            try
            {

                this.mholes = new MCppLink.PolygonArrayW();

                MCppLink.longArrayW ar = mRoofTree.BOUGH_GetTreeIDArray(surID, 80455, 0);

                for (int i = 0; i < ar.Count; i++)
                {
                    mholes.Add(mRoofTree.PLATE_GetPolygon(ar.ItemVal(i)));

                }
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);

            }
        }

        /// <summary>
        /// Regenerates battens for one surface. It deletes the old child nodes, recomputes
        /// distances and holes, subtracts the holes from the outline, clips the inside rays and
        /// re-adds the outside ones. It then places the first battens, the eaves point rows and the
        /// regular battens, and finally builds the end boards. Returns false if the surface cannot
        /// be made current, if CreateDistances fails, or after logging an exception.
        /// </summary>
        public bool CreateBattensAtSurface(int SurfaceID, bool createLines)
        {


            try
            {
                this.miRoofID = SurfaceID;

                // With a project, the view objects drawn for the surface are removed first.
                if (this.mPrj != null)
                {
                    this.mPrj.MDI.view.DeleteBoughObjects(SurfaceID);
                }

                // Children typed 80124, 80268 and 10029 are deleted; 80124 is the type
                // ComputeClipplinesBatten gives its battens node, so regenerating does not stack
                // new battens on old ones.
                MCppLink.longArrayW arr_sur = new MCppLink.longArrayW();

                arr_sur.Add(80124);
                arr_sur.Add(80268);
                arr_sur.Add(10029);

                MCppLink.longArrayW allID = mRoofTree.BOUGH_GetTreeIDArray(SurfaceID, arr_sur);

                for (int i = 0; i != allID.Count; i++)
                {
                    mRoofTree.BOUGH_Delete(allID.mArray[i]);
                }


                if (mRoofTree.NODE_SetAsCurrent(miRoofID) == false)
                {
                    return false;
                }

                BeaverDll.Common.doubleCollection BattenLines = new BeaverDll.Common.doubleCollection();
                BeaverDll.Common.doubleCollection GridLines = new BeaverDll.Common.doubleCollection();
                ////////////////////////////////////////////
                //////Neuberechnung der Distanzen////////
                /////////////////////////////////////////

                if (CreateDistances(miRoofID, out BattenLines, out GridLines) == false)
                {
                    return false;
                }
                // Holes are read after CreateDistances has set mSur, because the difference below
                // needs both.
                GetHoles(miRoofID);

                // Surface minus holes with tolerance 0.01; only the first polygon of the result is
                // kept.
                MCppLink.PolygonArrayW dboarr = MCppLink.PolygonW.BoolDifference(this.mSur, this.mholes, true, 0.01);
                if (dboarr != null)
                {
                    MCppLink.PolygonW newdb = dboarr.Item(0);

                    // Each vertex of the result takes the Typ of an original vertex lying within
                    // 0.01 of it. This carries the edge markers that
                    // CreateFirstBattensInEavesPoints reads (Typ 2) over to the new outline;
                    // vertices made by the cut keep the Typ the boolean gave them.
                    for (int i = 0; i < newdb.Count; i++)
                    {
                        BeaverDll.Common.VecXYZ pt1 = new BeaverDll.Common.VecXYZ(newdb.Item(i));
                        for (int j = 0; j < mSur.Count; j++)
                        {
                            BeaverDll.Common.VecXYZ pt2 = new BeaverDll.Common.VecXYZ(mSur.Item(j));
                            if (pt1.GetDistanceTo(pt2) < 0.01)
                            {
                                newdb.Item(i).Typ = mSur.Item(j).Typ;
                                break;
                            }
                        }
                    }
                    mSur = newdb;
                }
                // Clips the inside batten rays to the new outline and its holes; a null result
                // becomes an empty array so the calls below can add to it.
                MCppLink.EqRayArrayW clippLines = MCppLink.PolygonW.ClippLines(mBatline, mSur, mholes, 1);
                MCppLink.EqRayArrayW clippLinesGrid = null;

                if (clippLines == null)
                {
                    clippLines = new MCppLink.EqRayArrayW();
                }

                // Out-of-range batten rays get the X span of the first or last clipped ray and
                // join the clipped list; clippLinesGrid is passed as null and comes back
                // unchanged.
                SetLinesOutOfSurface(mLinesOutSurface, mGridOutSurface, ref clippLines, ref clippLinesGrid);


                ClippLinesBattenAddinArray(clippLines);

                // Order matters: this pass finds or creates the 80124 battens node under miRoofID,
                // places the first battens there, and on success leaves miRoofID set to that node.
                CreateFirstBattensInEavesPoints();

                // Runs before the regular placement below, because it appends its rows to
                // mClippLinesBattenArray.
                CreateEavesPointBattens(SurfaceID);

                // After a successful first-batten pass, miRoofID names the battens node, so this
                // pass looks for its 80124 node starting from there.
                ComputeClipplinesBatten(mClippLinesBattenArray, false);
                // End boards receive the outline after the hole difference.
                CreateRoofEndBoards(this.mSur, SurfaceID);

                return true;
            }
            catch (Exception l)

            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        public bool CreateBattens(bool computeSolids)
        {
            return CreateBattens(computeSolids, false);
        }
        /// <summary>
        /// Runs CreateBattensAtSurface for each node of type 80461 under the current build section,
        /// using ID 0 without a project. A failing surface does not stop the others, and the result
        /// only says whether any such node was found.
        /// </summary>
        public bool CreateBattens(bool computeSolids, bool createUndo)
        {
            try
            {
                int tmp = 0;
                if (mPrj != null)
                {
                    tmp = mPrj.CurrentBuildSectionID;
                }
                MCppLink.longCollectionW iDs = mRoofTree.BOUGH_GetTreeIDs(tmp, 80461, 80461);

                if (iDs == null || iDs.GetCount()<1)
                {
                    return false;
                }
                for (int j = 0; j < iDs.GetCount();j++)
                {
                    int newRoofID = iDs.GetItem(j);
                    CreateBattensAtSurface(newRoofID, true);
                }

                return true;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        /// <summary>
        /// Adds sub battens beneath the battens of each 80461 surface. Sizes are read per surface
        /// from the first 80136 node under its parent. CmdHowInsertRafterDouble places the main
        /// runs, and PlaceSubBattenToSurfaceEdges adds runs along the outline and hole edges.
        /// </summary>
        public bool CreateSubBattens(bool createUndo, bool computeAllwaysXModel)
        {
            try
            {
                int itemp = 0;
                // Section ID 0 is used when the flag is set; otherwise the project's current build
                // section.
                if (mIsCalledFromNemetschek!=true)
                {
                    itemp = mPrj.CurrentBuildSectionID;
                }
                this.mRoofTree.SetPlacingTyp(true);
                MCppLink.longArrayW iDs = mRoofTree.BOUGH_GetTreeIDArray(itemp, 80461, 80461);
                if (iDs == null || iDs.Count < 1)
                {
                    return false;
                }

                // The command receives the project's MDI, or null when there is no project.
                Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterDouble ins;
                if (this.mPrj == null)
                {
                    ins = new Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterDouble(this.mRoofTree, (MDIParent)null);
                }
                else
                {
                    ins = new Beaver.Commands.Roofs.Rafter.CmdHowInsertRafterDouble(this.mRoofTree, this.mPrj.MDI);
                }

                // One definition object is shared by all surfaces; only distance, height and width
                // are changed per surface below.
                Beaver.Forms.Roof.InsertRafterDoublerDef def = new Beaver.Forms.Roof.InsertRafterDoublerDef();
                def.mAsFirring = false;
                def.mAdditionBottom = 0;
                def.mAdditionTop = 0;
                def.mCheckRefline = false;
                def.mName = mStrMan.FindStringByKey("CounterBat");
                def.mMatName = mMatDef.GetMatStringByMachine(10203);

                for (int i = 0; i < iDs.Count; i++)
                {
                    int newRoofID = iDs.ItemVal(i);
                    mRoofTree.NODE_SetAsCurrent(newRoofID);
                    // Sub batten sizes live on the first 80136 node under the surface's parent;
                    // surfaces without one are skipped.
                    int parentId = mRoofTree.NODE_GetParentID(newRoofID, 1);
                    MCppLink.longArrayW arrRC = mRoofTree.BOUGH_GetTreeIDArray(parentId, 80136, 80136);
                    if (arrRC == null || arrRC.Count == 0)
                    {
                        continue;
                    }
                    mRoofTree.NODE_SetAsCurrent(arrRC.ItemVal(0));

                    // Width, centre and height are read by their attribute keys, with the batten
                    // thickness taken from the batten width attribute.
                    double Width = TreeCNC.GetAttibuteDouble(mRoofTree, "SubBat");
                    double Center = TreeCNC.GetAttibuteDouble(mRoofTree, "OfSub");
                    double Height = TreeCNC.GetAttibuteDouble(mRoofTree, "ThSub");
                    double batHeight = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofBattensW.SBattenWidth());

                    // Places the sub batten below the battens, at a depth of batten thickness plus
                    // sub batten height. Example: 0.05 and 0.03 give mDistance -0.08, and the edge
                    // runs are then centred at -0.08 + 0.015 = -0.065.
                    def.mDistance = -(batHeight + Height);
                    def.mHeight = Height;
                    def.mWidth = Width;

                    // A height or width below 0.01 means no sub battens; with computeAllwaysXModel
                    // the view objects are still rebuilt, which reads mPrj.
                    if (Height < 0.01 || Width < 0.01)
                    {
                        if (computeAllwaysXModel)
                        {
                            this.mPrj.MDI.view.CreateBoughObjects87(newRoofID);
                        }
                    }
                    else
                    {
                        ins.PlaceComponents(newRoofID, def);
                        PlaceSubBattenToSurfaceEdges(newRoofID, def, false);
                        this.mPrj.MDI.view.CreateBoughObjects87(newRoofID);
                    }
                }
                return true;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        /// <summary>
        /// Places one sub batten along each outline edge whose type is 1, 6, 7, 8 or 9, and also
        /// type 12 on holes. Each run is offset inward by a fraction of its width that depends on
        /// the type. For types other than 1 and 12, existing 10208 beams that touch the new run are
        /// sawn at its side plane. When called for an outline, it then calls itself once for each
        /// hole with isHole true.
        /// </summary>
        private void PlaceSubBattenToSurfaceEdges(int surfaceID, Beaver.Forms.Roof.InsertRafterDoublerDef def, bool isHole)
        {
            try
            {
                if (def == null)
                {
                    return;
                }
                mRoofTree.NODE_SetAsCurrent(surfaceID);

                MCppLink.PolygonW pg1 = mRoofTree.PLATE_GetPolygon(-1);

                // Same overhang offset as in CreateDistances, applied only when a project exists.
                if (this.mIsCalledFromNemetschek != true)
                {
                    for (int i = 0; i != pg1.Count; i++)
                    {
                        if (pg1.Item(i).iTyp == 2)
                        {
                            pg1.Item(i).Z = -mPrj.defaultValues.mRoofAreaComputeDlg.mTile_OverhangEave;
                        }
                        else if (pg1.Item(i).iTyp == 1)
                        {
                            pg1.Item(i).Z = -mPrj.defaultValues.mRoofAreaComputeDlg.mTile_OverhangVerge;
                        }
                    }
                    pg1 = pg1.GetOffsetPolygon();
                }

                // A hole has no tile node of its own, so tiles are looked up under its parent
                // surface.
                int searchID = surfaceID;

                if (isHole)
                {
                    searchID = mRoofTree.NODE_GetParentID(surfaceID, 1);
                }
                // Only the first 80268 node is used, both as the placing parent and as the source
                // of the beams; without one, nothing is placed.
                MCppLink.longArrayW tileIDsList = mRoofTree.BOUGH_GetTreeIDArray(searchID, 80268, 80268);
                if (tileIDsList == null || tileIDsList.Count == 0)
                {
                    return;
                }
                // Existing 10208 nodes under that tile node, the same machine number this method
                // gives its own runs; they are the candidates for the saw cuts below.
                MCppLink.longArrayW beamIDsList = mRoofTree.BOUGH_GetTreeIDArray(tileIDsList.ItemVal(0), 10208, 10208);
                MCppLink.longArrayW rcIDsList = mRoofTree.BOUGH_GetTreeIDArray(surfaceID, 80123, 80123);
                int rcDureID = -1;
                if (rcIDsList != null)
                {
                    // With more than one 80123 node, the one whose level-1 parent is this surface
                    // is chosen; if none matches, rcDureID stays -1.
                    if (rcIDsList.Count == 1)
                    {
                        rcDureID = rcIDsList.ItemVal(0);
                    }
                    else
                    {
                        for (int j = 0; j < rcIDsList.Count; j++)
                        {
                            if (mRoofTree.NODE_GetParentID(rcIDsList.ItemVal(j), 1) == surfaceID)
                            {
                                rcDureID = rcIDsList.ItemVal(j);
                                break;
                            }
                        }
                    }
                }

                MCppLink.SolidObjMaterialW SolidMatSubBat = mRoofTree.StandardMaterialCreateFrom(def.mMatName, "Standard");
                mRoofTree.NODE_SelectComponent("BEAM");
                int beamCounter = 0;
                for (int i = 0; i < pg1.Count; i++)
                {
                    MCppLink.PolyPointW pt1 = pg1.Item(i);
                    int typ = pt1.iTyp;
                    // With an 80123 node, the edge type is the machine number of its
                    // beamCounter-th client minus 80300, and beamCounter steps once per vertex, so
                    // client i pairs with vertex i. Without that node, the vertex's own iTyp is
                    // used. Example: a client numbered 80308 gives type 8.
                    if (rcDureID != -1)
                    {
                        mRoofTree.NODE_SetAsCurrent(rcDureID);
                        typ = mRoofTree.NODE_GetMachineNumber(mRoofTree.NODE_ClientGetID(beamCounter)) - 80300;
                        if (typ == 12 && isHole == false) { typ = mRoofTree.NODE_GetMachineNumber(mRoofTree.NODE_ClientGetID(beamCounter)) - 80300; }
                        beamCounter++;
                    }

                    if (typ == 6 || typ == 7 || typ == 8 || typ == 9//雨樋関連あるため下でさらに条件分岐
                        || typ == 1 || typ == 12)
                    {
                        if (typ == 12 && isHole == false)
                        {
                            //リング、ピークは変な所配置されるため、処理行かないように条件和えまた
                        }
                        else
                        {
                            mRoofTree.NODE_SetAsCurrent(tileIDsList.ItemVal(0));  //タイルIDをもらう
                            // Wraps to vertex 0 so the last vertex closes the outline.
                            int pt1Index = i + 1;
                            if (pt1Index == pg1.Count) { pt1Index = 0; }
                            MCppLink.PolyPointW pt2 = pg1.Item(pt1Index);
                            VecXYZ p1 = new VecXYZ(pt1);
                            VecXYZ p2 = new VecXYZ(pt2);
                            VecXYZ dPts = p2 - p1;

                            dPts.Normalize();
                            // Turning the unit edge direction by +90° in XY gives the offset
                            // direction. Example: edge (0,0)→(4,0) gives (0,1), and type 1 with
                            // width 0.06 shifts the run 0.0306 along Y.
                            dPts = new VecXYZ(-dPts.Y, dPts.X, 0);
                            //雨樋は二重になっているので、ラフターの幅が大幅に変わってしまう
                            if (typ == 8 || typ == 9)
                            {
                                dPts = dPts * def.mWidth;
                            }
                            else if (typ == 1 || typ == 12)
                            {
                                dPts = dPts * def.mWidth * 0.51;
                            }
                            else
                            {
                                dPts = dPts * def.mWidth * 1.5;
                            }

                            // For holes the shift is reversed.
                            if (isHole == true)
                            {
                                dPts = dPts * -1;
                            }

                            // Z is mDistance plus half the height, so the component's axis sits at
                            // the centre of its section.
                            int id = mRoofTree.NODE_PlaceComponent(def.mName, new MCppLink.XYZW(pt1.X + dPts.X, pt1.Y + dPts.Y, def.mDistance + def.mHeight * 0.5), new MCppLink.XYZW(pt2.X + dPts.X, pt2.Y + dPts.Y, def.mDistance + def.mHeight * 0.5), 0, def.mWidth, def.mHeight);

                            if (mRoofTree.NODE_SetAsCurrent(id))
                            {
                                mRoofTree.NODE_SetMachineNumber(10208);
                                mRoofTree.NODE_SetMaterial(SolidMatSubBat);
                                // Plane XZ of the new run, shifted by half its width (to the
                                // negative side for holes), is the saw plane for any beam it
                                // touches.
                                BeaverDll.Common.FormularCut form = new BeaverDll.Common.FormularCut(mRoofTree, id, BeaverDll.Common.ePageTypes.PageXY);
                                MCppLink.EqPlaneW pl;
                                if (isHole)
                                {
                                    pl = BeaverDll.Common.EqPlane.Convert(form.GetPlaneXZ(-def.mWidth * 0.5));
                                }
                                else
                                {
                                    pl = BeaverDll.Common.EqPlane.Convert(form.GetPlaneXZ(def.mWidth * 0.5));
                                }
                                mRoofTree.SOLID_Compute(id);

                                if (typ == 1 || typ == 12)
                                {
                                    //ラフターの先が欠けるため、ケラバはやめた 
                                }
                                else
                                {
                                    // Each 10208 node within 0.1 of the new run is sawn at pl. The
                                    // reference ray sits at the start of that beam's axis for
                                    // types 8 and 9, and at its end otherwise.
                                    for (int j = 0; j < beamIDsList.Count; j++)
                                    {
                                        if (mRoofTree.NODE_IsCollision(id, beamIDsList.ItemVal(j), 0.1))
                                        {
                                            BeaverDll.Common.EqRay ray2 = new BeaverDll.Common.FormularCut(mRoofTree, beamIDsList.ItemVal(j), BeaverDll.Common.ePageTypes.PageXY).GetAxis();
                                            MCppLink.EqRayW ray;
                                            if (typ == 8 || typ == 9)
                                            {
                                                ray = new MCppLink.EqRayW(ray2.Org.X, ray2.Org.Y, ray2.Org.Z, 0, 0, 0);
                                            }
                                            else
                                            {
                                                VecXYZ end = ray2.NewP2;
                                                ray = new MCppLink.EqRayW(end.X, end.Y, end.Z, 0, 0, 0);
                                            }
                                            mRoofTree.CNC_PlaceSaw(beamIDsList.ItemVal(j), ray, pl, new MCppLink.EqPlaneW(), 0, false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The recursion goes one level deep only: hole calls pass isHole true and so do
                // not descend further.
                if (isHole == false)
                {
                    MCppLink.longArrayW arrH = mRoofTree.BOUGH_GetTreeIDArray(surfaceID, 80455, 80455);
                    if (arrH != null && arrH.Count != 0)
                    {
                        for (int i = 0; i < arrH.Count; i++)
                        {
                            PlaceSubBattenToSurfaceEdges(arrH.ItemVal(i), def, true);
                        }
                    }
                }
          
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);

            }
        }

        /// <summary>
        /// Appends every ray of the argument to mClippLinesGridTileArray and ignores null. The
        /// target array is created by CreateDistances, so that must run first; otherwise the
        /// resulting exception is logged and false is returned.
        /// </summary>
        private bool ClippLinesGridTileAddinArray(MCppLink.EqRayArrayW AddClippLinesGrid)
        {
            try
            {
                if (AddClippLinesGrid != null)
                {
                    for (int i = 0; i < AddClippLinesGrid.Count; i++)
                    {
                        mClippLinesGridTileArray.Add(AddClippLinesGrid.Item(i));
                    }
                }
                return true;

            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;


            }
        }

        /// <summary>
        /// Same as the grid variant, but appends to mClippLinesBattenArray, the array that
        /// CreateBattensAtSurface places as regular battens.
        /// </summary>
        private bool ClippLinesBattenAddinArray(MCppLink.EqRayArrayW AddClippLinesBatten)
        {
            try
            {
                if (AddClippLinesBatten != null)
                {
                    for (int i = 0; i < AddClippLinesBatten.Count; i++)
                    {
                        mClippLinesBattenArray.Add(AddClippLinesBatten.Item(i));
                    }
                }
                return true;

            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;


            }
        }

        /// <summary>
        /// Builds extra batten rows for groups of eaves points whose overhang exceeds the crease
        /// overhang. For each group it finds the X span and the point with the largest overhang,
        /// steps CountTile rows from that overhang and clips them to the outline and holes. It then
        /// trims them to the group's X span and appends them to the shared batten and grid arrays.
        /// Returns false if the surface cannot be made current, if there are no eaves points or no
        /// grouping, or after logging an exception.
        /// </summary>
        private bool CreateEavesPointBattens(int surfaceID)
        {
            try
            {
                if (this.mRoofTree.NODE_SetAsCurrent(surfaceID) == false)
                {
                    return false;
                }
                // Eaves points (type 80511) hang under the surface's parent, and that same node
                // holds the overhang read below.
                int CreaseID = this.mRoofTree.NODE_GetParentID();
                MCppLink.longArrayW idCol = this.mRoofTree.BOUGH_GetTreeIDArray(CreaseID, 80511, 80511);
                if (idCol == null || idCol.Count < 1)
                {
                    return false;
                }
                double dReaseOverhang = TreeCNC.GetAttibuteDouble(mRoofTree,CreaseID, MCppRoof.RoofCreaseW.SEavesAbout());
                ArrayList idRowArc = CreateEavesOffsetFromPoints(new BeaverDll.Common.intCollection(idCol), dReaseOverhang);

                MCppRoof.RoofEavesPointW[] battenData;
                if (idRowArc == null)
                {
                    return false;
                }
                foreach (BeaverDll.Common.intCollection idRow in idRowArc)
                {
                    if (idRow != null)
                    {
                        battenData = new MCppRoof.RoofEavesPointW[idRow.Count];

                        int Index = -1;
                        foreach (BeaverDll.Common.intObj intRet in idRow)
                        {
                            // Pre-increment fills slots 0, 1, 2, … in the order the group holds
                            // the IDs.
                            GetEavesPointData(ref battenData[++Index], intRet.mVal);
                        }

                        double dTeufe = 0;
                        double dMaxOverHang = 0;
                        MCppRoof.RoofEavesPointW BatPoint = null;
                        bool CreateBattens = false;
                        int iBatPoint = -1;
                        // Start values far outside any coordinate, so the first point sets both
                        // ends of the span.
                        double x0 = 10000000000000000.0;
                        double x1 = -10000000000000000.0;
                        for (int i = 0; i < idRow.Count; i++)
                        {
                            if (x0 > battenData[i].X)
                            {
                                x0 = battenData[i].X;
                            }
                            if (x1 < battenData[i].X)
                            {
                                x1 = battenData[i].X;
                            }

                            // The comparison uses <=, so among equal largest overhangs the later
                            // point wins. Since dMaxOverHang starts at 0, a group whose overhangs
                            // are all negative chooses no point and is skipped.
                            if (dMaxOverHang <= battenData[i].OverHang)
                            {
                                dMaxOverHang = battenData[i].OverHang;
                                // Depth of the row's eaves: the overhang plus the vertical part of
                                // mdRoofDistance.
                                dTeufe = battenData[i].OverHang + mdRoofDistance * Math.Sin(mdPitch);
                                CreateBattens = battenData[i].CreateBattens;
                                BatPoint = battenData[i];
                                iBatPoint = i;
                            }
                        }

                        if (CreateBattens == true && iBatPoint >= 0 && BatPoint.CountTile >= 1)
                        {
                            MCppLink.EqRayArrayW clippLines = new MCppLink.EqRayArrayW(); //穴あきLines
                            MCppLink.EqRayArrayW clippLinesGrid = new MCppLink.EqRayArrayW(); //アンカーLines　不要とのこと
                            MCppLink.EqRayArrayW clippLinesOut = new MCppLink.EqRayArrayW();//くり抜きLines
                            MCppLink.EqRayArrayW clippLinesGridOut = new MCppLink.EqRayArrayW();//くり抜きLinesグリット

                            double xlenght = x1 - x0;
                            // The depth projected onto the slope. Example: dTeufe 0.55 at 30°
                            // gives -0.55 / 0.866 = -0.635.
                            double yOffset_1d2 = -dTeufe / Math.Cos(mdPitch);

                            double BatDistFirst = yOffset_1d2 + this.md1BattenDis;
                            double gridDistFirst = yOffset_1d2 + this.md1BattenDis;

                            // Same first-batten rule as CreateDistances, with the point's first
                            // distance in place of the batten board's.
                            BatDistFirst = BatDistFirst + BatPoint.FirstBatDis - mdBattensHeight;
                            gridDistFirst = gridDistFirst + BatPoint.FirstBatDis;

                            // Rows below the row's own eaves line go to the out lists.
                            if (BatDistFirst < yOffset_1d2)
                            {
                                clippLinesOut.Add(new MCppLink.EqRayW(x0, BatDistFirst, 0, xlenght, 0, 0));
                            }
                            else
                            {
                                clippLines.Add(new MCppLink.EqRayW(x0, BatDistFirst, 0, xlenght, 0, 0));
                            }

                            if (gridDistFirst < yOffset_1d2)
                            {
                                clippLinesGridOut.Add(new MCppLink.EqRayW(x0, gridDistFirst, 0, xlenght, 0, 0));
                            }
                            else
                            {
                                clippLinesGrid.Add(new MCppLink.EqRayW(x0, gridDistFirst, 0, xlenght, 0, 0));
                            }

                            // CountTile - 1 further rows at the point's spacing, so together with
                            // the first row the group gets CountTile rows.
                            for (long i = 0; i < BatPoint.CountTile - 1; i++)
                            {
                                BatDistFirst = BatDistFirst + BatPoint.BatDis;
                                gridDistFirst = gridDistFirst + BatPoint.BatDis;

                                if (BatDistFirst < yOffset_1d2)
                                {
                                    clippLinesOut.Add(new MCppLink.EqRayW(x0, BatDistFirst, 0, xlenght, 0, 0));
                                }
                                else
                                {
                                    clippLines.Add(new MCppLink.EqRayW(x0, BatDistFirst, 0, xlenght, 0, 0));
                                }

                                if (gridDistFirst < yOffset_1d2)
                                {
                                    clippLinesGridOut.Add(new MCppLink.EqRayW(x0, gridDistFirst, 0, xlenght, 0, 0));
                                }
                                else
                                {
                                    clippLinesGrid.Add(new MCppLink.EqRayW(x0, gridDistFirst, 0, xlenght, 0, 0));
                                }
                            }
                            // The null checks below handle a null clip result.
                            clippLines = MCppLink.PolygonW.ClippLines(clippLines, this.mSur, this.mholes, 1);
                            clippLinesGrid = MCppLink.PolygonW.ClippLines(clippLinesGrid, this.mSur, this.mholes, 1);
                            // Only out rows below -mdAbout or above mMax.Y are re-added, taking
                            // the X span of the first or last clipped row; a null clippLines
                            // leaves everything as it is.
                            SetLinesOutOfSurface(clippLinesOut, clippLinesGridOut, ref clippLines, ref clippLinesGrid);

                            VecXYZ p0 = new VecXYZ(x0, 0, 0);
                            VecXYZ p1 = new VecXYZ(x1, 0, 0);

                            // Keeps p0 at the smaller X; with x0 and x1 taken as minimum and
                            // maximum, this already holds.
                            if (p0.X > p1.X)
                            {
                                double h = p1.X;
                                p1.X = p0.X;
                                p0.X = h;
                            }

                            MCppLink.EqRayArrayW clippLstFinal = new MCppLink.EqRayArrayW();

                            if (clippLines != null)
                            {
                                for (int i = 0; i < clippLines.Count; i++)
                                {
                                    BeaverDll.Common.EqRay ray = BeaverDll.Common.EqRay.Clone(clippLines.Item(i));
                                    // Rays entirely left or right of the group's span are dropped.
                                    // A start left of p0 is moved to p0, and an end past p1 sets
                                    // Dir.X to the span from the start to p1.
                                    if (ray.Org.X < p0.X && ray.NewP2.X < p0.X)
                                    {
                                        continue;
                                    }

                                    if (ray.Org.X > p1.X && ray.NewP2.X > p1.X)
                                    {
                                        continue;
                                    }

                                    if (ray.Org.X < p0.X)
                                    {
                                        ray.Org.X = p0.X;
                                    }

                                    if (ray.NewP2.X > p1.X)
                                    {
                                        ray.Dir.X = p1.X - ray.Org.X;
                                    }

                                    MCppLink.EqRayW r = BeaverDll.Common.EqRay.Convert(ray);
                                    clippLstFinal.Add(r);
                                }
                            }

                            clippLines = null;

                            MCppLink.EqRayArrayW clippLstFinalGrid = new MCppLink.EqRayArrayW();
                            if (clippLinesGrid != null)
                            {
                                for (int i = 0; i < clippLinesGrid.Count; i++)
                                {
                                    BeaverDll.Common.EqRay ray = BeaverDll.Common.EqRay.Clone(clippLinesGrid.Item(i));
                                    if (ray.Org.X < p0.X && ray.NewP2.X < p0.X)
                                    {
                                        continue;
                                    }

                                    if (ray.Org.X > p1.X && ray.NewP2.X > p1.X)
                                    {
                                        continue;
                                    }

                                    if (ray.Org.X < p0.X)
                                    {
                                        ray.Org.X = p0.X;
                                    }

                                    if (ray.NewP2.X > p1.X)
                                    {
                                        ray.Dir.X = p1.X - ray.Org.X;
                                    }

                                    MCppLink.EqRayW r = BeaverDll.Common.EqRay.Convert(ray);
                                    clippLstFinalGrid.Add(r);
                                }
                            }
                            clippLinesGrid = null;
                            ClippLinesGridTileAddinArray(clippLstFinalGrid);
                            ClippLinesBattenAddinArray(clippLstFinal);
                            // The eaves point objects are disposed once their values have been
                            // used.
                            for (int i = 0; battenData != null && i < battenData.Length; i++)
                            {
                                battenData[i].Dispose();
                                battenData[i] = null;
                            }
                            battenData = null;
                        }
                    }
                }
                return true;

            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        /// <summary>
        /// Sortiert die Eavespoints in eine Collection von Collection ein, die jeweils die Eavespoints zusammen stellen die
        /// in einer Linie liegen. 
        /// </summary>
        /// <param name="EPoints">Collection mit den einzelnen Points</param>
        /// <param name="dCreaseOverhang">die Mindestteufe der Punkte zum betreffenden Creasa Global wird die Überkragung er Dachplatte aus dem Crease genommen.
        /// Wir benötigen also immer die Punkte die genau den selben Oberhang haben</param>
        /// <returns>Collection mit den einzelnen Collectionen die jeweils die Kombinationen beinhalten</returns>
        private ArrayList CreateEavesOffsetFromPoints(BeaverDll.Common.intCollection EPoints, double dCreaseOverhang)
        {
            // Walks the eaves points in order and groups each run whose overhang exceeds the
            // crease overhang. A group starts with the point just before the run and ends with the
            // first point after it whose overhang is equal or smaller. Example with crease 0.3: A
            // 0.3, B 0.5, C 0.5, D 0.3 gives the group [A, B, C, D]. A run still open when the
            // points end is not returned, and a point that cannot be made current closes any open
            // group.
            try
            {
                ArrayList retCol = new ArrayList();

                BeaverDll.Common.intCollection Items = null;
                // -999 marks that no point has been seen yet, and -1 marks that the previous point
                // was inside a run; any other value is the ID of the previous point.
                int LastRetID = -999;
                foreach (BeaverDll.Common.intObj t in EPoints as System.Collections.CollectionBase)
                {
                    if (mRoofTree.NODE_SetAsCurrent(t.mVal) == true)
                    {
                        double dEPOverHang = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesPointW.SOverHang());//Overhang der EavesPoints

                        // Overhangs within 1e-6 of the crease overhang count as equal.
                        if (Math.Abs(dCreaseOverhang - dEPOverHang) < 0.000001)
                        {
                            if (LastRetID == -999)
                            {
                                LastRetID = t.mVal;
                                continue;
                            }
                            else if (LastRetID < 0)
                            {
                                LastRetID = t.mVal;
                                if (Items == null)
                                {
                                    Items = new BeaverDll.Common.intCollection();
                                }
                                Items.Add(t.mVal);
                            }
                            else
                            {
                                LastRetID = t.mVal;
                                continue;
                            }
                        }
                        else if (dEPOverHang < dCreaseOverhang)
                        {
                            // A smaller overhang after a run closes it by falling through to the
                            // code below.
                            if (Items != null)
                            {
                                Items.Add(t.mVal);
                            }
                            else
                            {
                                LastRetID = t.mVal;
                                continue;
                            }
                        }
                        else
                        {
                            // A larger overhang opens or extends a run, taking in the previous
                            // point if it was not already in one.
                            if (Items == null)
                            {
                                Items = new BeaverDll.Common.intCollection();
                            }
                            if (LastRetID >= 0)
                            {
                                Items.Add(LastRetID);
                            }
                            Items.Add(t.mVal);

                            LastRetID = -1;
                            continue;
                        }
                    }
                    // Reached by a closing point or one that could not be made current: the open
                    // group is stored and the state restarts from this point.
                    if (Items != null)
                    {
                        retCol.Add(Items);
                    }
                    Items = null;
                    LastRetID = t.mVal;
                }
                return retCol;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return null;
            }
        }

        /// <summary>
        /// Always replaces point with a new object, even when TreeID cannot be made current; in
        /// that case the result is false and the fields keep their defaults.
        /// CreateEavesPointBattens ignores the result.
        /// </summary>
        private bool GetEavesPointData(ref MCppRoof.RoofEavesPointW point, int TreeID)
        {
            try
            {
                point = new MCppRoof.RoofEavesPointW();

                if (mRoofTree.NODE_SetAsCurrent(TreeID) == false)
                {
                    return false;
                }
                point.CountTile = TreeCNC.GetAttibuteLong(mRoofTree, MCppRoof.RoofEavesPointW.SCountTile());
                point.CreateBattens = TreeCNC.GetAttributeBool(mRoofTree, MCppRoof.RoofEavesPointW.SCreateBattens());
                point.OverHang = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesPointW.SOverHang());
                point.X = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesPointW.SX());
                point.BatDis = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesPointW.SBatDis());
                point.FirstBatDis = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesPointW.SFirstBatDis());
                point.Displacement = TreeCNC.GetAttibuteDouble(mRoofTree, MCppRoof.RoofEavesPointW.SDisplacement());
                point.CreateBattens = TreeCNC.GetAttributeBool(mRoofTree, MCppRoof.RoofEavesPointW.SCreateBattens());
                point.ComputeAboutTileCount = TreeCNC.GetAttributeBool(mRoofTree, MCppRoof.RoofEavesPointW.SComputeAboutTileCount());
                return true;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }


        /// <summary>
        /// Turns each eaves edge of the surface (start vertex Typ 2) into two rays in the batten
        /// board's frame. One, lowered by mdRoofDistance * tan(pitch), is placed at once as a first
        /// batten. The other, raised by md1BattenDis, goes to the grid array. Needs the matInv and
        /// mSur that CreateDistances set, and returns whatever ComputeClipplinesBatten returns.
        /// </summary>
        private bool CreateFirstBattensInEavesPoints()
        {



            try
            {

                if (this.mRoofTree.NODE_SetAsCurrent(this.miRoofID) == true)
                {
                    BeaverDll.Common.EqRayCollection eavesMeasure = new BeaverDll.Common.EqRayCollection();
                    // The clone is moved into global space with the surface's matrix, so the
                    // original outline stays in local coordinates.
                    MCppLink.PolygonW p = this.mSur.Clone();
                    p.Trans(this.mRoofTree.NODE_GetCurrentMatrix());
                    // Repeating the first vertex lets the last edge read p.Item(i + 1) without
                    // wrapping.
                    p.Add(p.Item(0));

                    int i = 0;

                    while (i != this.mSur.Count)
                    {
                        if (p.Item(i).Typ == 2)
                        {
                            // C# evaluates arguments from left to right, so the start uses vertex
                            // i, and ++i makes the end and the loop counter both refer to vertex i
                            // + 1.
                            eavesMeasure.Add(new BeaverDll.Common.EqRay(true, p.Item(i).X, p.Item(i).Y, p.Item(i).Z, p.Item(++i).X, p.Item(i).Y, p.Item(i).Z));
                            continue;
                        }
                        else
                        {
                            i = i + 1;
                            continue;
                        }
                    }

                    MCppLink.EqRayArrayW EQlines = new MCppLink.EqRayArrayW();
                    MCppLink.EqRayArrayW EQWline = new MCppLink.EqRayArrayW();
                    if (eavesMeasure != null)
                    {
                        for (int iEQ = 0; iEQ < eavesMeasure.Count; iEQ++)
                        {
                            // Back from global space into the batten board's frame through the
                            // inverse stored by CreateDistances.
                            BeaverDll.Common.EqRay rq = BeaverDll.Common.EqRay.TransCoordinates(eavesMeasure[iEQ], matInv);
                            BeaverDll.Common.EqRay r = BeaverDll.Common.EqRay.Clone(rq);
                            
                            rq.Org.Y = rq.Org.Y - this.mdRoofDistance * Math.Tan(mdPitch);
                            MCppLink.EqRayW ri = BeaverDll.Common.EqRay.Convert(rq);
                            if (ri != null)
                            {
                                EQlines.Add(ri);
                            }


                            r.Org.Y = r.Org.Y + this.md1BattenDis;
                            MCppLink.EqRayW rn = BeaverDll.Common.EqRay.Convert(r);
                            if (rn != null)
                            {
                                EQWline.Add(rn);
                            }
                        }
                    }

                    ClippLinesGridTileAddinArray(EQWline);

                    // The eaves rays are placed without clipping, as first battens sized for an
                    // eaves board or a first batten.
                    return ComputeClipplinesBatten(EQlines, true);
                }
                return false;

            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);

                return false;

            }
        }


        /// <summary>
        /// Places one component per ray under the 80124 battens node below miRoofID, creating that
        /// node if it is missing. First battens take the eaves board or first batten size; others
        /// take the regular size. Afterwards miRoofID is set to the battens node, which changes
        /// where later calls place. Returns false for a null array, an unselectable component, a
        /// node that cannot be made current, or a logged exception.
        /// </summary>
        private bool ComputeClipplinesBatten(MCppLink.EqRayArrayW clippLines, bool IsFirstBatten)
        {

            try
            {
                if (clippLines != null)
                {
                    // The component kind must be selected before NODE_PlaceComponent runs in
                    // ComponentBatten.
                    if (this.mRoofTree.NODE_SelectComponent("BEAM"))
                    {
                        if (mRoofTree.NODE_SetAsCurrent(this.miRoofID) == false)
                        {
                            return false;
                        }
                        int compID = -1;
                        
                        MCppLink.longArrayW arrRC = mRoofTree.BOUGH_GetTreeIDArray(this.miRoofID, 80124, 80124);// 80124	MCppRoof.RoofBattensW.Hash(80124);
                        if (arrRC != null && arrRC.Count > 0)
                        {
                            compID = arrRC.ItemVal(0);
                        }
                        else
                        {
                            compID = this.mRoofTree.NODE_CreateLogicalClient(SetString.mBattens);
                            if (mRoofTree.NODE_SetAsCurrent(compID) == false)
                            {
                                return false;
                            }
                            mRoofTree.NODE_SetMachineNumber(80124);
                        }

                        if (mRoofTree.NODE_SetAsCurrent(compID) == false)
                        {
                            return false;
                        }
                        //die erste Latte wird anders behandelt --> Dachüberstand, DachBoard.....
                        string Name;
                        double dHeight, dWidth, dy, dz;
                        // dy raises each batten by half its height; dz sets the sideways offset.
                        if (IsFirstBatten)
                        {
                            //Wahl zwischen Eavesboard/Grundlatte
                            if (this.mIsEavesBoard)
                            {
                                dHeight = this.mdEBoardHeight;
                                dWidth = this.mdEBoardWidth;
                                dy = this.mdEBoardHeight * 0.5;
                                // Example: board width 0.20 and batten width 0.05 give dz = 0.10 -
                                // 0.05 = 0.05.
                                dz = this.mdEBoardWidth * 0.5 - this.mdBattensWidth;
                                Name = mStrMan.FindStringByKey("Traufbohle");
                            }
                            else
                            {
                                dHeight = this.mdFirstHeight;
                                dWidth = this.mdFirstWidth;
                                dy = this.mdFirstHeight * 0.5;
                                dz = this.mdFirstWidth * 0.5 - this.mdBattensWidth;
                                Name = SetString.mBattens;
                            }
                        }
                        else
                        {
                            dHeight = this.mdBattensHeight;
                            dWidth = this.mdBattensWidth;
                            dy = this.mdBattensHeight * 0.5;
                            // Regular battens are centred on the ray, half their width to the
                            // negative side.
                            dz = this.mdBattensWidth * -0.5;
                            Name = SetString.mBattens;
                        }

                        for (int i = 0; i != clippLines.Count; i++)
                        {
                            ComponentBatten(clippLines.Item(i), Name, compID, dHeight, dWidth, dy, dz, IsFirstBatten);
                            // Position 2 without an eaves board gets a twin one width further
                            // along. Example: first width 0.06 and batten width 0.05 give dz -0.02
                            // and the twin at 0.04.
                            if (IsFirstBatten && mlFirstBattenPos == 2 && this.mIsEavesBoard == false)
                            {
                                ComponentBatten(clippLines.Item(i), Name, compID, dHeight, dWidth, dy, (dWidth + dz), IsFirstBatten);
                            }
                        }
                        this.miRoofID = compID;
                        return true;
                    }
                    return false;
                }
                return false;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }


        /// <summary>
        /// Draws the grid rays as 2D lines of one symbol component of machine number 70009, placed
        /// at the height of roof distance plus batten width and colored from the project, or black
        /// without one. The height comes from string attributes parsed with double.Parse; a parse
        /// failure is logged and false is returned.
        /// </summary>
        private bool ComputeClipplinesGridTile(MCppLink.EqRayArrayW clippLinesGrid)
        {


            try
            {
                if (clippLinesGrid != null)
                {
                    if (this.mRoofTree.NODE_SelectComponent("FREE_SYMBOL"))
                    {
                        int com = mRoofTree.BOUGH_GetTreeIDArray(mRoofTree.NODE_GetParentID(miRoofID, 1), 80136, 80136).ItemVal(0);
                        // The level-1 parent of miRoofID must have an 80136 child, since
                        // ItemVal(0) is read without a count check.
                        double dyg = double.Parse(mRoofTree.NODE_AttribGet("RoofDistance", com)) + double.Parse(mRoofTree.NODE_AttribGet("BattenWidth", com));
                        BeaverDll.Common.VecXYZ pt1 = mat.MultPoint(new BeaverDll.Common.VecXYZ(0, 0, dyg));
                        BeaverDll.Common.VecXYZ pt2 = mat.MultPoint(new BeaverDll.Common.VecXYZ(100, 0, dyg));

                        if (this.mRoofTree.NODE_SetAsCurrent(this.miRoofID) == false)
                        {
                            return false;
                        }
                        // The symbol runs from local X 0 to 100 at height dyg, mapped out with
                        // mat, and is rotated by the pitch.
                        int compID = this.mRoofTree.NODE_PlaceComponent(SetString.mBattenRaster, pt1.convertW(), pt2.convertW(), this.mdPitch, (double)0, (double)0);

                        if (mRoofTree.NODE_SetAsCurrent(compID) == false)
                        {
                            return false;
                        }
                        for (int i = 0; i < clippLinesGrid.Count; i++)
                        {
                            MCppLink.EqRayW ray = clippLinesGrid.Item(i);

                            // Only origin and direction in X and Y are passed, so the lines lie in
                            // the symbol's own plane.
                            mRoofTree.NODE_Symbol3DAddLine(ray.OrgX, ray.OrgY, ray.DirX, ray.DirY);
                        }


                        mRoofTree.NODE_SetMachineNumber(70009); // Raster

                        Color col = System.Drawing.Color.Black;

                        if (mIsCalledFromNemetschek != true)
                        {
                            col = mPrj.defaultValues.mRoofPropertiesDlg.mBattenGridColor;
                        }
                        TreeCNC.SetComponentColor(mRoofTree, compID, col, 0);
                    }
                    clippLinesGrid = null;
                    return true;
                }
                return false;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }





        /// <summary>
        /// Number of whole first-distance steps that fit in an offset length after the eaves part
        /// is removed. Example: length 2.0, eaves overhang 0.5 at 30° and mdFirstBatDis 0.33 give
        /// (2.0 - 0.577) / 0.33 = 4.31, truncated to 4.
        /// </summary>
        private long ComputeTileCountOffset(double dOffsetLenght)
        {
            try
            {
                return (long)((dOffsetLenght - mdEavesAbout / Math.Cos(this.mdPitch)) / this.mdFirstBatDis);
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return -1;
            }
        }


        /// <summary>
        /// Gives out-of-range batten rays the X span of a clipped ray and appends them to
        /// clippLines. Rays below -mdAbout take the span of the first clipped ray, and rays above
        /// mMax.Y that of the last. The rays in LinesOutSurface are changed in place, and
        /// clippLinesGrid is not touched. Returns false when either list is null; nothing is added
        /// when either list is empty.
        /// </summary>
        private bool SetLinesOutOfSurface(MCppLink.EqRayArrayW LinesOutSurface, MCppLink.EqRayArrayW GridOutSurface,
             ref MCppLink.EqRayArrayW clippLines, ref MCppLink.EqRayArrayW clippLinesGrid)
        {
            try
            {
                if (LinesOutSurface == null || clippLines == null)
                {
                    return false;
                }
                if (LinesOutSurface.Count > 0 && clippLines.Count > 0)
                {
                    // The first and last clipped rays are read once, before the loop appends to
                    // the same array.
                    double adirx = clippLines.Item(0).DirX;
                    double aorgx = clippLines.Item(0).OrgX;
                    double edirx = clippLines.Item(clippLines.Count - 1).DirX;
                    double eorgx = clippLines.Item(clippLines.Count - 1).OrgX;

                    for (int i = 0; i < LinesOutSurface.Count; i++)
                    {
                        //Traufbatten
                        if (LinesOutSurface.Item(i).OrgY < -mdAbout)
                        {
                            LinesOutSurface.Item(i).DirX = adirx;
                            LinesOutSurface.Item(i).OrgX = aorgx;
                            clippLines.Add(LinesOutSurface.Item(i));
                        }

                        //LastLine
                        if (LinesOutSurface.Item(i).OrgY > mMax.Y)
                        {
                            LinesOutSurface.Item(i).DirX = edirx;
                            LinesOutSurface.Item(i).OrgX = eorgx;
                            clippLines.Add(LinesOutSurface.Item(i));
                        }
                    }
                }
                return true;
            }
            catch (Exception l)
            {
                BeaverDll.Common.Globals.AddError(l);
                return false;
            }
        }

        /// <summary>
        /// Builds end boards for surface surId through TreeRoof. The surface matrix, the parent's
        /// pitch and the fifth client's OfSub and EavesTyp attributes are read by moving the
        /// current node step by step, so the navigation order is fixed. There is no catch here:
        /// parse errors reach the caller's handler.
        /// </summary>
        private void CreateRoofEndBoards(MCppLink.PolygonW sur, int surId)
        {
            this.mRoofTree.NODE_SetCurrent(surId); // set section

            MCppLink.Matrix43W surmatrix = mRoofTree.NODE_GetMatrix(-1);
            //Surface parent
            mRoofTree.NODE_ParentSetCurrent(-1, 1, -1);

            // The parent's movement X is taken as a pitch in degrees and made positive before
            // conversion to radians.
            double pitch1 = Math.Abs(mRoofTree.NODE_MovementGet(-1, true).GetX()) * Math.PI / 180.0;

            //RoofSymbol überspringen
            mRoofTree.NODE_ClientSetCurrentAsParent(0);
            //Rhombus setzen
            mRoofTree.NODE_ClientSetCurrent(5);

            double additional = 0d, eavesTyp = 0;
            // A client numbered 80414 keeps the offset and eaves type at 0; for others, missing or
            // malformed attributes throw in int.Parse or double.Parse.
            if (mRoofTree.NODE_GetMachineNumber() != 80414)
            {
                additional = double.Parse(mRoofTree.NODE_AttribGet("OfSub", -1));
                eavesTyp = int.Parse(mRoofTree.NODE_AttribGet("EavesTyp", -1));
            }
            // Without a project the MDI is null, and TreeRoof then places no end boards.
            TreeRoof roof = new TreeRoof(this.mPrj?.MDI, this.mRoofTree, (MCppLink.Matrix43W)null);
            // TreeRoof's constructor may move the current node, so the surface is made current
            // again before the boards are created.
            this.mRoofTree.NODE_SetCurrent(surId);
            roof.CreateRoofEndBoards(sur, surmatrix, additional, pitch1, (int)eavesTyp);
        }
    }
}

/*
 * Exposes the host program's internal data to plugins through the plugin interfaces: layer
 * settings, beam ceilings, chimney parameters, file paths, 3D points and point lists, rays and
 * walls. LayerParams and BeamCeiling are serializable holders whose state lives in their own
 * public fields. Chimney, XYZ, Ray and Path hold no data of their own beyond a reference to an
 * internal object (ChimneyParam, VecXYZ, EqRay, the MDIParent window), and forward each member to
 * it. Ray and Wall return a freshly built XYZ on every point read. Wall reads its thickness,
 * height and two axes once, in its constructor, from the window's NcTree. WallArray keeps only
 * wall ids and builds a new Wall for each Item call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Forms.Defaults;
using Beaver.Intern.Views;
using VelveRix;

using WW.Cad.Model.Entities;
using MCppLink;
using Microsoft.Win32;


namespace Beaver.Intern.Plugin
{
    #region LAYERPARAMS

    /// <summary>
    /// Serializable settings for one layer. Every value sits in a public field that its property
    /// simply forwards to, so callers can also bypass the properties. Serialization includes all
    /// fields, the private mbHorizontal as well.
    /// </summary>
    [Serializable]
    public class LayerParams : ILayerParams
    {
        public int mLayerType;
        public double mThick;
        /// <summary>
        /// Holds four entries when created by the constructor. Nothing in this class checks the
        /// length if the array is later replaced.
        /// </summary>
        public double[] mOffsetsXY;
        public double mOffsetZ;
        public double mWidth;
        public double mLength;
        /// <summary>
        /// Holds four entries when created by the constructor. Like mOffsetsXY, it is not
        /// length-checked after replacement.
        /// </summary>
        public double[] mWidthBorders;
        public string mMatName;
        public string mTexturePath;
        public double mMeasure1;
        public double mMeasure;
        public double mAngle;
        public int mMeasurePlace;
        public int mRefLayerIndex;
        public bool mIsMeasureFix;
        public bool mSetStartTimber;
        public bool mSetEndTimber;
        /// <summary>
        /// The only private field. It is reached only through Horizontal.
        /// </summary>
        bool mbHorizontal;

        /// <summary>
        /// Allocates both arrays with four zeros so that indexes 0 to 3 are valid on a fresh
        /// instance. The strings stay null, the numbers zero and the flags false until set.
        /// </summary>
        public LayerParams()
        {
            this.mOffsetsXY = new double[4];
            this.mWidthBorders = new double[4];
        }

        #region Properties

        //-----------------------------------------------------------
        // int LayerType
        //-----------------------------------------------------------
        public int LayerType
        {
            get { return mLayerType; }
            set { mLayerType = value; }
        }

        //-----------------------------------------------------------
        // double Thick
        //-----------------------------------------------------------
        public double Thick
        {
            get { return mThick; }
            set { mThick = value; }
        }

        //-----------------------------------------------------------
        // double[] OffsetsXY
        //-----------------------------------------------------------
        public double[] OffsetsXY
        {
            // The getter hands out the stored array itself, so OffsetsXY[2] = 5 changes this
            // instance. The setter replaces the reference and may bring an array of any length, or
            // null.
            get { return mOffsetsXY; }
            set { mOffsetsXY = value; }
        }

        //-----------------------------------------------------------
        // double OffsetZ
        //-----------------------------------------------------------
        public double OffsetZ
        {
            get { return mOffsetZ; }
            set { mOffsetZ = value; }
        }

        //-----------------------------------------------------------
        // double Width
        //-----------------------------------------------------------
        public double Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }

        //-----------------------------------------------------------
        // double Length
        //-----------------------------------------------------------
        public double Length
        {
            get { return mLength; }
            set { mLength = value; }
        }

        //-----------------------------------------------------------
        // double[] WidthBorders
        //-----------------------------------------------------------
        public double[] WidthBorders
        {
            // Same as OffsetsXY: element writes through the getter change this instance, and the
            // setter swaps the whole array.
            get { return mWidthBorders; }
            set { mWidthBorders = value; }
        }

        //-----------------------------------------------------------
        // string MatName
        //-----------------------------------------------------------
        public string MatName
        {
            get { return mMatName; }
            set { mMatName = value; }
        }

        //-----------------------------------------------------------
        // string TexturePath
        //-----------------------------------------------------------
        public string TexturePath
        {
            get { return mTexturePath; }
            set { mTexturePath = value; }
        }

        //-----------------------------------------------------------
        // double Measure1
        //-----------------------------------------------------------
        public double Measure1
        {
            get { return mMeasure1; }
            set { mMeasure1 = value; }
        }

        //-----------------------------------------------------------
        // double Measure
        //-----------------------------------------------------------
        public double Measure
        {
            get { return mMeasure; }
            set { mMeasure = value; }
        }

        //-----------------------------------------------------------
        // double Angle
        //-----------------------------------------------------------
        public double Angle
        {
            get { return mAngle; }
            set { mAngle = value; }
        }

        //-----------------------------------------------------------
        // int MeasurePlace
        //-----------------------------------------------------------
        public int MeasurePlace
        {
            get { return mMeasurePlace; }
            set { mMeasurePlace = value; }
        }

        //-----------------------------------------------------------
        // int RefLayerIndex
        //-----------------------------------------------------------
        public int RefLayerIndex
        {
            // Stored exactly as given. No range check against any layer list happens here.
            get { return mRefLayerIndex; }
            set { mRefLayerIndex = value; }
        }

        //-----------------------------------------------------------
        // bool IsMeasureFix
        //-----------------------------------------------------------
        public bool IsMeasureFix
        {
            get { return mIsMeasureFix; }
            set { mIsMeasureFix = value; }
        }

        //-----------------------------------------------------------
        // bool SetStartTimber
        //-----------------------------------------------------------
        public bool SetStartTimber
        {
            get { return mSetStartTimber; }
            set { mSetStartTimber = value; }
        }

        //-----------------------------------------------------------
        // bool SetEndTimber
        //-----------------------------------------------------------
        public bool SetEndTimber
        {
            get { return mSetEndTimber; }
            set { mSetEndTimber = value; }
        }


        //-----------------------------------------------------------
        // bool Horizontal
        //-----------------------------------------------------------
        public bool Horizontal
        {
            get { return mbHorizontal; }
            set { mbHorizontal = value; }
        }
		
        #endregion

    }
    #endregion

    #region BEAMCEILING
    /// <summary>
    /// Serializable ceiling outline as 2D points, plus a list of layer settings. Serializing it
    /// requires every entry of mList to be serializable, which LayerParams is.
    /// </summary>
    [Serializable]
    public class BeamCeiling : IBeamCeiling
    {
        public List<ILayerParams> mList;
        public List<VecXY> mPoints;

        /// <summary>
        /// Leaves mList and mPoints null, so List and Points return null until the fields are
        /// assigned directly.
        /// </summary>
        public BeamCeiling()
        {
        }

        /// <summary>
        /// Neuer BeamCeiling
        /// </summary>
        public BeamCeiling(PolygonW poly)
        {
            // The layer list starts empty. Layers are added later through List, whose getter
            // returns the mutable list even though there is no setter.
            this.mList = new List<ILayerParams>();
            this.mPoints = new List<VecXY>();

            PolyPointW pt;

            // Copies each polygon point in order, taking only X and Y. A polygon with Count 0
            // gives an empty Points list.
            for (int i = 0; i != poly.Count; ++i)
            {
                pt = poly.Item(i);
                this.mPoints.Add(new VecXY(pt.X, pt.Y));
            }
        }

        #region Properties
        //-----------------------------------------------------------
        // List<ILayerParams> List
        //-----------------------------------------------------------
        public List<ILayerParams> List
        {
            // Returns the live list, not a copy, so Add and Remove on it change this ceiling.
            get { return mList; }
        }

        //-----------------------------------------------------------
        // List<VecXY> Points
        //-----------------------------------------------------------
        public List<VecXY> Points
        {
            get { return mPoints; }
        }
        #endregion
    }
    #endregion

    #region CHIMNEY

    /// <summary>
    /// Adapter that turns each IChimney property into a read or write of one field of the
    /// ChimneyParam passed in. Several names differ from their fields: the Width properties use the
    /// Spread fields, and ChimneyCreateFillerRafter uses mbCreateFillerRaf.
    /// </summary>
    public class Chimney : IChimney
    {
        public ChimneyParam mChimney;

        public Chimney(ChimneyParam chimney)
        {
            // The reference is stored as given. Every property below goes through it, so it must
            // be set before any property is used.
            mChimney = chimney;
        }

        #region Properties

        //-----------------------------------------------------------
        // double BasicDimension
        //-----------------------------------------------------------
        public double BasicDimension
        {
            get { return mChimney.mBasicDimension; }
            set { mChimney.mBasicDimension = value; }
        }
        //-----------------------------------------------------------
        // double TrimmerAbove
        //-----------------------------------------------------------
        public double TrimmerAbove
        {
            get { return mChimney.mTrimmerAbove; }
            set { mChimney.mTrimmerAbove = value; }
        }

        //-----------------------------------------------------------
        // double TrimmerDown
        //-----------------------------------------------------------
        public double TrimmerDown
        {
            get { return mChimney.mTrimmerDown; }
            set { mChimney.mTrimmerDown = value; }
        }

        //-----------------------------------------------------------
        // double TrimmerHeight
        //-----------------------------------------------------------
        public double TrimmerHeight
        {
            get { return mChimney.mTrimmerHeight; }
            set { mChimney.mTrimmerHeight = value; }
        }

        //-----------------------------------------------------------
        // double TrimmerWidth
        //-----------------------------------------------------------
        public double TrimmerWidth
        {
            // Reads and writes mTrimmerSpread; no field named TrimmerWidth is involved.
            get { return mChimney.mTrimmerSpread; }
            set { mChimney.mTrimmerSpread = value; }
        }

        //-----------------------------------------------------------
        // double DistanceToCorner
        //-----------------------------------------------------------
        public double DistanceToCorner
        {
            get { return mChimney.mDistanceToCorner; }
            set { mChimney.mDistanceToCorner = value; }
        }

        //-----------------------------------------------------------
        // double FillingWoodHeight
        //-----------------------------------------------------------
        public double FillingWoodHeight
        {
            get { return mChimney.mFillingWoodHeight; }
            set { mChimney.mFillingWoodHeight = value; }
        }

        //-----------------------------------------------------------
        // double mFillingWoodLeft
        //-----------------------------------------------------------
        public double mFillingWoodLeft
        {
            // Despite the m prefix, this is a property. It forwards to mFillingWoodLeft of the
            // ChimneyParam, not to a field of this class.
            get { return mChimney.mFillingWoodLeft; }
            set { mChimney.mFillingWoodLeft = value; }
        }

        //-----------------------------------------------------------
        // double FillingWoodRight
        //-----------------------------------------------------------
        public double FillingWoodRight
        {
            get { return mChimney.mFillingWoodRight; }
            set { mChimney.mFillingWoodRight = value; }
        }

        //-----------------------------------------------------------
        // double FillingWoodWidth
        //-----------------------------------------------------------
        public double FillingWoodWidth
        {
            // Backed by mFillingWoodSpread.
            get { return mChimney.mFillingWoodSpread; }
            set { mChimney.mFillingWoodSpread = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyLengthens
        //-----------------------------------------------------------
        public double ChimneyLengthens
        {
            get { return mChimney.mChimneyLengthens; }
            set { mChimney.mChimneyLengthens = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyWidth
        //-----------------------------------------------------------
        public double ChimneyWidth
        {
            // Backed by mChimneySpread.
            get { return mChimney.mChimneySpread; }
            set { mChimney.mChimneySpread = value; }
        }

        //-----------------------------------------------------------
        // double HeightoverRoofridge
        //-----------------------------------------------------------
        public double HeightoverRoofridge
        {
            get { return mChimney.mHeightoverRoofridge; }
            set { mChimney.mHeightoverRoofridge = value; }
        }

        //-----------------------------------------------------------
        // eChimneyPlacePosition ChimneyPlacePos
        //-----------------------------------------------------------
        public eChimneyPlacePosition ChimneyPlacePos
        {
            // Maps the stored integer codes 0 to 4 onto the enum. Any other code, for example 7 or
            // -1, reads as CPP_RIGHT_HANDED, the same as code 0.
            get
            {
                switch (mChimney.mChimneyPlacePos)
                {
                    case 0: return eChimneyPlacePosition.CPP_RIGHT_HANDED;
                    case 1: return eChimneyPlacePosition.CPP_LEFT_HANDED;
                    case 2: return eChimneyPlacePosition.CPP_HORIZONTAL;
                    case 3: return eChimneyPlacePosition.CPP_VERTICAL;
                    case 4: return eChimneyPlacePosition.CPP_RADIAL;
                }
                return eChimneyPlacePosition.CPP_RIGHT_HANDED;
            }
            set
            {
                // Inverse of the getter. An enum value outside the five named ones stores 0.
                // Because of this, a stored code 7 that is read and written back becomes 0.
                switch (value)
                {
                    case eChimneyPlacePosition.CPP_RIGHT_HANDED: mChimney.mChimneyPlacePos = 0; break;
                    case eChimneyPlacePosition.CPP_LEFT_HANDED: mChimney.mChimneyPlacePos = 1; break;
                    case eChimneyPlacePosition.CPP_HORIZONTAL: mChimney.mChimneyPlacePos = 2; break;
                    case eChimneyPlacePosition.CPP_VERTICAL: mChimney.mChimneyPlacePos = 3; break;
                    case eChimneyPlacePosition.CPP_RADIAL: mChimney.mChimneyPlacePos = 4; break;
                    default: mChimney.mChimneyPlacePos = 0; break;
                }
            }
        }

        //-----------------------------------------------------------
        // bool CopyBeamHeight
        //-----------------------------------------------------------
        public bool CopyBeamHeight
        {
            get { return mChimney.mbCopyBeamHeight; }
            set { mChimney.mbCopyBeamHeight = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyAngle
        //-----------------------------------------------------------
        public double ChimneyAngle
        {
            // Passed through unchanged; this class does no unit conversion.
            get { return mChimney.mdChimneyAngle; }
            set { mChimney.mdChimneyAngle = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyTrimmerTopAtCollar
        //-----------------------------------------------------------
        public double ChimneyTrimmerTopAtCollar
        {
            get { return mChimney.mTrimmerTopAtCollar; }
            set { mChimney.mTrimmerTopAtCollar = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyTrimmerHeightAtCollar
        //-----------------------------------------------------------
        public double ChimneyTrimmerHeightAtCollar
        {
            get { return mChimney.mTrimmerHeightAtCollar; }
            set { mChimney.mTrimmerHeightAtCollar = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyTrimmerBottomAtCollar
        //-----------------------------------------------------------
        public double ChimneyTrimmerBottomAtCollar
        {
            get { return mChimney.mTrimmerBottomAtCollar; }
            set { mChimney.mTrimmerBottomAtCollar = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyTrimmerWidthAtCollar
        //-----------------------------------------------------------
        public double ChimneyTrimmerWidthAtCollar
        {
            get { return mChimney.mTrimmerWidthAtCollar; }
            set { mChimney.mTrimmerWidthAtCollar = value; }
        }

        //-----------------------------------------------------------
        // bool ChimneyCopyBHCollar
        //-----------------------------------------------------------
        public bool ChimneyCopyBHCollar
        {
            get { return mChimney.mbCopyBHCollar; }
            set { mChimney.mbCopyBHCollar = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyFillingWoodHeightAtCollar
        //-----------------------------------------------------------
        public double ChimneyFillingWoodHeightAtCollar
        {
            get { return mChimney.mFillingWoodHeightAtCollar; }
            set { mChimney.mFillingWoodHeightAtCollar = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyFillingWoodLeftAtCollar
        //-----------------------------------------------------------
        public double ChimneyFillingWoodLeftAtCollar
        {
            get { return mChimney.mFillingWoodLeftAtCollar; }
            set { mChimney.mFillingWoodLeftAtCollar = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyFillingWoodRightAtCollar
        //-----------------------------------------------------------
        public double ChimneyFillingWoodRightAtCollar
        {
            get { return mChimney.mFillingWoodRightAtCollar; }
            set { mChimney.mFillingWoodRightAtCollar = value; }
        }

        //-----------------------------------------------------------
        // double ChimneyFillingWoodWidthAtCollar
        //-----------------------------------------------------------
        public double ChimneyFillingWoodWidthAtCollar
        {
            get { return mChimney.mFillingWoodWidthAtCollar; }
            set { mChimney.mFillingWoodWidthAtCollar = value; }
        }

        //-----------------------------------------------------------
        // bool ChimneyCreateFillerExchange
        //-----------------------------------------------------------
        public bool ChimneyCreateFillerExchange
        {
            get { return mChimney.mbCreateFillerExchange; }
            set { mChimney.mbCreateFillerExchange = value; }
        }

        //-----------------------------------------------------------
        // bool ChimneyCreateRafterExchange
        //-----------------------------------------------------------
        public bool ChimneyCreateRafterExchange
        {
            get { return mChimney.mbCreateRafterExchange; }
            set { mChimney.mbCreateRafterExchange = value; }
        }

        //-----------------------------------------------------------
        // bool ChimneyCreateFillerRafter
        //-----------------------------------------------------------
        public bool ChimneyCreateFillerRafter
        {
            // Backed by mbCreateFillerRaf.
            get { return mChimney.mbCreateFillerRaf; }
            set { mChimney.mbCreateFillerRaf = value; }
        }

        //-----------------------------------------------------------
        // bool ChimneyCreateFillerCollar
        //-----------------------------------------------------------
        public bool ChimneyCreateFillerCollar
        {
            get { return mChimney.mbCreateFillerCol; }
            set { mChimney.mbCreateFillerCol = value; }
        }

        #endregion
    }
    #endregion

    #region Path
    /// <summary>
    /// Answers plugin path queries. Each call reads the current value, and nothing is cached.
    /// </summary>
    public class Path : IPath
    {
        private MDIParent mMDI;
        public Path(MDIParent mdi)
        {
            this.mMDI = mdi;
        }

        public string GetWindowsSystemPath()
        {
            // Returns whatever StringW.GetWindowsDir yields, unchanged.
            return MCppLink.StringW.GetWindowsDir();
        }

        public string GetFileName()
        {
            // Returns the program path kept in Globals.mProgramPath, not a project file. The open
            // project's file comes from GetRaltaliaFile.
            return Globals.mProgramPath;
        }

        public string GetRaltaliaFile()
        {
            // Reads mFileName of the window's current project at call time, so the result follows
            // whichever project is loaded then.
            return mMDI.project.mFileName;
        }
    }

    #endregion

    #region XYZ

    ///<summary>Ein Raumpunkt. </summary>
    public class XYZ : IXYZ
    {
        /// <summary>
        /// The single vector behind this point. X, Y, Z and Typ all read and write it.
        /// </summary>
        private VecXYZ mP;

        /// <summary>
        /// Nullpunkt
        /// </summary>
        public XYZ()
        {
            this.mP = new VecXYZ();
        }

        /// <summary>
        /// Stores a VecXYZ built by the VecXYZ(VecXYZ) constructor, not the passed object itself.
        /// </summary>
        public XYZ(VecXYZ xyz)
        {
            this.mP = new VecXYZ(xyz);
        }

        #region Properties
        //-----------------------------------------------------------
        // double Y
        //-----------------------------------------------------------
        public double Y
        {
            get { return mP.Y; }
            set { mP.Y = value; }
        }

        //-----------------------------------------------------------
        // double Z
        //-----------------------------------------------------------
        public double Z
        {
            get { return mP.Z; }
            set { mP.Z = value; }
        }

        //-----------------------------------------------------------
        // double X
        //-----------------------------------------------------------
        public double X
        {
            get { return mP.X; }
            set { mP.X = value; }
        }

        //-----------------------------------------------------------
        // int Typ
        //-----------------------------------------------------------
        public int Typ
        {
            // Typ is the vector's iFlag. It takes no part in X, Y or Z.
            get { return mP.iFlag; }
            set { mP.iFlag = value; }
        }
        #endregion
    }

    #endregion

    #region XYZCollection
    /// <summary>
    /// List of XYZ points built on CollectionBase, plus a pitch, a wall height and an optional
    /// reference line. Stored items must be XYZ instances, because the indexer and AddPoint cast to
    /// XYZ.
    /// </summary>
    public class XYZCollection : System.Collections.CollectionBase, IXYZCollection
    {
        /// <summary>
        /// Plain stored value for callers. No code in this class reads it.
        /// </summary>
        private double mPitch;
        private double mWallHigh;
        /// <summary>
        /// Null until NewRefline is called.
        /// </summary>
        private Ray mRefline;

        public XYZCollection()
        {
        }

        public int GetCount()
        {
            return this.Count;
        }

        /// <summary>
        /// Unlike GetItem, an index outside 0 to Count-1 throws ArgumentOutOfRangeException from
        /// CollectionBase.List.
        /// </summary>
        public XYZ this[int i]
        {
            get { return (XYZ)this.List[i]; }
            set { this.List[i] = value; }
        }

        /// <summary>
        /// Returns null instead of throwing. For example, with Count 3, index 3 or -1 gives null
        /// and index 2 gives the third point.
        /// </summary>
        public IXYZ GetItem(int index)
        {
            if (index >= this.Count || index < 0)
            {
                return null;
            }

            return this[index];
        }

        /// <summary>
        /// A null point returns -1 and is not added. Anything else is cast to XYZ, so an IXYZ from
        /// another implementation throws InvalidCastException. The result is the index from
        /// IList.Add, for example 0 for the first point.
        /// </summary>
        public int AddPoint(IXYZ p)
        {
            if (p == null)
            {
                return -1;
            }

            return this.List.Add((XYZ)p);
        }

        /// <summary>
        /// Creates a detached point only. It is not added to this collection until passed to
        /// AddPoint.
        /// </summary>
        public IXYZ NewIXYZ(double x, double y, double z)
        {
            return new XYZ(new VecXYZ(x, y, z));
        }

        /// <summary>
        /// Builds a ray from (x1, y1, 0) with the unnormalized direction (x2 - x1, y2 - y1, 0). For
        /// example, (1, 2) and (4, 6) give origin (1, 2, 0) and direction (3, 4, 0). Z is always 0,
        /// any earlier line is replaced, and true is returned unconditionally.
        /// </summary>
        public bool NewRefline(double x1, double y1, double x2, double y2)
        {
            XYZ org = new XYZ(new VecXYZ(x1, y1, 0));
            XYZ dir = new XYZ(new VecXYZ((x2 - x1), (y2 - y1), 0));

            mRefline = new Ray(org, dir);
            return true;
        }

        #region Properties
        //-----------------------------------------------------------
        // double Pitch
        //-----------------------------------------------------------
        public double Pitch
        {
            get { return mPitch; }
            set { mPitch = value; }
        }
        //-----------------------------------------------------------
        // double WallHigh
        //-----------------------------------------------------------
        public double WallHigh
        {
            get { return mWallHigh; }
            set { mWallHigh = value; }
        }

        //-----------------------------------------------------------
        // IRay Refline
        //-----------------------------------------------------------
        public IRay Refline
        {
            // Returns the stored Ray itself, or null before NewRefline has run.
            get { return mRefline; }
        }
		

        #endregion
    }
    #endregion


    #region Ray

    /// <summary>
    /// Wraps an EqRay. Org and Dir convert between XYZ and VecXYZ in both directions.
    /// </summary>
    public class Ray : IRay
    {
        public EqRay mRay;

        public Ray()
        {
            this.mRay = new EqRay();
        }

        /// <summary>
        /// Passes the three components of each point, after a false first argument. The Typ of
        /// either point is not passed on.
        /// </summary>
        public Ray(IXYZ org, IXYZ dir)
        {
            this.mRay = new EqRay(false, org.X, org.Y, org.Z, dir.X, dir.Y, dir.Z);
        }

        #region Properties

        //-----------------------------------------------------------
        // IXYZ Org
        //-----------------------------------------------------------
        public IXYZ Org
        {
            // Each read returns a new XYZ built from the ray's origin. To move the ray, assign
            // Org; the setter takes only X, Y and Z, so the Typ of the assigned point is dropped.
            get { return new XYZ(mRay.Org); }
            set { mRay.Org = new VecXYZ(value.X, value.Y, value.Z); }
        }

        //-----------------------------------------------------------
        // IXYZ Dir
        //-----------------------------------------------------------
        public IXYZ Dir
        {
            // Works like Org. Each read builds a new XYZ, and the setter keeps X, Y and Z but
            // drops Typ.
            get { return new XYZ(mRay.Dir); }
            set { mRay.Dir = new VecXYZ(value.X, value.Y, value.Z); }
        }

        #endregion
    }

    #endregion

    #region WALL
    /// <summary>
    /// Snapshot of one wall, read from the window's NcTree when constructed. Later changes in the
    /// tree are not seen by an existing Wall.
    /// </summary>
    public class Wall : IWall
    {
        private MDIParent mMDI;
        private double mThickness;
        private double mHeight;
        private EqRay mAxis;
        private EqRay mAxisOut;
        /// <summary>
        /// -1 marks a Wall whose construction failed. It is also the id WallArray passes when its
        /// own lookup fails.
        /// </summary>
        private int mId = -1;

        public Wall(MDIParent parent, int id)
        {
            try
            {
                this.mMDI = parent;
                this.mId = id;
                // Opens the wall's data for this id with page type ePTWall. Sizes and axes come
                // from it.
                FormularCut wallCut = new FormularCut(this.mMDI.NcTree, id, ePageTypes.ePTWall);
                this.mThickness = wallCut.sizeY;
                this.mHeight = wallCut.sizeZ;
                // Middle axis: first offset 0, second offset minus half the height. For example,
                // height 2.5 gives GetAxis(0.0, -1.25). It depends on mHeight, which is assigned
                // just above, so the order of these lines matters.
                this.mAxis = wallCut.GetAxis(0.0, -0.5 * this.mHeight);
                // Outside axis: like the middle axis, but also shifted by minus half the
                // thickness. Thickness 0.24 and height 2.5 give GetAxis(-0.12, -1.25).
                this.mAxisOut = wallCut.GetAxis(-0.5 * this.mThickness, -0.5 * this.mHeight);

            }
            catch
            {
                // Any exception clears mMDI and sets mId to -1. Fields assigned before the throw
                // keep their values, and the rest stay at zero or null.
                this.mMDI = null;
                this.mId = -1;
            }
        }

        #region Properties

        //-----------------------------------------------------------
        // double thickness
        //-----------------------------------------------------------
        public double thickness
        {
            get { return this.mThickness; }
        }

        //-----------------------------------------------------------
        // double height
        //-----------------------------------------------------------
        public double height
        {
            get { return this.mHeight; }
        }

        //-----------------------------------------------------------
        // IXYZ P1Middle
        //-----------------------------------------------------------
        public IXYZ P1Middle
        {
            // Origin of the middle axis. P2Middle takes the axis's NewP2.
            get { return new XYZ(this.mAxis.Org); }
        }

        //-----------------------------------------------------------
        // IXYZ P2Middle
        //-----------------------------------------------------------
        public IXYZ P2Middle
        {
            get { return new XYZ(this.mAxis.NewP2); }
        }

        //-----------------------------------------------------------
        // IXYZ P1OutSide
        //-----------------------------------------------------------
        public IXYZ P1OutSide
        {
            // Origin of the outside axis. P2OutSide takes its NewP2.
            get { return new XYZ(this.mAxisOut.Org); }
        }

        //-----------------------------------------------------------
        // IXYZ P2OutSide
        //-----------------------------------------------------------
        public IXYZ P2OutSide
        {
            get { return new XYZ(this.mAxisOut.NewP2); }
        }

        #endregion
    }

    #endregion

    #region WALLARRAY
    /// <summary>
    /// Keeps wall ids only and turns them into Wall objects on demand.
    /// </summary>
    public class WallArray : IWallArray
    {
        private MDIParent mMDI;
        /// <summary>
        /// Public, and filled by callers. It starts empty, so Count is 0 until ids are added.
        /// </summary>
        public intCollection mIDs = new intCollection();

        public WallArray(MDIParent parent)
        {
            this.mMDI = parent;
        }

        #region Properties

        //-----------------------------------------------------------
        // int Count
        //-----------------------------------------------------------
        public int Count
        {
            get { return this.mIDs.Count; }
        }

        //-----------------------------------------------------------
        // IWall Item
        //-----------------------------------------------------------
        public IWall Item(int i)
        {
            // Every call builds a new Wall and re-reads the NcTree, so callers needing the same
            // wall repeatedly can keep the result. If the lookup throws, for example for an index
            // past the end of mIDs, a Wall built with id -1 is returned instead of an exception.
            try
            {
                return new Wall(this.mMDI, this.mIDs[i].mVal);
            }
            catch
            {
                return new Wall(this.mMDI, -1);
            }
        }

        #endregion

    }
    #endregion

}

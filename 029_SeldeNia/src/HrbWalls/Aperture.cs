/*
 * Holds the settings of one wall opening (size, parapet, lintel, parapet and filler timbers,
 * board, border and frame) and a list of wing rows, each holding wings, and derives the opening's
 * width and height from those rows. Width and Height work in two modes: in even mode the stored
 * value is split across the wings or rows, otherwise it is recomputed as a sum of wing widths or
 * row heights. AddWingRow and AddWing re-run these setters so the split stays current after each
 * addition. IsNewExchangeToCreate compares two openings, while GetListBorderLength and GetPolygons
 * turn the box and wing polygons from CmdApertureBase into border lengths and drawing items.
 * ReadValues fills the shared values from an NCTreeStructW node, and the methods with try blocks
 * log exceptions through Globals.AddError instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MCppLink;
using BeaverDll.Common;
using VelveRix.IHrbWall;
using SeldeNia.HrbCommands;
using SeldeNia.CommonHRB;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbWalls
{
    /// <summary>
    /// Because the class is marked Serializable, binary serialization stores every field except
    /// those marked NonSerialized, and after binary deserialization those two come back as 0 and
    /// false rather than their initializer values.
    /// </summary>
    [Serializable]
    public abstract class Aperture : IAperture
    {
        public object mTag;
        /// <summary>
        /// Rows of wings. The Width getter and setter in the uneven mode read only the first row's
        /// wings, while Height in the uneven mode sums all rows. The default constructor leaves
        /// this as an empty list, and a copy made from a null source leaves it null.
        /// </summary>
        private List<ApertureWingRow> mWingRows;
        public int mTreeID;

        private string mName;
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        private string mTypName;
        public string TypName
        {
            get { return mTypName; }
            set { mTypName = value; }
        }

        // Height...
        public bool mUseSameWingRowHeight = true;
        // Frame...
        public string mMaterialFrame = "NH I";
        // Board...
        public string mMaterialBoard = "NH II";
        public bool mCreateBoard = true;
        public double mBoardThick = 2;
        /// <summary>
        /// GetListBorderLength adds this to the overhang before the frame offset is applied.
        /// </summary>
        public double mBoardOverhang = 3;
        // Border...
        public string mMaterialBorder = "NH II";
        public bool mCreateBorder = true;
        public bool mCreateBOut = false;
        public bool mCreateBIn = false;
        public bool mBaseOnAttack = false;
        public double mBorderThick = 2;
        public bool mCreateBorderFront = true;
        public bool mCreateBorderFrontOutside = true;
        public bool mCreateBorderFrontInside = true;
        public double mBorderFrontThick = 2;
        public double mBorderFrontWidth = 10;
        public double mBorderFrontWidthTop = 16;

        public bool mLintelFromWall = false;

        /// <summary>
        /// This is the stored width. In even mode Width returns it unchanged, and otherwise Width
        /// overwrites it with the sum of the first row's wing widths each time it is read or set.
        /// </summary>
        protected double mApertureWidth = 101;
        /// <summary>
        /// This is the stored height. With mUseSameWingRowHeight set, Height returns it unchanged,
        /// and otherwise Height overwrites it with the sum of all row heights on each read or
        /// write.
        /// </summary>
        protected double mApertureHeight = 101;
        protected double mParapet = 90;
        protected double mLintel = 0;
        protected bool mFixParapetHeight = true;

        /// <summary>
        /// Because this field is NonSerialized, it is 0 after binary deserialization. ReadValues
        /// fills it from the tree node plus its parent's x offset.
        /// </summary>
        [NonSerialized]
        protected double mPositionInWall = 0;

        // Filling...
        protected double mLintelWidth = 6;
        protected double mParabetWidth = 6;
        protected double mFillerWidth = 6;

        protected double mSideStudWidth = 6;
        protected double mSideStudParabetWidth = 6;

        protected double mFreeLintelWidth = 4;
        protected double mFreeLintelHeight = 14;

        protected int mLintelCnt = 1;
        protected int mParabetCnt = 1;
        protected int mFillerCnt = 1;

        protected int mSideStudCnt = 0;
        protected int mSideStudParabetCnt = 0;

        protected int mFreeLintelCnt = 0;

        // Start A...
        [NonSerialized]
        protected bool mStartA = true;

        // Frame...
        protected bool mWithFrame = false;
        /// <summary>
        /// In GetListBorderLength this flag chooses between centring on the frame and adding
        /// mFrameDisplacement to the overhang.
        /// </summary>
        public bool mFrameCenter = true;
        public double mFrameDisplacement = 10;

        protected string mMakroPath = "";
        protected bool mUseStandard = false;

        protected bool mFreeLintelOutside = false;
        protected bool mFreeLintelAbove = false;

        /// <summary>
        /// Extra clearance per side. GetListBorderLength reads only the first entry's Left and
        /// Right, and IsNewExchangeToCreate compares all entries by index.
        /// </summary>
        public List<ApertureEnlargement> mEnlargements = new List<ApertureEnlargement>();

        /// <summary>
        /// The copy constructor carries over only mSeparate, mLintelEnlarge and mParabetEnlarge,
        /// into a fresh instance.
        /// </summary>
        public WoodPlateApertureParam mWoodPlateParam = new WoodPlateApertureParam();
      

        /// <summary>
        /// Per-layer log-cabin settings, null when there are none. mLayerIndexInWall in each entry
        /// counts from 1, because CheckLogcabinParam subtracts one before indexing the wall layers.
        /// </summary>
        public LogcabinApertureParam[] mLogParams;

        /// <summary>
        /// Each concrete opening implements this to load itself from the tree node aperID.
        /// ReadValues below reads the values shared by all openings.
        /// </summary>
        public abstract void SetApertureValuesFromTree(NCTreeStructW tree, int aperID, TimberFinderFromTree tf, Plugin plug, bool withTrimmerValues);

        /// <summary>
        /// Starts with an empty wing-row list. The null argument binds to the
        /// AddWingRow(ApertureWingRow) overload, because null cannot convert to bool, and that
        /// overload only creates the list. A first wing appears through AddWing or on the first use
        /// of mPlacard, mVertBarCount or mHoriBarCount.
        /// </summary>
        public Aperture()
        {
            AddWingRow(null);
        }
        /// <summary>
        /// Copy constructor. Wing rows, log params, enlargements and the wood-plate params are
        /// copied one by one. Every other field is copied by assignment, so reference fields such
        /// as mTag are shared with the source.
        /// </summary>
        public Aperture(Aperture aper)
        {
            // A null source leaves only the field initializers in place, and mWingRows stays null
            // because neither AddWingRow call below is reached.
            if (aper == null) return;
            MakroPath = aper.MakroPath;
            Name = aper.Name;
            TypName = aper.TypName;
            mApertureHeight = aper.mApertureHeight;
            mApertureWidth = aper.mApertureWidth;
            mBoardOverhang = aper.mBoardOverhang;
            mBoardThick = aper.mBoardThick;
            mBorderFrontThick = aper.mBorderFrontThick;
            mBorderFrontWidth = aper.mBorderFrontWidth;
            mBorderFrontWidthTop = aper.mBorderFrontWidthTop;
            mBorderThick = aper.mBorderThick;
            mCreateBoard = aper.mCreateBoard;
            mCreateBorder = aper.mCreateBorder;
            mCreateBOut = aper.mCreateBOut;
            mCreateBIn = aper.mCreateBIn;
            mBaseOnAttack = aper.mBaseOnAttack;
            mCreateBorderFront = aper.mCreateBorderFront;
            mCreateBorderFrontOutside = aper.mCreateBorderFrontOutside;
            mCreateBorderFrontInside = aper.mCreateBorderFrontInside;
            // For now this shares the source list. It is replaced below by a list of clones
            // whenever the source list is not null.
            mEnlargements = aper.mEnlargements;
            mFillerCnt = aper.mFillerCnt;
            mFillerWidth = aper.mFillerWidth;
            mFixParapetHeight = aper.mFixParapetHeight;
            mFrameCenter = aper.mFrameCenter;
            mFrameDisplacement = aper.mFrameDisplacement;
            mFrameHeight = aper.mFrameHeight;
            mFrameWidth = aper.mFrameWidth;
            mLintel = aper.mLintel;
            mLintelCnt = aper.mLintelCnt;
            mLintelWidth = aper.mLintelWidth;
            // For now this shares the source array. It is replaced below by an array of cloned
            // entries whenever the source array is not null.
            mLogParams = aper.mLogParams;
            mMaterialBoard = aper.mMaterialBoard;
            mMaterialBorder = aper.mMaterialBorder;
            mMaterialFrame = aper.mMaterialFrame;
            mParabetCnt = aper.mParabetCnt;
            mParabetWidth = aper.mParabetWidth;
            mParapet = aper.mParapet;
            mPositionInWall = aper.mPositionInWall;
            mSideStudCnt = aper.mSideStudCnt;
            mSideStudWidth = aper.mSideStudWidth;
            mSideStudParabetCnt = aper.mSideStudParabetCnt;
            mSideStudParabetWidth = aper.mSideStudParabetWidth;
            mStartA = aper.mStartA;
            mTag = aper.mTag;
            mTreeID = aper.mTreeID;
            // This must be set before the rows are added below, because AddWingRow re-runs the
            // Height setter, which checks this flag.
            mUseSameWingRowHeight = aper.mUseSameWingRowHeight;
            mUseStandard = aper.mUseStandard;
            mWithFrame = aper.mWithFrame;
            mFreeLintelAbove = aper.mFreeLintelAbove;
            mFreeLintelCnt = aper.mFreeLintelCnt;
            mFreeLintelHeight = aper.mFreeLintelHeight;
            mFreeLintelWidth = aper.mFreeLintelWidth;
            mFreeLintelOutside = aper.mFreeLintelOutside;
            mLintelFromWall = aper.mLintelFromWall;
            mWoodPlateParam = new WoodPlateApertureParam { mSeparate = aper.mWoodPlateParam.mSeparate, mLintelEnlarge = aper.mWoodPlateParam.mLintelEnlarge, mParabetEnlarge = aper.mWoodPlateParam.mParabetEnlarge };
            CreatePlacardHorizontal = aper.CreatePlacardHorizontal;
            CreatePlacardVertical = aper.CreatePlacardVertical;

            // Each row is cloned and added through AddWingRow, which re-applies Height after every
            // addition. With mUseSameWingRowHeight set and a height of 120, the first copied row
            // gets 120, and after the second both rows get 60.
            if (aper.mWingRows != null)
            {
                foreach (ApertureWingRow wr in aper.mWingRows)
                {
                    AddWingRow(new ApertureWingRow(wr));
                }
            }
            else
                AddWingRow(null);

            // Each entry is cloned through CloneParam, so the copy stops sharing the array
            // assigned above.
            if (aper.mLogParams != null)
            {
                int cnt = aper.mLogParams.Length;
                mLogParams = new LogcabinApertureParam[cnt];
                for (int i = 0; i < cnt; i++)
                {
                     mLogParams[i] = aper.mLogParams[i].CloneParam();
                }
            }
            // Each enlargement is cloned into a list of the same capacity. A null source list
            // leaves the field null, as assigned above.
            if (aper.mEnlargements != null)
            {
                mEnlargements = new List<ApertureEnlargement>(aper.mEnlargements.Count);
                foreach (ApertureEnlargement ae in aper.mEnlargements)
                {
                    mEnlargements.Add(ae.Clone());
                }
            }
        }

        /// <summary>
        /// Drops all log-cabin parameters as soon as one entry no longer matches the wall. That
        /// happens when its 1-based layer index lies beyond the layer count, the layer there is not
        /// a log-cabin layer, or the layer name differs. One mismatch clears the whole array, not
        /// just that entry. With no parameters, no wall or no layer collection, the method does
        /// nothing.
        /// </summary>
        internal void CheckLogcabinParam(HRBWall w)
        {
            try
            {
                if (mLogParams == null || w == null) return;
                // Prüfen ob der Parameter in der Wand noch vorhanden ist....
                LayerParamObjectCollection l = w.myLayers;
                if (l == null) return;
                int cnt = mLogParams.Length;
                for (int i = 0; i < cnt; i++)
                {
                    // For example, mLayerIndexInWall 3 reads wall layer index 2. With only two
                    // layers the count is 2, so index 2 is out of range and the parameters are
                    // cleared.
                    int li = mLogParams[i].mLayerIndexInWall - 1;
                    if (li >= l.Count)
                    {
                        mLogParams = null;
                        return;
                    }
                    if (l[li].LayerTyp != eILayerTypes.logcabin)
                    {
                        mLogParams = null;
                        return;
                    }
                    if (mLogParams[i].mLayerName != l[li].LayerName)
                    {
                        mLogParams = null;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged, and mLogParams keeps whatever state it had reached.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Appends one enlargement with the given side values. Earlier entries are left as they
        /// are, so repeated calls add further entries.
        /// </summary>
        public void AddEnlargement(double left, double right, double bottom, double top)
        {
            ApertureEnlargement u = new ApertureEnlargement();
            u.Left = left;
            u.Right = right;
            u.Bottom = bottom;
            u.Top = top;
            mEnlargements.Add(u);
        }

        /// <summary>
        /// Replaces the list rather than clearing it, so a list still referenced elsewhere, such as
        /// a copy's source, keeps its entries.
        /// </summary>
        public void ClearEnlargements()
        {
            mEnlargements = new List<ApertureEnlargement>();
        }

        /// <summary>
        /// Prüft ob die Öffnung in beiden Zeilen gleich breit ist.
        /// </summary>
        /// <returns></returns>
        /// <summary>
        /// The first wing of the opening; one is added when the opening has none
        /// </summary>
        private ApertureWing FirstWing()
        {
            // Creates the first wing when there are no rows or the first row is empty. AddWing
            // with placard 0 gives that wing no placard but sets CreatePlacardHorizontal and
            // CreatePlacardVertical to true, so merely reading mPlacard or a bar count on an empty
            // opening changes those two flags.
            if (mWingRows == null || mWingRows.Count == 0 || mWingRows[0].Wings.Count == 0)
                AddWing(false, 0, 0, 0);
            return mWingRows[0].Wings[0];
        }

        /// <summary>
        /// Placard of the opening taken as one wing (the placard of its first wing)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public eAperPlacard mPlacard
        {
            get { return FirstWing().mPlacard; }
            set { FirstWing().mPlacard = value; }
        }

        /// <summary>
        /// Vertical bars of the opening taken as one wing (those of its first wing)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int mVertBarCount
        {
            get { return FirstWing().CountVertBar; }
            set { FirstWing().CountVertBar = value; }
        }

        /// <summary>
        /// Horizontal bars of the opening taken as one wing (those of its first wing)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int mHoriBarCount
        {
            get { return FirstWing().CountHoriBar; }
            set { FirstWing().CountHoriBar = value; }
        }

        /// <summary>
        /// Returns true unless some row has mUseSameWingWidth cleared. A null or empty row list
        /// counts as true, and so does a logged exception. Width uses this result to choose between
        /// splitting and summing.
        /// </summary>
        public bool UseSameWingWidth()
        {
            try
            {
                if (mWingRows == null) return true;
                foreach (ApertureWingRow wr in mWingRows)
                {
                    if (!wr.mUseSameWingWidth) return false;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }

        public bool GetStartA()
        {
            return mStartA;
        }
        public void SetStartA(bool startA)
        {
            mStartA = startA;
        }

        /// <summary>
        /// These placard flags apply to the whole opening. AddWing sets both together from its
        /// placard argument, and ReadValues reads them from the vPlacard and hPlacard attributes.
        /// </summary>
        public bool CreatePlacardHorizontal
        {
            get;
            set;
        }

        public bool CreatePlacardVertical
        {
            get;
            set;
        }

        /// <summary>
        /// When every row splits its width evenly, the stored width is returned as is. Otherwise
        /// the width is the sum of the first row's wings and is written back to mApertureWidth, so
        /// wings of 40 and 61 give 101. Rows after the first are not consulted.
        /// </summary>
        public double Width
        {
            get
            {
                if (UseSameWingWidth())
                    return mApertureWidth;
                else
                {
                    mApertureWidth = 0;
                    // This branch runs only with a non-null row list, because UseSameWingWidth
                    // returns true for null.
                    foreach (ApertureWing wi in mWingRows[0].Wings)
                        mApertureWidth += wi.Width;
                    return mApertureWidth;
                }
            }
            // In even mode each row's wings get the value divided by that row's wing count: 101
            // over two wings gives 50.5 each, and a row with one wing gets 101. A row with no
            // wings divides by zero, which for double gives infinity, but its loop then assigns
            // nothing. In the other mode the given value is ignored and the width is re-summed
            // from the first row.
            set
            {
                if (UseSameWingWidth())
                {
                    mApertureWidth = value;
                    foreach (ApertureWingRow wr in mWingRows)
                    {
                        double wi = mApertureWidth / wr.Wings.Count;
                        foreach (ApertureWing w in wr.Wings)
                            w.Width = wi;
                    }
                }
                else
                {
                    mApertureWidth = 0;
                    foreach (ApertureWing wi in mWingRows[0].Wings)
                        mApertureWidth += wi.Width;
                }
            }
        }

        /// <summary>
        /// Mirrors Width over rows. With mUseSameWingRowHeight set, the stored height is returned.
        /// Otherwise the height is the sum of all row heights, so rows of 80 and 40 give 120,
        /// written back to mApertureHeight.
        /// </summary>
        public double Height
        {
            get
            {
                if (mUseSameWingRowHeight)
                    return mApertureHeight;
                else
                {
                    mApertureHeight = 0;
                    foreach (ApertureWingRow wr in mWingRows)
                        mApertureHeight += wr.Height;
                    return mApertureHeight;
                }
            }
            // Even mode gives each row an equal share, so 120 over two rows is 60 each. With no
            // rows the quotient is infinity, but nothing is assigned. In the other mode the value
            // is ignored and the height is re-summed.
            set
            {
                if (mUseSameWingRowHeight)
                {
                    mApertureHeight = value;
                    double wrh = mApertureHeight / mWingRows.Count;
                    foreach (ApertureWingRow wr in mWingRows)
                        wr.Height = wrh;
                }
                else
                {
                    mApertureHeight = 0;
                    foreach (ApertureWingRow wr in mWingRows)
                        mApertureHeight += wr.Height;
                }
            }
        }
        public double Parapet
        {
            get { return mParapet; }
            set { mParapet = value; }
        }
        public bool FixParapetHeight
        {
            get { return mFixParapetHeight; }
            set { mFixParapetHeight = value; }
        }
        public double PositionInWall
        {
            get { return mPositionInWall; }
            set { mPositionInWall = value; }
        }

        public double ParabetWidth
        {
            get { return mParabetWidth; }
            set { mParabetWidth = value; }
        }
        public double LintelWidth
        {
            get { return mLintelWidth; }
            set { mLintelWidth = value; }
        }
        public double FillerWidth
        {
            get { return mFillerWidth; }
            set { mFillerWidth = value; }
        }

        public double SideStudWidth
        {
            get { return mSideStudWidth; }
            set { mSideStudWidth = value; }
        }
        public int SideStudCnt
        {
            get { return mSideStudCnt; }
            set { mSideStudCnt = value; }
        }

        public double SideStudParabetWidth
        {
            get { return mSideStudParabetWidth; }
            set { mSideStudParabetWidth = value; }
        }
        public int SideStudParabetCnt
        {
            get { return mSideStudParabetCnt; }
            set { mSideStudParabetCnt = value; }
        }

        public int FillerCnt
        {
            get { return mFillerCnt; }
            set { mFillerCnt = value; }
        }
        public int ParabetCnt
        {
            get { return mParabetCnt; }
            set { mParabetCnt = value; }
        }
        public int LintelCnt
        {
            get { return mLintelCnt; }
            set { mLintelCnt = value; }
        }

        public double FreeLintelWidth
        {
            get { return mFreeLintelWidth; }
            set { mFreeLintelWidth = value; }
        }
        public double FreeLintelHeight
        {
            get { return mFreeLintelHeight; }
            set { mFreeLintelHeight = value; }
        }
        public int FreeLintelCnt
        {
            get { return mFreeLintelCnt; }
            set { mFreeLintelCnt = value; }
        }
        public bool FreeLintelAbove
        {
            get { return mFreeLintelAbove; }
            set { mFreeLintelAbove = value; }
        }
        public bool FreeLintelOutside
        {
            get { return mFreeLintelOutside; }
            set { mFreeLintelOutside = value; }
        }



        /// <summary>
        /// New wings created by both AddWingRow(bool, ...) and AddWing(bool, ...) copy this default
        /// frame size. GetPolygons uses it unless a wing is marked IsIndividually.
        /// GetListBorderLength uses the width unless a window has an individually framed wing.
        /// </summary>
        public double mFrameWidth = 7;
        public double mFrameHeight = 7;
        public bool WithFrame
        {
            get { return mWithFrame; }
            set { mWithFrame = value; }
        }




        public bool CreateBoard
        {
            get { return mCreateBoard; }
            set { mCreateBoard = value; }
        }

        public bool CreateBorder
        {
            get { return mCreateBorder; }
            set { mCreateBorder = value; }
        }
        public bool CreateBOut
        {
            get { return mCreateBOut; }
            set { mCreateBOut = value; }
        }
        public bool CreateBIn
        {
            get { return mCreateBIn; }
            set { mCreateBIn = value; }
        }
        public bool BaseOnAttack
        {
            get { return mBaseOnAttack; }
            set { mBaseOnAttack = value; }
        }

        public bool CreateBorderFront
        {
            get { return mCreateBorderFront; }
            set { mCreateBorderFront = value; }
        }
        public bool CreateBorderFrontOutside
        {
            get { return mCreateBorderFrontOutside; }
            set { mCreateBorderFrontOutside = value; }
        }

        public bool CreateBorderFrontInside
        {
            get { return mCreateBorderFrontInside; }
            set { mCreateBorderFrontInside = value; }
        }
        public double FrameWidth
        {
            get { return mFrameWidth; }
            set { mFrameWidth = value; }
        }
        public double FrameHeight
        {
            get { return mFrameHeight; }
            set { mFrameHeight = value; }
        }
        public string MakroPath
        {
            get { return mMakroPath; }
            set { mMakroPath = value; }
        }
        public bool UseStandard
        {
            get { return mUseStandard; }
            set { mUseStandard = value; }
        }
        /// <summary>
        /// Hands out the live list, so changes made through it skip the Height and Width
        /// redistribution that AddWingRow and AddWing perform.
        /// </summary>
        public List<ApertureWingRow> WingRows
        {
            get { return mWingRows; }
            set { mWingRows = value; }
        }

        /// <summary>
        /// Creates the list if needed, and a null row stops there. A real row is appended, then
        /// Height is set to its own stored value. In even mode that splits mApertureHeight across
        /// all rows again, and otherwise it re-sums the row heights. Wing widths are left
        /// untouched.
        /// </summary>
        public void AddWingRow(ApertureWingRow row)
        {
            if (mWingRows == null)
                mWingRows = new List<ApertureWingRow>();
            if (row == null) return;
            mWingRows.Add(row);
            Height = mApertureHeight;
        }
        /// <summary>
        /// Appends wing to row, first adding row to the opening if it is not there yet; a null row
        /// or wing does nothing. Height is re-applied before the wing copies row.Height, so the
        /// wing gets the row's share after the split. Width is then re-applied, and in even mode
        /// 101 over a row that now has two wings gives 50.5 each.
        /// </summary>
        public void AddWing(ApertureWingRow row, ApertureWing wing)
        {
            if (row == null || wing == null) return;
            if (!mWingRows.Contains(row))
            {
                mWingRows.Add(row);
                Height = mApertureHeight;
            }
            wing.Height = row.Height;
            row.Wings.Add(wing);
            Width = mApertureWidth;
        }
        /// <summary>
        /// Returns true as soon as any wing in any row has a form other than rectangle. A null row
        /// list makes the foreach throw, and the exception is logged with false as the result.
        /// </summary>
        public bool WithSpecialForm()
        {
            try
            {
                foreach (ApertureWingRow wr in mWingRows)
                {
                    foreach (ApertureWing w in wr.Wings)
                    {
                        if (w.Form != eApertureForm.rectangle)
                            return true;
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
        /// The type test also returns true for any class derived from Window.
        /// </summary>
        public bool IsWindow()
        {
            if (this is Window)
                return true;
            return false;
        }

        /// <summary>
        /// Appends a new row holding one wing sized to the whole opening, mApertureHeight by
        /// mApertureWidth, with the default frame size, opener on and no door handle rod. Unlike
        /// the row overload it does not call the Height setter, so existing rows keep their heights
        /// and the new row gets the full height. A call with no argument resolves here.
        /// </summary>
        public void AddWingRow(bool withPoly = false, List<VecXYZ> polyPnts = null)
        {
            if (mWingRows == null)
                mWingRows = new List<ApertureWingRow>();
            ApertureWingRow wr = new ApertureWingRow();
            wr.Height = mApertureHeight;
            wr.mUseSameWingWidth = true;
            wr.Wings.Add(new ApertureWing());
            wr.Wings[0].CreateOpener = true;
            wr.Wings[0].mHeightForm = mApertureHeight;
            wr.Wings[0].mWidthForm = mApertureWidth;
            wr.Wings[0].Height = mApertureHeight;
            wr.Wings[0].Width = mApertureWidth;
            wr.Wings[0].IsIndividually = false;
            wr.Wings[0].FrameWidth = mFrameWidth;
            wr.Wings[0].FrameHeight = mFrameHeight;

            wr.Wings[0].CreateDoorHandleRod = false;
            wr.Wings[0].ValueDoorHandleRod = 0;
            // withPoly only switches the form to free. polyPnts is stored either way, so a list
            // passed with withPoly false still ends up on the wing.
            if (withPoly)
                wr.Wings[0].Form = eApertureForm.free;
            wr.Wings[0].PolyPnts = polyPnts;
            mWingRows.Add(wr);
        }
        /// <summary>
        /// Adds one wing sized to the full opening to the first row. clearWingRows or a null list
        /// starts over with a new list and a new row, an empty list gets a new row, and otherwise
        /// the existing first row is extended. Widths of the other wings in that row are not
        /// redistributed here.
        /// </summary>
        public void AddWing(bool clearWingRows, int placard, int cntVertBars, int cntHoriBars)
        {
            try
            {
                ApertureWingRow wr = null;
                if (clearWingRows || mWingRows == null)
                {
                    mWingRows = new List<ApertureWingRow>();
                    wr = new ApertureWingRow();
                    wr.Height = mApertureHeight;
                    wr.mUseSameWingWidth = true;
                }
                else
                {
                    if (mWingRows.Count == 0)
                    {
                        wr = new ApertureWingRow();
                        wr.Height = mApertureHeight;
                        wr.mUseSameWingWidth = true;
                    }
                    else
                        wr = mWingRows[0];
                }
                ApertureWing wi = new ApertureWing();
                // Wichtig für den Export...
                wi.CreateOpener = true;
                wi.mHeightForm = mApertureHeight;
                wi.mWidthForm = mApertureWidth;
                wi.Height = mApertureHeight;
                wi.Width = mApertureWidth;
                wi.IsIndividually = false;
                wi.FrameWidth = mFrameWidth;
                wi.FrameHeight = mFrameHeight;
                wi.CountHoriBar = cntHoriBars;
                wi.CountVertBar = cntVertBars;

                wi.CreateDoorHandleRod = false;
                wi.ValueDoorHandleRod = 0;

                // Placard 1 maps to left_inside, 2 to right_inside, and any other value to
                // nothing. Separately, -1 clears both opening-wide placard flags and every other
                // value sets both, so 0 gives a wing without a placard but with both flags on.
                switch (placard)
                {
                    case 1: wi.mPlacard = eAperPlacard.left_inside; break;
                    case 2: wi.mPlacard = eAperPlacard.right_inside; break;
                    default: wi.mPlacard = eAperPlacard.nothing; break;
                }
                if (placard == -1)
                    CreatePlacardHorizontal = CreatePlacardVertical = false;
                else
                    CreatePlacardHorizontal = CreatePlacardVertical = true;

                wr.Wings.Add(wi);
                // A new row is attached here only after the wing is in it, since an existing first
                // row is already in the list.
                if (clearWingRows || mWingRows.Count == 0) mWingRows.Add(wr);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns true when this opening differs from withApert in its geometry. When nothing
        /// differs and showMessage is set, the user is asked, and Yes also gives true. A logged
        /// exception yields true as well.
        /// </summary>
        public bool IsNewExchangeToCreate(Aperture withApert, Plugin plugInHRB, bool showMessage = true)
        {
            try
            {
                bool doIt = false;
                // Size, parapet and position are compared after rounding to two decimals, so
                // 100.004 and 100.0 both become 100.00 and count as equal. Parapet, lintel and
                // filler widths and counts are compared exactly. The else-if chain stops at the
                // first group that differs.
                if (Math.Round(Width, 2) != Math.Round(withApert.Width, 2) || Math.Round(Height, 2) != Math.Round(withApert.Height, 2) || Math.Round(Parapet, 2) != Math.Round(withApert.Parapet, 2) ||
                    Math.Round(PositionInWall, 2) != Math.Round(withApert.PositionInWall, 2))
                    doIt = true;
                else if (ParabetWidth != withApert.ParabetWidth || ParabetCnt != withApert.ParabetCnt) doIt = true;
                else if (LintelWidth != withApert.LintelWidth || LintelCnt != withApert.LintelCnt) doIt = true;
                else if (mFillerWidth != withApert.mFillerWidth || mFillerCnt != withApert.mFillerCnt) doIt = true;
                else if (Math.Round(mSideStudParabetWidth, 2) != Math.Round(withApert.mSideStudParabetWidth, 2) || mSideStudParabetCnt != withApert.mSideStudParabetCnt) doIt = true;
                // FreeLintel...
                else if (mFreeLintelCnt != withApert.FreeLintelCnt ||
                    Math.Round(mFreeLintelHeight, 2) != Math.Round(withApert.mFreeLintelHeight, 2) ||
                    Math.Round(FreeLintelWidth, 2) != Math.Round(withApert.FreeLintelWidth, 2)) doIt = true;

                // Enlargements...
                else
                {
                    // The remaining groups (enlargements, log-cabin parameters, wings) are all
                    // checked, even after one has already differed, and they only ever set doIt to
                    // true. Enlargements are matched by index, so the same entries in another
                    // order count as a change.
                    if (mEnlargements.Count != withApert.mEnlargements.Count) doIt = true;
                    else
                    {
                        for (int i = 0; i < mEnlargements.Count; i++)
                        {
                            if (mEnlargements[i].Bottom != withApert.mEnlargements[i].Bottom) doIt = true;
                            if (mEnlargements[i].Left != withApert.mEnlargements[i].Left) doIt = true;
                            if (mEnlargements[i].Right != withApert.mEnlargements[i].Right) doIt = true;
                            if (mEnlargements[i].Top != withApert.mEnlargements[i].Top) doIt = true;
                        }
                    }
                    // Logcabins...
                    if (mLogParams == null)
                    {
                        // A parameter array present on only one side counts as a change.
                        if (withApert.mLogParams != null) doIt = true;
                    }
                    else
                    {
                        // When withApert has no parameters the result is true either way.
                        if (withApert.mLogParams == null) doIt = true;
                        if (mLogParams.Length != withApert.mLogParams.Length) doIt = true;
                        else
                        {
                            for (int i = 0; i < mLogParams.Length; i++)
                            {
                                // Every entry is compared field by field by exact equality,
                                // including each slideway value.
                                if (mLogParams[i].mLayerIndexInWall != withApert.mLogParams[i].mLayerIndexInWall) doIt = true;
                                if (mLogParams[i].m_dMinDepth != withApert.mLogParams[i].m_dMinDepth) doIt = true;
                                if (mLogParams[i].m_lPlaceSawCut != withApert.mLogParams[i].m_lPlaceSawCut) doIt = true;

                                if (mLogParams[i].m_Slideways.m_IsFrontWork != withApert.mLogParams[i].m_Slideways.m_IsFrontWork) doIt = true;
                                if (mLogParams[i].m_Slideways.m_OnLeftSide != withApert.mLogParams[i].m_Slideways.m_OnLeftSide) doIt = true;
                                if (mLogParams[i].m_Slideways.m_OnRightSide != withApert.mLogParams[i].m_Slideways.m_OnRightSide) doIt = true;
                                if (mLogParams[i].m_Slideways.m_OverhangBottom != withApert.mLogParams[i].m_Slideways.m_OverhangBottom) doIt = true;
                                if (mLogParams[i].m_Slideways.m_OverhangTop != withApert.mLogParams[i].m_Slideways.m_OverhangTop) doIt = true;
                                if (mLogParams[i].m_Slideways.m_Rabbet != withApert.mLogParams[i].m_Slideways.m_Rabbet) doIt = true;
                                if (mLogParams[i].m_Slideways.m_SizeY != withApert.mLogParams[i].m_Slideways.m_SizeY) doIt = true;
                                if (mLogParams[i].m_Slideways.m_SizeZ != withApert.mLogParams[i].m_Slideways.m_SizeZ) doIt = true;
                            }
                        }
                    }
                    // Wings...
                    if (WingRows.Count != withApert.WingRows.Count) doIt = true;
                    else
                    {
                        for (int i = 0; i < WingRows.Count; i++)
                        {
                            // If this row has more wings than the other, the row counts as changed
                            // only when one of its own wings is not rectangular. With equal
                            // counts, the form and both form sizes of each wing are compared
                            // pairwise. Fewer wings here always count as a change.
                            if (WingRows[i].Wings.Count > withApert.WingRows[i].Wings.Count)
                            {
                                for (int j = 0; j < WingRows[i].Wings.Count; j++)
                                {
                                    if (WingRows[i].Wings[j].Form != eApertureForm.rectangle) doIt = true;
                                }
                            }
                            else
                            {
                                if (WingRows[i].Wings.Count != withApert.WingRows[i].Wings.Count) doIt = true;
                                else
                                {
                                    for (int j = 0; j < WingRows[i].Wings.Count; j++)
                                    {
                                        if (WingRows[i].Wings[j].Form != withApert.WingRows[i].Wings[j].Form ||
                                            WingRows[i].Wings[j].mHeightForm != withApert.WingRows[i].Wings[j].mHeightForm ||
                                            WingRows[i].Wings[j].mWidthForm != withApert.WingRows[i].Wings[j].mWidthForm) doIt = true;
                                    }
                                }
                            }
                        }
                    }
                }
                if (!doIt && showMessage)
                {
                    // The dialog texts come from the plugin's resource manager under the keys
                    // createExchangeText and createExchangeCaption.
                    if (MessageBox.Show(plugInHRB.GetStringFromResMan("createExchangeText"), plugInHRB.GetStringFromResMan("createExchangeCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                        doIt = true;
                }
                return doIt;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return true;
        }


        /// <summary>
        /// Returns one length per box-polygon edge that runs left to right. Each length is measured
        /// from the start point, shifted left by the first enlargement's Left, to the end point,
        /// shifted right by its Right. Edges with an x difference under 0.01 and edges running
        /// right to left are skipped. On an exception the error is logged and an empty list is
        /// returned.
        /// </summary>
        public List<double> GetListBorderLength()
        {
            try
            {
                List<double> dList = new List<double>();

                double fw = FrameWidth;

                // Tür oder Bogenöffnung mit Flügel?
                if (this is Window)
                {
                    // For windows, the widest FrameWidth among wings marked IsIndividually
                    // replaces the opening's frame width. The value -1 means none was found, which
                    // leaves FrameWidth in place.
                    double widest = -1;
                    foreach (ApertureWingRow wr in WingRows)
                    {
                        foreach (ApertureWing wi in wr.Wings)
                        {
                            if (wi.IsIndividually)
                            {
                                if (widest < wi.FrameWidth)
                                    widest = wi.FrameWidth;
                            }
                        }
                    }
                    if (widest != -1)
                        fw = widest;
                }

                // For example, Width 101, frame width 7, overhang 3 and mFrameCenter set give an
                // overhang of 3 + 49.5 - 3.5 = 49 and y = 49.5 - 49 + 3 = 3.5. With mFrameCenter
                // cleared and a displacement of 10, the overhang is 13 and y is 39.5. y becomes
                // the z of both endpoints.
                double overhang = mBoardOverhang;

                if (mFrameCenter)
                    overhang += (Width - 2.0) * 0.5 - fw * 0.5;
                else
                    overhang += mFrameDisplacement;

                double y = (Width - 2.0) * 0.5 - overhang + mBoardOverhang;

                PolygonW p = CmdApertureBase.getBoxPolygon(this);

                // Wenn Rahmen dann Parapetbreite berücksichtigen...
                double pl = 0;
                double pr = 0;
                // Enlargements are ignored for openings with any non-rectangular wing, and
                // otherwise only the first entry counts.
                if (mEnlargements != null && mEnlargements.Count != 0 && !WithSpecialForm())
                {
                    pl = mEnlargements[0].Left;
                    pr = mEnlargements[0].Right;
                }

                for (int j = 0; j < p.Count; j++)
                {
                    PolyPointW ppi;
                    // The last point pairs with the first, which closes the polygon.
                    if (j == p.Count - 1)
                        ppi = p.Item(0);
                    else
                        ppi = p.Item(j + 1);

                    if (Math.Abs(p.Item(j).X - ppi.X) < 0.01)
                        continue;
                    if (ppi.X < p.Item(j).X)
                        continue;

                    // For example, an edge from x 0 to x 101 with Left 2 and Right 3 is measured
                    // between x -2 and x 104.
                    VecXYZ v1 = new VecXYZ(-pl + p.Item(j).X, p.Item(j).Y, y);
                    VecXYZ v2 = new VecXYZ(pr + ppi.X, ppi.Y, y);
                    dList.Add(v1.GetDistanceTo(v2));

                }
                return dList;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return new List<double>();
        }


        /// <summary>
        /// Builds drawing items for a front view. Each entry is a List&lt;object&gt; holding either
        /// a polygon with an int (0 or 1) or a single LineXY. The box comes first. Then, for each
        /// polygon from CmdApertureBase.MakePolygons, it adds the mirrored outline, the framed area
        /// (split into panes by glazing bars where set) and opening or sliding symbols with
        /// handles. viewInside only affects handles and plates. On an exception the error is logged
        /// and null is returned, not an empty list.
        /// </summary>
        public List<List<object>> GetPolygons(bool viewInside)
        {
            try
            {
                List<List<object>> retPoly = new List<List<object>>();

                PolygonW box = CmdApertureBase.getBoxPolygon(this);
                PolygonArrayW parr = CmdApertureBase.MakePolygons(this);
                retPoly.Add(new List<object>() { box, 0 });
                int wi = 0;
                List<ApertureWing> wings = new List<ApertureWing>();
                // Wings are collected in reverse order while wi counts down from the total, so the
                // first polygon without flag 200 gets the first wing of the first row. For
                // example, wings A and B become [B, A]: the first such polygon picks index 1 (A)
                // and the next picks index 0 (B).
                foreach (ApertureWingRow wr in this.mWingRows)
                {
                    foreach (ApertureWing fwi in wr.Wings)
                    {
                        wings.Insert(0, fwi);
                    }
                }
                wi = wings.Count;
                for (int ii = 0; ii < parr.Count; ii++)
                {
                    PolygonW poly = parr.Item(ii);
                    // A polygon flagged 200 does not advance wi, so it is paired with the same
                    // wing as the polygon before it.
                    if (poly.Flag != 200) wi--;
                    ApertureWing wii = wings[wi];

                    PolygonW polyFrame = new PolygonW();
                    // Mit höhe verschieben...
                    List<VecXYZ> pPoly = new List<VecXYZ>();
                    for (int i = 0; i < poly.Count; i++)
                    {
                        // Y is mirrored against the opening height, so with Height 120 a point at
                        // Y 0 maps to 120 and one at Y 120 maps to 0.
                        pPoly.Add(new VecXYZ(poly.Item(i).X, Math.Abs(poly.Item(i).Y - Height), 0));
                        polyFrame.Add(new PolyPointW(poly.Item(i).X, Math.Abs(poly.Item(i).Y - Height), 0));
                    }
                    pPoly.Add(new VecXYZ(poly.Item(0).X, Math.Abs(poly.Item(0).Y - Height), 0));
                    polyFrame.Flag = poly.Flag;
                    retPoly.Add(new List<object>() { polyFrame, 0 });


                    List<System.Drawing.Point> points = new List<System.Drawing.Point>();
                    for (int i = 1; i < pPoly.Count; i++)
                    {
                        // Wenn 2 punkte gleich sind wird auch der Text nicht angezeigt - deshalb hier noch rausfiltern...
                        if (pPoly[i].GetDistanceTo(pPoly[i - 1]) < 0.001)
                            continue;
                        points.Add(new System.Drawing.Point((int)pPoly[i].X + 55, (int)pPoly[i].Y + 55));
                    }

                    // The framed area starts as a copy, so polyFrame keeps the unframed shape that
                    // the bar spacing below is measured on.
                    PolygonW polyFrameNew = polyFrame.Clone();

                    if (WithFrame)
                    {
                        double fw = FrameWidth;
                        double fh = FrameHeight;
                        // A wing marked IsIndividually supplies its own frame sizes.
                        if (wii.IsIndividually)
                        {
                            fw = wii.FrameWidth;
                            fh = wii.FrameHeight;
                        }
                        // Door do not give offset...
                        if (wii.SetAsWindow || this is Window)
                            polyFrameNew = polyFrameNew.GetOffsetPolygon(fw);
                        else
                        {
                            // For doors the frame width goes only into the Z of points 0, 2 and 3,
                            // and GetOffsetPolygon is then called without a distance. Point 1
                            // keeps its own Z.
                            polyFrameNew.Item(0).Z = fw;
                            polyFrameNew.Item(2).Z = fw;
                            polyFrameNew.Item(3).Z = fw;
                            polyFrameNew = polyFrameNew.GetOffsetPolygon();
                        }
                    }
                    // doNoDoor is false only for a Door whose wing is not SetAsWindow. Such wings
                    // get no glazing bars and take the door branch below.
                    bool doNoDoor = true;
                    if (this is Door && !wii.SetAsWindow)
                        doNoDoor = false;
                    polyFrameNew.Flag = poly.Flag;

                    if (doNoDoor)
                    {
                        if (wii.CountHoriBar != 0 || wii.CountVertBar != 0)
                        {
                            // Teilen für Sprossung...
                            PolygonArrayW array = new PolygonArrayW();
                            if (wii.CountHoriBar > 0)
                            {

                                double fIXmin = polyFrame.Get_Xmin();
                                double fIXmax = polyFrame.Get_Xmax();
                                double fIYmin = polyFrame.Get_Ymin();
                                double fIYmax = polyFrame.Get_Ymax() - fIYmin;
                                // Horizontal bars are 3 units thick and spaced evenly over the
                                // unframed height. For a height of 100 and 2 bars, ystep is (100 -
                                // 6) / 3 = 31.33, giving bars from 31.33 to 34.33 and from 65.67
                                // to 68.67 above Ymin.
                                double ystep = (polyFrame.Get_Ymax() - polyFrame.Get_Ymin() - 3 * wings[wi].CountHoriBar) / (wings[wi].CountHoriBar + 1);
                                for (int h = 0; h < wings[wi].CountHoriBar; h++)
                                {
                                    fIYmin += ystep;
                                    PolygonW polyS = new PolygonW();
                                    polyS.Add(new PolyPointW(fIXmin, fIYmin));
                                    polyS.Add(new PolyPointW(fIXmax, fIYmin));
                                    polyS.Add(new PolyPointW(fIXmax, fIYmin + 3));
                                    polyS.Add(new PolyPointW(fIXmin, fIYmin + 3));
                                    array.Add(polyS);
                                    fIYmin += 3;
                                }
                            }
                            // The horizontal bars are cut out of the framed area first. If that
                            // leaves nothing, the whole framed area is used for the vertical cut.
                            PolygonArrayW array2 = PolygonW.BoolDifference(polyFrameNew, array, false);
                            // Teilen für Sprossung...
                            array = new PolygonArrayW();
                            if (wii.CountVertBar > 0)
                            {
                                double fIYmin = polyFrame.Get_Ymin();
                                double fIYmax = polyFrame.Get_Ymax();
                                double fIXmin = polyFrame.Get_Xmin();
                                double fIXmax = polyFrame.Get_Xmax() - fIXmin;
                                // Vertical bars use the same 3-unit spacing across the width. A
                                // width of 100 with 1 bar gives xstep (100 - 3) / 2 = 48.5, a bar
                                // from 48.5 to 51.5 past Xmin.
                                double xstep = (polyFrame.Get_Xmax() - polyFrame.Get_Xmin() - 3 * wings[wi].CountVertBar) / (wings[wi].CountVertBar + 1);
                                for (int h = 0; h < wings[wi].CountVertBar; h++)
                                {
                                    fIXmin += xstep;
                                    PolygonW polyS = new PolygonW();
                                    polyS.Add(new PolyPointW(fIXmin, fIYmin));
                                    polyS.Add(new PolyPointW(fIXmin + 3, fIYmin));
                                    polyS.Add(new PolyPointW(fIXmin + 3, fIYmax));
                                    polyS.Add(new PolyPointW(fIXmin, fIYmax));
                                    array.Add(polyS);
                                    fIXmin += 3;
                                }
                            }
                            if (array2 == null || array2.Count == 0)
                            {
                                array2 = new PolygonArrayW();
                                array2.Add(polyFrameNew);
                            }
                            for (int t = 0; t < array2.Count; t++)
                            {
                                // Each piece left after the horizontal cut is cut again by the
                                // vertical bars, and the resulting panes are flagged -1 and tagged
                                // 1. A piece whose cut yields nothing adds the whole framed area
                                // instead.
                                PolygonArrayW array3 = PolygonW.BoolDifference(array2.Item(t), array, false);
                                if (array3 != null && array3.Count > 0)
                                {
                                    for (int u = 0; u < array3.Count; u++)
                                    {
                                        PolygonW f = array3.Item(u);
                                        f.Flag = -1;
                                        retPoly.Add(new List<object>() { f, 1 });
                                    }
                                }
                                else
                                    retPoly.Add(new List<object>() { polyFrameNew, 1 });
                            }
                        }
                        else
                            retPoly.Add(new List<object>() { polyFrameNew, 1 });
                    }
                    else
                    {
                        // In the door branch the framed area is tagged 0. All directly following
                        // polygons flagged 200 are then mirrored, tagged 1 and consumed by
                        // advancing ii, so the outer loop does not process them again.
                        if (polyFrameNew != null) retPoly.Add(new List<object>() { polyFrameNew, 0 });
                        while (ii < parr.Count - 1 && parr.Item(ii + 1).Flag == 200)
                        {
                            polyFrame = new PolygonW();
                            // Mit höhe verschieben...
                            pPoly = new List<VecXYZ>();
                            for (int j = 0; j < parr.Item(ii + 1).Count; j++)
                            {
                                pPoly.Add(new VecXYZ(parr.Item(ii + 1).Item(j).X, Math.Abs(parr.Item(ii + 1).Item(j).Y - Height), 0));
                                polyFrame.Add(new PolyPointW(parr.Item(ii + 1).Item(j).X, Math.Abs(parr.Item(ii + 1).Item(j).Y - Height), 0));
                            }
                            pPoly.Add(new VecXYZ(parr.Item(ii + 1).Item(0).X, Math.Abs(parr.Item(ii + 1).Item(0).Y - Height), 0));
                            polyFrame.Flag = parr.Item(ii + 1).Flag;
                            retPoly.Add(new List<object>() { polyFrame, 1 });
                            ii++;
                        }
                    }
                    // Texte erstellen. Die boxen sind ja nur bis zum ende der verstrebung - deshalb nutzt man dafür polyframe einfach ist besser...
                    int xmin = (int)polyFrameNew.Get_Xmin();
                    int xmax = (int)polyFrameNew.Get_Xmax();
                    int ymin = (int)polyFrameNew.Get_Ymin();
                    int ymax = (int)polyFrameNew.Get_Ymax();

                    int styp = poly.Flag;
                    bool tris = false;

                    // Flags 100 to 199 add two lines from (xmin, ymax) to the middle of the ymin
                    // edge and back to (xmax, ymax), then continue as the flag minus 100. For
                    // example, 102 draws these lines and then the symbol for 2.
                    if (styp > 99 && styp < 200)
                    {
                        retPoly.Add(new List<object>() { new LineXY(xmin, ymax, (int)Math.Round(xmin + (xmax - xmin) * 0.5), ymin) });
                        retPoly.Add(new List<object>() { new LineXY((int)Math.Round(xmin + (xmax - xmin) * 0.5), ymin, xmax, ymax) });
                        styp -= 100;
                        tris = true;
                    }
                    // Flags 2 and 3 draw two lines meeting at the middle of the xmax side, and the
                    // handle or inside plate is then placed near xmax. Flags 1 and 4 below mirror
                    // this to the xmin side.
                    if (styp == 3 || styp == 2)
                    {
                        retPoly.Add(new List<object>() { new LineXY(xmax, (int)Math.Round(ymin + (ymax - ymin) * 0.5), xmin, ymin) });
                        retPoly.Add(new List<object>() { new LineXY(xmin, ymax, xmax, (int)Math.Round(ymin + (ymax - ymin) * 0.5)) });
                        // Türgriffe und Schilder...
                        if (!doNoDoor)
                        {
                            PolygonW d1 = new PolygonW();
                            // With a handle rod and the outside view, the handle is a strip 5 to 7
                            // in from the edge, centred on the middle, whose length is
                            // ValueDoorHandleRod. Otherwise it is a 10 by 2 bar from 5 to 15 in.
                            // For example, ymin 0, ymax 200 and rod 100 give Y from 50 to 150.
                            if (wii.CreateDoorHandleRod && !viewInside)
                            {
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmax - 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmax - 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                            }
                            else
                            {
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmax - 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmax - 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            }
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                        else if (viewInside)
                        {
                            // Non-door wings get only a 10 by 2 plate, 1 to 11 in from the edge,
                            // and only in the inside view.
                            PolygonW d1 = new PolygonW();
                            d1.Add(new PolyPointW(xmax - 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmax - 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmax - 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            d1.Add(new PolyPointW(xmax - 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                    }
                    else if (styp == 1 || styp == 4)
                    {
                        retPoly.Add(new List<object>() { new LineXY(xmin, (int)Math.Round(ymin + (ymax - ymin) * 0.5), xmax, ymin) });
                        retPoly.Add(new List<object>() { new LineXY(xmax, ymax, xmin, (int)Math.Round(ymin + (ymax - ymin) * 0.5)) });
                        // Türgriffe und Schilder...
                        if (!doNoDoor)
                        {
                            PolygonW d1 = new PolygonW();
                            if (wii.CreateDoorHandleRod && !viewInside)
                            {
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmin + 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmin + 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                            }
                            else
                            {
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmin + 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmin + 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            }
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                        else if (viewInside)
                        {
                            PolygonW d1 = new PolygonW();
                            d1.Add(new PolyPointW(xmin + 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmin + 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmin + 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            d1.Add(new PolyPointW(xmin + 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                    }
                    else if (wii.mPlacard == eAperPlacard.right_inside_shot || wii.mPlacard == eAperPlacard.left_outside_shot)
                    {
                        // Text in der mitte rechts...
                        retPoly.Add(new List<object>() { new LineXY(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5), xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5)) });
                        // For right_inside_shot and left_outside_shot, the horizontal line across
                        // the middle gets an arrowhead at its xmin end: two strokes reaching 10
                        // units up and down from xmin + 5 to xmin + 15. The handle goes to the
                        // xmax side.
                        retPoly.Add(new List<object>() { new LineXY(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5), xmin + 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 10) });
                        retPoly.Add(new List<object>() { new LineXY(xmin + 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 10, xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5)) });
                        // Türgriffe und Schilder...
                        if (!doNoDoor)
                        {
                            PolygonW d1 = new PolygonW();
                            if (wii.CreateDoorHandleRod && !viewInside)
                            {
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmax - 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmax - 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                            }
                            else
                            {
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmax - 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmax - 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                                d1.Add(new PolyPointW(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            }
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                        else if (viewInside)
                        {
                            PolygonW d1 = new PolygonW();
                            d1.Add(new PolyPointW(xmax - 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmax - 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmax - 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            d1.Add(new PolyPointW(xmax - 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                    }
                    else if (wii.mPlacard == eAperPlacard.left_inside_shot || wii.mPlacard == eAperPlacard.left_outside)
                    {
                        // Text in der mitte links...
                        retPoly.Add(new List<object>() { new LineXY(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5), xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5)) });
                        // left_inside_shot and left_outside mirror this, with the arrowhead at the
                        // xmax end and the handle on the xmin side.
                        retPoly.Add(new List<object>() { new LineXY(xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5), xmax - 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 10) });
                        retPoly.Add(new List<object>() { new LineXY(xmax - 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 10, xmax - 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5)) });
                        // Türgriffe und Schilder...
                        if (!doNoDoor)
                        {
                            PolygonW d1 = new PolygonW();
                            if (wii.CreateDoorHandleRod && !viewInside)
                            {
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmin + 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmin + 7, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + Math.Round(wii.ValueDoorHandleRod * 0.5), 0));
                            }
                            else
                            {
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmin + 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                                d1.Add(new PolyPointW(xmin + 15, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                                d1.Add(new PolyPointW(xmin + 5, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            }
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                        else if (viewInside)
                        {
                            PolygonW d1 = new PolygonW();
                            d1.Add(new PolyPointW(xmin + 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmin + 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) - 1));
                            d1.Add(new PolyPointW(xmin + 11, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            d1.Add(new PolyPointW(xmin + 1, (int)Math.Round(ymin + (ymax - ymin) * 0.5) + 1));
                            retPoly.Add(new List<object>() { d1, 0 });
                        }
                    }
                    else if (!tris && styp == 0)
                    {
                        // Flag 0 on a polygon that did not pass through the 100 range draws the
                        // diagonal from (xmin, ymax) to (xmax, ymin) as two lines. Their inner
                        // ends are placed using the ray direction scaled to 0.33 and 0.66 of its
                        // length.
                        EqRay er = new EqRay(new VecXY((float)xmin, (float)ymax), new VecXY((float)xmax, (float)ymin));
                        double laenge = er.Dir.Length();
                        er.Dir.Normalize();
                        er.Dir *= laenge * 0.33;
                        retPoly.Add(new List<object>() { new LineXY(xmin, ymax, er.NewP2.X, er.NewP2.Y) });
                        er.Dir.Normalize();
                        er.Dir *= laenge * 0.66;
                        retPoly.Add(new List<object>() { new LineXY(er.NewP2.X, er.NewP2.Y, xmax, ymin) });
                    }
                }
                return retPoly;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;

        }

        /// <summary>
        /// Loads the values shared by all openings from tree node aperID. It reads size and the
        /// fixed-parapet flag through tf, position and parapet from the node's offsets, the
        /// parent's x offset, and the attributes vPlacard, hPlacard, Name, TypName and FrameMat. It
        /// then reads log-cabin parameters and enlargements and runs the visualisation through tf.
        /// It does nothing when tree or tf is null, and a logged exception leaves the values read
        /// so far in place.
        /// </summary>
        protected void ReadValues(MCppLink.NCTreeStructW tree, int aperID, TimberFinderFromTree tf)
        {
            try
            {
                if (tree == null || tf == null) return;
                // Start-B holen...
                double width = 0;
                double height = 0;
                bool isPara = false;
                int type = 0;
                tf.GetAttributes(ref type, ref width, ref height, ref isPara, aperID, tree);
                double posX = 0;
                double parapet = 0;
                // PositionInWall is this node's x offset plus that of its parent node, so 150 plus
                // 300 gives 450.
                TreeHelper.GetPointMovements(ref posX, ref parapet, aperID, tree);
                // Parentnode = Wand holen...
                int parentNode = tree.NODE_GetParentID();
                // Position der Wand holen...
                double posXWall = 0;
                double y = 0;
                double z = 0;
                TreeHelper.GetPointMovements(ref posXWall, ref y, ref z, parentNode, tree);

                // Height is set before Width. In even mode each setter spreads its value over the
                // existing rows or wings.
                Height = height;
                Width = width;

                PositionInWall = posX + posXWall;
                Parapet = parapet;
                FixParapetHeight = isPara;
                // The node is made current explicitly, because the attribute reads that follow
                // work on the current node.
                tree.NODE_SetCurrent(aperID);
                AttributeW attrib = tree.NODE_AttribGet("vPlacard");
                // bool.Parse accepts only True or False, in any case and ignoring surrounding
                // white space. Any other text throws, and the catch then skips every later read.
                if (attrib != null)
                    CreatePlacardVertical = bool.Parse(attrib.cVal);
                attrib = tree.NODE_AttribGet("hPlacard");
                if (attrib != null)
                    CreatePlacardHorizontal = bool.Parse(attrib.cVal);
                attrib = tree.NODE_AttribGet("Name");
                if (attrib != null) Name = attrib.cVal;
                AttributeW attrib2 = tree.NODE_AttribGet("TypName");
                if (attrib2 != null) TypName = attrib2.cVal;

                string matAtt = TreeHelper.GetAttString(tree, aperID, "FrameMat");
                // An empty FrameMat attribute keeps the current frame material.
                if (matAtt.Length > 0) mMaterialFrame = matAtt;

                // Both calls replace the current values with what the tree holds for this node.
                mLogParams = LogcabinApertureParam.GetLogApertureParamsFromTree(tree, aperID);
                mEnlargements = ApertureEnlargement.GetApertureEnlargementsFromTree(tree, aperID);

                // This step receives the opening itself, after its size, placard flags and names
                // are set.
                tf.SetApertureVisualisation(tree, aperID, this);

                // If Width is below 0.1 after the visualisation step, the width read through tf is
                // applied again.
                if (Width < 0.1)
                    Width = width;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


    }
}

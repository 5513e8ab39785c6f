/*
 * Holds the settings of one layer (name, type, thickness, offsets, partition, timber and summer
 * cross sections, log-cabin values, door and window enlargements, and a list of sill timbers),
 * gathers such layers in an indexed collection, and defines the Timber record used for a sill. The
 * plain constructors run Init, which creates the enlargement and log-cabin objects, takes the
 * material name from MaterialDefaults and starts an empty sill list, adding one standard sill on
 * request. The copy constructor builds a detached copy, cloning each sill. Sills are kept out of
 * XML and travel as text instead: GetSillsString joins each Timber's eight semicolon fields with
 * ':' and SetSillsFromString splits them back into Timber objects.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using BeaverDll.Common;
using DoubleEdit;
using VelveRix.IHrbWall;
using System.Text;
using SeldeNia.HRBDefaults;
using MCppLink;
using SeldeNia.HrbWalls;
using SeldeNia.HrbWalls;
namespace SeldeNia.CommonHRB
{
    [Serializable]
    public class LayerParamObject : ILayerParamObj
    {
        /// <summary>
        /// NonSerialized, so binary serialization leaves these three out and they come back null;
        /// SetDoorEnlargement, SetWindowEnlargement and SetLogcabinParam create or replace them.
        /// </summary>
        [NonSerialized] public ApertureEnlargement mDoorEnlargement;
        [NonSerialized] public ApertureEnlargement mWindowEnlargement;
        [NonSerialized] public LogcabinApertureParam mLogcabinParam;

        private String mLayerName = "";
        private eILayerTypes mLayerTyp = eILayerTypes.WALL;
        private int mLayerNum = 1;
        private double mLayerThick = 16.0;
        private double mLayerOffset = 0.0;

        private double mLayerHight = 0.0;
        private double mLayerStartZ = 0.0;
        private double mPartitionStart = 62.5;
        private double mPartition = 62.5;
        private eIPartition mPartitionType = eIPartition.EQUAL;
        /// <summary>
        /// The "NH II" initializer is only the starting value: Init, and the copy constructor when
        /// the copied name is null or empty, replace it with GetMatStringByMachine(10121).
        /// </summary>
        public String mMatName = "NH II";

        private double mTimberHeight = 16.0;
        private double mTimberWidth = 6.0;
        private double mTimberQuill = 0.5;
        private double mTimberChamber = 0.8;

        private eComponentDimType mTimberType = eComponentDimType.beam;
        /// <summary>
        /// TimberTypeName hands out this name with its spaces removed.
        /// </summary>
        private String mTimberName = "BEAM";
        private string mRhombusType = "";
        private double mSummerHight = 6.0;
        private double mSummerWidth = 16.0;
        private double mAmntSummer = 1.0;

        private double mSummerQuill = 0.5;
        private double mSummerChamber = 0.8;
        private eComponentDimType mSummerType = eComponentDimType.beam;
        private String mSummerName = "BEAM";

        private double mMaxLength = 0.0;
        public bool mbInsulation = false;
        private bool mbVarPartition = false;

        public bool mbStartTimber = false;
        public bool mbEndTimber = false;




        private String mLogType = "LogCabin_2";
        private double mQuillHeight = 0.8;
        private double mChamfWidth = 0.5;
        public double mNailSpace = 10.0;

        public int mToolId = 10;

        public bool mStartWithHalfLogcabin = false;
        public bool mStartWithThirdLogcabin = false;
        public bool mStartWithSecondThirdLogcabin = false;

        public bool mStartA = true;
        public bool mStartB = false;

        public double mSlope = 0.0;
        public double mStartTimberWidth = 0.0;
        private bool mRefForPartitionLayer = false;

        #region ctor
        /// <summary>
        /// No sill is added here; Sills starts as an empty list.
        /// </summary>
        public LayerParamObject()
        {
            Init(false);
        }
        /// <summary>
        /// withSill true puts one standard sill into the list.
        /// </summary>
        public LayerParamObject(bool withSill)
        {
            Init(withSill);
        }
        public LayerParamObject(String name,
                                bool withSill = false)
        {
            // The name is set before Init, which does not touch mLayerName.
            mLayerName = name;
            Init(withSill);
        }
        #endregion
        #region Init
        /// <summary>
        /// Shared by every constructor except the copy constructor; the material name has to be set
        /// before AddStandardSill runs, because the new sill copies mMatName.
        /// </summary>
        private void Init(bool withSill)
        {
            mDoorEnlargement = new ApertureEnlargement();
            mWindowEnlargement = new ApertureEnlargement();
            MaterialDefaults matDefs = new MaterialDefaults();
            mLogcabinParam = new LogcabinApertureParam();
            mMatName = matDefs.GetMatStringByMachine(10121);

            // Creating the list here gives AddStandardSill and GetSillsHeight a list to work on.
            Sills = new List<ITimber>();
            if (withSill)
                AddStandardSill();
        }
        #endregion
        #region AddStandardSill
        /// <summary>
        /// adding a standard sill: 6 x 16 cm BEAM
        /// </summary>
        private void AddStandardSill()
        {
            // Timber() already gives Height 6, Width 16, Quill 1.0 and Chamber 0.5; the lines
            // below repeat most of these and change Quill to 0.8.
            Timber sillBeam = new Timber() ;
                
               sillBeam.Height      =  6 ;
               sillBeam.Width       =  16 ; 
               sillBeam.Name        =  "BEAM";
               sillBeam.Type        =  eComponentDimType.beam;
               sillBeam.Quill       =  0.8 ;
               sillBeam.Chamber     =  0.5 ;
               sillBeam.Move        =  0;
               // The sill takes the material that Init just looked up, not Timber's own "NH II"
               // default.
               sillBeam.Material    =  mMatName; 
              
              Sills.Add(sillBeam); 
        }

        #endregion
        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="LpObj"></param>
        public LayerParamObject(LayerParamObject LpObj)
        {
            // A null source returns before any copying and before any Init, so the enlargements,
            // the log-cabin parameters and Sills all stay null and only the field initializers
            // hold.
            if (LpObj == null)
                return;

            mLayerName = LpObj.mLayerName;
            mLayerNum = LpObj.mLayerNum;
            mLayerTyp = LpObj.mLayerTyp;
            mLayerThick = LpObj.mLayerThick;
            mLayerHight = LpObj.mLayerHight;
            mLayerStartZ = LpObj.LayerStartZ;
            mLayerOffset = LpObj.LayerOffset;
            mPartitionType = LpObj.mPartitionType;
            mPartition = LpObj.ThePartition;
            mPartitionStart = LpObj.PartitionStart;
            mMatName = LpObj.mMatName;

            mTimberHeight = LpObj.TimberHeight;
            mTimberWidth = LpObj.TimberWidth;
            mTimberChamber = LpObj.TimberChamber;
            mTimberQuill = LpObj.mTimberQuill;
            mTimberType = LpObj.TimberType;
            mTimberName = LpObj.TimberName;
            mRhombusType = LpObj.RhombusType;

            mSummerHight = LpObj.SummerHight;
            mSummerWidth = LpObj.SummerWidth;
            mAmntSummer = LpObj.AmntSummer;
            mSummerChamber = LpObj.SummerChamber;
            mSummerQuill = LpObj.SummerQuill;
            mSummerType = LpObj.SummerType;
            mSummerName = LpObj.SummerName;
            Sills = new List<ITimber>();
            // A source without a list gets an empty one put on it as well, so the ForEach below
            // has something to walk; the copy then gets an empty list too.
            if (LpObj.Sills == null)
                LpObj.Sills = new List<ITimber>();
            // Each sill goes through Timber.Clone, so the copy's list holds new Timber objects and
            // editing them leaves the source's sills as they were.
            LpObj.Sills.ForEach(s => Sills.Add((ITimber)(s as Timber).Clone()));
            mbInsulation = LpObj.mbInsulation;
            mbVarPartition = LpObj.bVarPartition;
            mbStartTimber = LpObj.mbStartTimber;
            mbEndTimber = LpObj.mbEndTimber;

            mRefForPartitionLayer = LpObj.RefForPartitionLayer;

            // Both enlargements are taken through their Clone method, not assigned by reference.
            mDoorEnlargement = LpObj.mDoorEnlargement.Clone();
            mWindowEnlargement = LpObj.mWindowEnlargement.Clone();
            // The log-cabin parameters are rebuilt on a new object, field by field, with
            // m_Slideways taken through its own Clone.
            mLogcabinParam = new LogcabinApertureParam();
            mLogcabinParam.mLayerName = LpObj.mLogcabinParam.mLayerName;
            mLogcabinParam.mLayerIndexInWall = LpObj.mLogcabinParam.mLayerIndexInWall;
            mLogcabinParam.m_lPlaceSawCut = LpObj.mLogcabinParam.m_lPlaceSawCut;
            mLogcabinParam.m_dMinDepth = LpObj.mLogcabinParam.m_dMinDepth;
            mLogcabinParam.m_Slideways = LpObj.mLogcabinParam.m_Slideways.Clone();
            mLogType = LpObj.LogType;
            mMaxLength = LpObj.mMaxLength;
            mSlope = LpObj.mSlope;
            mStartTimberWidth = LpObj.mStartTimberWidth;
            mStartWithHalfLogcabin = LpObj.mStartWithHalfLogcabin;
            mStartWithThirdLogcabin = LpObj.mStartWithThirdLogcabin;
            mStartWithSecondThirdLogcabin = LpObj.mStartWithSecondThirdLogcabin;
            mStartA = LpObj.mStartA;
            mStartB = LpObj.mStartB;
            mQuillHeight = LpObj.mQuillHeight;
            mChamfWidth = LpObj.ChamfWidth;
            mNailSpace = LpObj.mNailSpace;
            mToolId = LpObj.mToolId;

            // A null or empty material name coming from the source falls back to the value Init
            // would have set.
            if (mMatName == null || mMatName.Length < 1)
            {
                MaterialDefaults matDefs = new MaterialDefaults();
                mMatName = matDefs.GetMatStringByMachine(10121);
              
            }
            
        }



        public String LayerName
        {
            get { return mLayerName; }
            set { mLayerName = value; }
        }

        public eILayerTypes LayerTyp
        {
            get { return mLayerTyp; }
            set { mLayerTyp = value; }
        }

        public int LayerNum
        {
            get { return mLayerNum; }
            set { mLayerNum = value; }
        }

        public double LayerThick
        {
            get { return mLayerThick; }
            set { mLayerThick = value; }
        }

        public double LayerOffset
        {
            get { return mLayerOffset; }
            set { mLayerOffset = value; }
        }

        public double LayerHight
        {
            get { return mLayerHight; }
            set { mLayerHight = value; }
        }

        public double LayerStartZ
        {
            get { return mLayerStartZ; }
            set { mLayerStartZ = value; }
        }

        public double PartitionStart
        {
            get { return mPartitionStart; }
            set { mPartitionStart = value; }
        }

        public double ThePartition
        {
            get { return mPartition; }
            set { mPartition = value; }
        }

        public eIPartition PartitionType
        {
            get { return mPartitionType; }
            set { mPartitionType = value; }
        }

        public String MatName
        {
            get { return mMatName; }
            set { mMatName = value; }
        }

        public double TimberHeight
        {
            get { return mTimberHeight; }
            set { mTimberHeight = value; }
        }

        public double TimberWidth
        {
            get { return mTimberWidth; }
            set { mTimberWidth = value; }
        }

        public double TimberQuill
        {
            get { return mTimberQuill; }
            set { mTimberQuill = value; }
        }

        public double TimberChamber
        {
            get { return mTimberChamber; }
            set { mTimberChamber = value; }
        }

        public eComponentDimType TimberType
        {
            get { return mTimberType; }
            set { mTimberType = value; }
        }

        public String TimberName
        {
            get { return mTimberName; }
            set { mTimberName = value; }
        }

        /// <summary>
        /// Read-only and derived: a timber name "BEAM X" gives "BEAMX".
        /// </summary>
        public String TimberTypeName
        {
            get { return mTimberName.Replace(" ", ""); }
        }


        public String RhombusType
        {
            get { return mRhombusType; }
            set { mRhombusType = value; }
        }

        public double SummerHight
        {
            get { return mSummerHight; }
            set { mSummerHight = value; }
        }

        public double SummerWidth
        {
            get { return mSummerWidth; }
            set { mSummerWidth = value; }
        }

        public double AmntSummer
        {
            get { return mAmntSummer; }
            set { mAmntSummer = value; }
        }

        public double SummerQuill
        {
            get { return mSummerQuill; }
            set { mSummerQuill = value; }
        }

        public double SummerChamber
        {
            get { return mSummerChamber; }
            set { mSummerChamber = value; }
        }
        public eComponentDimType SummerType
        {
            get { return mSummerType; }
            set { mSummerType = value; }
        }
        public String SummerName
        {
            get { return mSummerName; }
            set { mSummerName = value; }
        }

        /// <summary>
        /// Same space-stripping as TimberTypeName, applied to the summer name.
        /// </summary>
        public String SummerTypeName
        {
            get { return mSummerName.Replace(" ", ""); }
        }

        /// <summary>
        /// XmlSerializer skips this list, so it is saved and restored as text through
        /// GetSillsString and SetSillsFromString.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<ITimber> Sills { get; set; }

        public double MaxLength
        {
            get { return mMaxLength; }
            set { mMaxLength = value; }
        }

        public bool bVarPartition
        {
            get { return mbVarPartition; }
            set { mbVarPartition = value; }
        }

        public bool RefForPartitionLayer
        {
            get { return mRefForPartitionLayer; }
            set { mRefForPartitionLayer = value; }
        }

        public String LogType
        {
            get { return mLogType; }
            set { mLogType = value; }
        }
        public double QuillHeight
        {
            get { return mQuillHeight; }
            set { mQuillHeight = value; }
        }
        public double ChamfWidth
        {
            get { return mChamfWidth; }
            set { mChamfWidth = value; }
        }
        #region GetWindowEnlargement
        /// <summary>
        /// Hands out the layer's own object, so changes made through the result change this layer.
        /// </summary>
        public IApertureEnlargement GetWindowEnlargement()
        {
            return mWindowEnlargement;
        }
        #endregion

        /// <summary>
        /// value.Left = WindowEnlargementLeft
        /// 
        /// </summary>
        /// <param name="value"></param>
        #region SetWindowEnlargement
        public void SetWindowEnlargement(IApertureEnlargement value)
        {
            // A null field, as after binary deserialization, is created first; the four values are
            // then copied, so the layer keeps its own object rather than holding value.
            if (mWindowEnlargement == null)
                mWindowEnlargement = new ApertureEnlargement();
            mWindowEnlargement.Left = value.Left;
            mWindowEnlargement.Right = value.Right;
            mWindowEnlargement.Bottom = value.Bottom;
            mWindowEnlargement.Top = value.Top;


        }
        #endregion
        #region GetDoorEnlargement
        /// <summary>
        /// Like GetWindowEnlargement, the result is the layer's own object.
        /// </summary>
        public IApertureEnlargement GetDoorEnlargement()
        {
            return mDoorEnlargement;
        }
        #endregion
        /// <summary>
        /// value.Left = DoorEnlargementLeft
        /// </summary>
        /// <param name="value"></param>
        #region SetDoorEnlargement
        public void SetDoorEnlargement(IApertureEnlargement value)
        {
            // Same null handling and field copying as SetWindowEnlargement.
            if (mDoorEnlargement == null)
                mDoorEnlargement = new ApertureEnlargement();
            mDoorEnlargement.Left = value.Left;
            mDoorEnlargement.Right = value.Right;
            mDoorEnlargement.Bottom = value.Bottom;
            mDoorEnlargement.Top = value.Top;


        }
        #endregion
        #region GetSillsString
        /// <summary>
        /// Each sill gives its eight semicolon fields and ':' goes only between sills, so two sills
        /// give "A:B" and an empty list gives an empty string; a sill with Name BEAM, Height 6,
        /// Width 16, Quill 1, Chamber 2, Move 0, Type beam and Material NH II gives
        /// "BEAM;6;16;1;2;0;beam;NH II".
        /// </summary>
        public string GetSillsString()
        {


            var sills = new StringBuilder();
            // A null list gives a fixed one-sill string rather than an empty one.
            if (Sills == null)
                return "BEAM;6;12;0,5;8;0;timber;NH II";
            else
            {
                for (int i = 0; i < Sills.Count; i++)
                {
                    sills.Append(Sills[i].GetString());
                    if (i < Sills.Count - 1)
                        sills.Append(":");
                }
                return sills.ToString();
            }
        }
        #endregion
        #region SetSillsFromString
        /// <summary>
        /// Inverse of GetSillsString: a null or empty string leaves Sills as it is, and every
        /// ':'-separated piece becomes one Timber through Timber(string).
        /// </summary>
        public void SetSillsFromString(string vals)
        {
            if (string.IsNullOrEmpty(vals))
                return;
            var bl = vals.Split(':');
            if (bl == null)
                return;

            // An existing list is cleared in place, so any code that holds a reference to it sees
            // the new sills.
            if (Sills == null)
                Sills = new List<ITimber>();
            else
                Sills.Clear();
            // A piece with fewer than eight fields is still added, as a Timber with zero sizes,
            // because Timber(string) does not run the Timber() defaults.
            for (int i = 0; i < bl.Length; i++)
                Sills.Add(new Timber(bl[i]));

        }
        #endregion
        #region GetSillsHeight
        /// <summary>
        /// Adds up the sill heights: sills of 6 and 12 give 18, and an empty list gives 0.
        /// </summary>
        public double GetSillsHeight()
        {
            double h = 0;
            Sills.ForEach(s => h += s.Height);
            return h;
        }
        #endregion
        #region SetWindowEnlargement
        /// <summary>
        /// Same as the interface overload, with the four values passed one by one.
        /// </summary>
        public void SetWindowEnlargement(double left, double right, double bottom, double top)
        {
            if (mWindowEnlargement == null)
                mWindowEnlargement = new ApertureEnlargement();
            mWindowEnlargement.Left = left;
            mWindowEnlargement.Right = right;
            mWindowEnlargement.Bottom = bottom;
            mWindowEnlargement.Top = top;
        }
        #endregion
        #region SetDoorEnlargement
        /// <summary>
        /// Same as the interface overload of SetDoorEnlargement, with the four values passed one by
        /// one.
        /// </summary>
        public void SetDoorEnlargement(double left, double right, double bottom, double top)
        {
            if (mDoorEnlargement == null)
                mDoorEnlargement = new ApertureEnlargement();
            mDoorEnlargement.Left = left;
            mDoorEnlargement.Right = right;
            mDoorEnlargement.Bottom = bottom;
            mDoorEnlargement.Top = top;
        }
        #endregion

        public void SetLogcabinParam(LogcabinApertureParamW logParam)
        {
            if (mLogcabinParam == null)
                mLogcabinParam = new LogcabinApertureParam();
            // The layer stores logParam itself, cast to LogcabinApertureParam, so later changes
            // through either reference show in both.
            mLogcabinParam = logParam as LogcabinApertureParam;
        }

        /// <summary>
        /// Returns the layer's own log-cabin object, the same one SetLogcabinParam stored.
        /// </summary>
        public LogcabinApertureParamW GetLogcabinParam()

        {
            return mLogcabinParam;
        }
    }

    /// <summary>
    /// Keeps LayerParamObject items in CollectionBase's inner List and exposes them both typed and
    /// through the ILayerParamObj interface.
    /// </summary>
    [Serializable]
    public class
    LayerParamObjectCollection : System.Collections.CollectionBase, ILayerParamObjCollection
    {

        #region ctor

        public LayerParamObjectCollection()
        {

        }
        public LayerParamObjectCollection(bool createStandardLayer)
        {
            // With true the collection starts with one default layer that has no sill.
            if (createStandardLayer)
                Add(new LayerParamObject());
        }
        public LayerParamObjectCollection(String LayerName)
        {
            // The one layer gets the given name and a standard sill.
            Add(new LayerParamObject(LayerName, true));
        }
        public LayerParamObjectCollection(LayerParamObjectCollection LpoCol)
        {
            // Each layer is passed through the copy constructor, so the new collection shares no
            // layer objects with LpoCol.
            for (int i = 0; i < LpoCol.Count; i++)
            {
                LayerParamObject LpoObj = new LayerParamObject(LpoCol[i]);

                Add(LpoObj);
            }
        }

        #endregion
        #region Get / Set
        public int IndexOf(LayerParamObject LpObj)
        {

            return List.IndexOf(LpObj);
        }

        public int Add(LayerParamObject LpObj)
        {
            return List.Add(LpObj);
        }

        /// <summary>
        /// The getter casts the stored object back to LayerParamObject.
        /// </summary>
        public LayerParamObject this[int i]
        {

            get { return (LayerParamObject)List[i]; }
            set { List[i] = value; }
        }

        public int GetCount()
        {
            return this.Count;
        }

        #region GetItem
        public ILayerParamObj GetItem(int i)
        {
            return this[i];
        }
        #endregion
        #region SetItem
        /// <summary>
        /// A negative index or a null layer is ignored; with i equal to Count the layer is appended
        /// and then written again into the same slot, e.g. Count 2 and i 2 gives a third item at
        /// index 2.
        /// </summary>
        public void SetItem(int i, ILayerParamObj lpo)
        {
			if (i < 0 || lpo == null)
				return;

            if (i >= Count)
                AddLpObj(lpo);
            // lpo must be a LayerParamObject for this cast.
            this[i] = (LayerParamObject)lpo;
        }
        #endregion
        #region AddLpObj
        public int AddLpObj(ILayerParamObj lpObj)
        {
            return List.Add(lpObj as LayerParamObject);
        }
        #endregion

        #endregion
        #region Remove
        /// <summary>
        /// RemoveAt from CollectionBase throws ArgumentOutOfRangeException for an index outside 0
        /// to Count - 1.
        /// </summary>
        public void Remove(int index)
        {
            RemoveAt(index);
        }
        #endregion
    }


    /// <summary>
    /// One sill cross section with name, sizes, joint values, offset, type and material, which it
    /// can write as and read from one line of eight ';'-separated fields.
    /// </summary>
    public class Timber : ITimber
    {
        string mMaterial = "NH II" ;

        public double Height { get; set; }
        public double Width { get; set; }
        public double Quill { get; set; }
        string mName = "BEAM";
        public string Name { get { return mName; } set { mName = value; } }

        public double Chamber { get; set; }
        public eComponentDimType Type { get; set; }
        public string TypeName { get { return mName.Replace(" ", ""); } }
        public string Material { get { return mMaterial; } set { mMaterial = value; } }
        public double Move { get; set; }

        #region Clone
        /// <summary>
        /// Builds a new Timber field by field; all fields are strings, doubles or an enum, so
        /// nothing is shared with the source.
        /// </summary>
        public Timber Clone()
        {
            Timber sill = new Timber();
            sill.Name = Name;
            sill.Material = Material;
            sill.Type = Type;
            sill.Height = Height;
            sill.Width = Width;
            sill.Quill = Quill;
            sill.Chamber = Chamber;
            sill.Move = Move;
            return sill;
        }
        #endregion

        /// <summary>
        /// Only this constructor sets the size defaults; Timber(string) leaves them at zero until
        /// the string supplies them.
        /// </summary>
        public Timber()
        {
            Height = 6.0;
            Width = 16.0;
            Quill = 1.0;
            Chamber = 0.5;
            Move = 0;
            Type = eComponentDimType.beam;
        }
        #region ctor
        /// <summary>
        /// Reads the eight fields in the order GetString writes them, e.g. "BEAM;6;16;1;2;0;beam;NH
        /// II" gives Height 6, Width 16, Quill 1, Chamber 2 and Move 0; a null or empty string or
        /// one with fewer than eight fields leaves every number at zero, Name BEAM, Material NH II
        /// and Type at its enum default, and fields after the eighth are ignored.
        /// </summary>
        public Timber(string vals)
        {
            if (!string.IsNullOrEmpty(vals))
            {
                var sName = vals.Split(';');
                if (sName.Length < 8)
                    return;
                Name = sName[0];
                Height = StaticHelperMethods.GetDoubleOfString(sName[1]);
                Width = StaticHelperMethods.GetDoubleOfString(sName[2]);
                Quill = StaticHelperMethods.GetDoubleOfString(sName[3]);
                Chamber = StaticHelperMethods.GetDoubleOfString(sName[4]);
                Move = StaticHelperMethods.GetDoubleOfString(sName[5]);
                // GetString writes Type by its enum name, and this is the slot it is read back
                // from.
                Type = XMLMan.StringAsComponentDimType( sName[6] );
                Material = sName[7];
            }
        }
        #endregion

        #region GetString
        /// <summary>
        /// The field order here must match what Timber(string) reads; numbers are written with the
        /// current culture's formatting.
        /// </summary>
        public string GetString()
        {
            return $"{Name};{Height};{Width};{Quill};{Chamber};{Move};{Type};{Material}";
        }
        #endregion
    }
}

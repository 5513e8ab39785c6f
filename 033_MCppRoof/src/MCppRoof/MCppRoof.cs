/*
 * Wraps a native roof crease and a native roof section in managed objects that keep each value in
 * a field. RoofCreaseW can be built around an existing native pointer, which it reads once through
 * the Module1 getters and does not own. It can also be built with its parameterless constructor,
 * which applies Init's defaults and then allocates and constructs its own native object. Every
 * property setter stores the new value and then calls TransData, while getters return only the
 * field. Static S-methods return fixed key texts, and SanierePoly4 reorders a four-point polygon.
 * Disposal frees native memory only for objects the wrapper created, and RoofSectionW follows the
 * same ownership pattern.
 */
using MCppLink;
using System;
using System.Runtime.InteropServices;

namespace MCppRoof
{
    public partial class RoofCreaseW : IDisposable
    {
        /// <summary>
        /// The native object this wrapper reads from and may dispose. It is null after disposal, or
        /// when the allocation in the parameterless constructor returned null.
        /// </summary>
        private unsafe CNetRoofCrease* m_pRoofCreasePtr;

        /// <summary>
        /// True only when the parameterless constructor allocated the native object, so that dsg
        /// passes it to Module1.delete. Wrappers built from an existing pointer leave it false, so
        /// the caller's object is never deleted here.
        /// </summary>
        private bool mDoDisposeUnmanaged;

        private double mPitch;

        private double mAngle;

        /// <summary>
        /// Backs EavesOverhang, and mEavesAbout2 backs EavesOverhang2. The key texts keep the
        /// field's "About" spelling rather than the property name.
        /// </summary>
        private double mEavesAbout;

        private double mEavesAbout2;

        private double mEavesNiveau;

        private double mRafterCutAngle;

        private double mRafterCutAngle2;

        private double mRafterCutLen;

        private double mProfilWidth;

        private double mProfilHeight;

        private double mRafterWidth;

        private double mRafterHeight;

        private double mRidgeBackCut;

        private double mReferenceHeight;

        private double mReferenceDistance;

        private double mVergeOffset_Ridge;

        private double mVergeOffset_Right;

        private double mRidgeLapDiameter;

        private bool mWithRafter;

        private bool mProfilWidthFix;

        private bool mCreateRidgeLapBoring;

        private int mEavesAboutCirca;

        /// <summary>
        /// Init starts this at -1 rather than 0, as it does for the head, section, second-cut,
        /// ridge and roof-index selectors below.
        /// </summary>
        private int mEavesNiveauFest;

        private int mWRoofIndex;

        private int mRafterHeadTyp;

        private int mRafterWithSecCut;

        private int mRafterSecTyp;

        private int mRidgeTyp;

        private int mRidgePlan;

        private int mCreaseItem;

        private int mVergeArt;

        private int mRidgeLapSide;

        private double mSightRafterWidth;

        private double mSightRafterHeight;

        private int mSightRafterSecTyp;

        private int mSightRidgeTyp;

        private double mSightRidgeBackCut;

        private double mSightRafterDistance;

        private bool mSightRoof;

        private double mSightEavesAbout;

        private string mRafterProfile;

        private string mRafterMaterial;

        private string mSightRafterMaterial;

        /// <summary>
        /// Backs RafterOverhang. Init gives it 100.0 even though its switch, m_bWithRafterOverhang,
        /// starts false.
        /// </summary>
        private double m_dRafterOverhang;

        private bool m_bWithRafterOverhang;

        private string mEavesCladding;

        private bool m_bWithSecondRidgeCut;

        /// <summary>
        /// Backs SecondRidgeCutLength. m_dRidgeCutAngle backs SecondRidgeCutAngle, while
        /// m_dRidgeCutAngle1 backs RidgeCutAngle, so the numbered field belongs to the unnumbered
        /// property.
        /// </summary>
        private double m_dRidgeCutLength;

        private double m_dRidgeCutAngle;

        private double m_dRidgeCutAngle1;

        public object mTag;

        /// <summary>
        /// Copies every native value into the cached fields through the matching Module1 getter.
        /// The wrapper only borrows pDataPtr, and disposal later clears the pointer without
        /// deleting it.
        /// </summary>
        public unsafe RoofCreaseW(CNetRoofCrease* pDataPtr)
        {
            // Init runs first, so mTag and the four string fields already hold defaults before the
            // getters overwrite the rest.
            Init();
            mPitch = Module1.RoofCrease_GetPitch(pDataPtr);
            mAngle = Module1.RoofCrease_GetAngle(pDataPtr);
            mEavesAbout = Module1.RoofCrease_GetEavesAbout(pDataPtr);
            mEavesAbout2 = Module1.RoofCrease_GetEavesAbout2(pDataPtr);
            mEavesAboutCirca = Module1.RoofCrease_GetEavesAboutCirca(pDataPtr);
            mEavesNiveau = Module1.RoofCrease_GetEavesNiveau(pDataPtr);
            mEavesNiveauFest = Module1.RoofCrease_GetEavesNiveauFest(pDataPtr);
            mProfilWidth = Module1.RoofCrease_GetProfilWidth(pDataPtr);
            mProfilHeight = Module1.RoofCrease_GetProfilHeight(pDataPtr);
            mProfilWidthFix = Module1.RoofCrease_GetProfilWidthFix(pDataPtr);
            mRafterCutAngle = Module1.RoofCrease_GetRafterCutAngle(pDataPtr);
            mRafterCutAngle2 = Module1.RoofCrease_GetRafterCutAngle2(pDataPtr);
            mRafterCutLen = Module1.RoofCrease_GetRafterCutLen(pDataPtr);
            mRafterHeadTyp = Module1.RoofCrease_GetRafterHeadTyp(pDataPtr);
            mRafterHeight = Module1.RoofCrease_GetRafterHeight(pDataPtr);
            mRafterSecTyp = Module1.RoofCrease_GetRafterSecTyp(pDataPtr);
            mRafterWidth = Module1.RoofCrease_GetRafterWidth(pDataPtr);
            mRafterWithSecCut = Module1.RoofCrease_GetRafterWithSecCut(pDataPtr);
            mRidgeBackCut = Module1.RoofCrease_GetRidgeBackCut(pDataPtr);
            mRidgePlan = Module1.RoofCrease_GetRidgePlan(pDataPtr);
            mRidgeTyp = Module1.RoofCrease_GetRidgeTyp(pDataPtr);
            mReferenceDistance = Module1.RoofCrease_GetReferenceDistance(pDataPtr);
            mReferenceHeight = Module1.RoofCrease_GetReferenceHeight(pDataPtr);
            mCreaseItem = Module1.RoofCrease_GetCreaseItem(pDataPtr);
            mWithRafter = Module1.RoofCrease_GetWithRafter(pDataPtr);
            mWRoofIndex = Module1.RoofCrease_GetWRoofIndex(pDataPtr);
            mVergeArt = Module1.RoofCrease_GetVergeArt(pDataPtr);
            mVergeOffset_Ridge = Module1.RoofCrease_GetVergeOffset_Ridge(pDataPtr);
            mVergeOffset_Right = Module1.RoofCrease_GetVergeOffset_Right(pDataPtr);
            mRidgeLapDiameter = Module1.RoofCrease_GetRidgeLapDiameter(pDataPtr);
            mRidgeLapSide = Module1.RoofCrease_GetRidgeLapSide(pDataPtr);
            mCreateRidgeLapBoring = Module1.RoofCrease_GetCreateRidgeLapBoring(pDataPtr);
            // The pointer is borrowed. With this flag false, dsg only nulls m_pRoofCreasePtr and
            // leaves the native object to its owner.
            mDoDisposeUnmanaged = false;
            m_pRoofCreasePtr = pDataPtr;
            mSightRafterWidth = Module1.RoofCrease_GetSightRafterWidth(pDataPtr);
            mSightRafterHeight = Module1.RoofCrease_GetSightRafterHeight(pDataPtr);
            mSightRafterSecTyp = Module1.RoofCrease_GetSightRafterSecTyp(pDataPtr);
            mSightRidgeTyp = Module1.RoofCrease_GetSightRidgeTyp(pDataPtr);
            mSightRidgeBackCut = Module1.RoofCrease_GetSightRidgeBackCut(pDataPtr);
            mSightRafterDistance = Module1.RoofCrease_GetSightRafterDistance(pDataPtr);
            mSightRoof = Module1.RoofCrease_GetSightRoof(pDataPtr);
            mSightEavesAbout = Module1.RoofCrease_GetSightEavesAbout(pDataPtr);
            m_dRafterOverhang = Module1.RoofCrease_GetRafterOverhang(pDataPtr);
            m_bWithRafterOverhang = Module1.RoofCrease_GetWithRafterOverhang(pDataPtr);
            // Each text getter may return null. The matching field then keeps Init's empty string
            // instead of becoming null, so the string properties start out non-null.
            char* claddingText;
            char* materialText;
            char* sightMaterialText;
            char* profileText = Module1.RoofCrease_GetRafterProfile(pDataPtr);
            if (profileText != null)
            {
                mRafterProfile = StringW.ConvertTCHAR(profileText);
            }
            materialText = Module1.RoofCrease_GetRafterMaterial(pDataPtr);
            if (materialText != null)
            {
                mRafterMaterial = StringW.ConvertTCHAR(materialText);
            }
            sightMaterialText = Module1.RoofCrease_GetSightRafterMaterial(pDataPtr);
            if (sightMaterialText != null)
            {
                mSightRafterMaterial = StringW.ConvertTCHAR(sightMaterialText);
            }
            claddingText = Module1.RoofCrease_GetEavesCladding(pDataPtr);
            if (claddingText != null)
            {
                mEavesCladding = StringW.ConvertTCHAR(claddingText);
            }
            m_bWithSecondRidgeCut = Module1.RoofCrease_GetWithSecondRidgeCut(pDataPtr);
            m_dRidgeCutAngle = Module1.RoofCrease_GetRidgeCutAngle(pDataPtr);
            m_dRidgeCutLength = Module1.RoofCrease_GetRidgeCutLength(pDataPtr);
            m_dRidgeCutAngle1 = Module1.RoofCrease_GetRidgeCutAngle1(pDataPtr);
        }

        /// <summary>
        /// Creates and owns a fresh native crease. The managed fields keep Init's defaults, and
        /// nothing in this constructor writes them into the new native object.
        /// </summary>
        public unsafe RoofCreaseW()
        {
            Init();
            mDoDisposeUnmanaged = true;
            // Asks Module1.@new for a 16-byte block. The same size is passed to Module1.delete in
            // the finally block and in dsg, so all three sizes must stay equal.
            CNetRoofCrease* ptr = (CNetRoofCrease*)Module1.@new(16uL);
            // flag becomes true once construction returns normally. If RoofCrease_Construct
            // throws, flag stays false, and the finally block hands the raw block to
            // Module1.delete before the exception propagates.
            bool flag = false;
            CNetRoofCrease* pDataPtr;
            try
            {
                if (ptr != null)
                {
                    pDataPtr = Module1.RoofCrease_Construct(ptr);
                    flag = true;
                }
                else
                {
                    // A null allocation leaves the wrapper holding a null pointer. dsg then skips
                    // the delete because of its null check.
                    pDataPtr = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete(ptr, 16uL);
                }
            }
            m_pRoofCreasePtr = pDataPtr;
        }

        /// <summary>
        /// Sets the managed defaults for most cached fields and for mTag, without touching the
        /// native object. Several int selectors start at -1 while others start at 0. The
        /// sight-rafter and ridge-cut values start at non-zero numbers, so a fresh wrapper is not
        /// all zeros.
        /// </summary>
        private void Init()
        {
            mPitch = 0.0;
            mAngle = 0.0;
            mEavesAbout = 0.0;
            mEavesAbout2 = 0.0;
            mEavesAboutCirca = 0;
            mEavesNiveau = 0.0;
            mEavesNiveauFest = -1;
            mProfilHeight = 0.0;
            mProfilWidth = 0.0;
            mProfilWidthFix = false;
            mRafterCutAngle = 0.0;
            mRafterCutAngle2 = 0.0;
            mRafterCutLen = 0.0;
            mRafterHeadTyp = -1;
            mRafterHeight = 0.0;
            mRafterSecTyp = -1;
            mRafterWidth = 0.0;
            mRafterWithSecCut = -1;
            mReferenceDistance = 0.0;
            mReferenceHeight = 0.0;
            mRidgeBackCut = 0.0;
            mRidgePlan = 0;
            mRidgeTyp = -1;
            mCreaseItem = 0;
            mRidgeLapDiameter = 0.8;
            mRidgeLapSide = 0;
            mCreateRidgeLapBoring = false;
            mWithRafter = false;
            mWRoofIndex = -1;
            // Stores a boxed int, so mTag is not null after construction.
            mTag = 0;
            mSightRafterWidth = 10.0;
            mSightRafterHeight = 14.0;
            mSightRafterSecTyp = 1;
            mSightRidgeTyp = 0;
            mSightRidgeBackCut = 0.0;
            mSightRafterDistance = 2.0;
            mSightRoof = false;
            mSightEavesAbout = 0.0;
            // Strings start empty rather than null. A wrapper whose native text getter returns
            // nothing keeps these values.
            mRafterProfile = "";
            m_dRafterOverhang = 100.0;
            m_bWithRafterOverhang = false;
            mRafterMaterial = "";
            mSightRafterMaterial = "";
            mEavesCladding = "";
            // This is the only bool field Init sets to true. WithRafter, ProfilWidthFix,
            // CreateRidgeLapBoring, SightRoof and WithRafterOverhang all start false.
            m_bWithSecondRidgeCut = true;
            m_dRidgeCutAngle = 25.0;
            m_dRidgeCutLength = 10.0;
            m_dRidgeCutAngle1 = 0.0;
        }

        /// <summary>
        /// Returns the X of the minimum corner that NODE_GetBox fills in, or 0.0 when that call
        /// returns false. A failed box lookup and a box starting at X = 0 therefore give callers
        /// the same number.
        /// </summary>
        private double GetTheBoxX(NCTreeStructW tree)
        {
            double boxX = 0.0;
            XYZW minPoint = new XYZW();
            // Only minPoint is read after the call. maxPoint is passed along, but its value is not
            // used here.
            XYZW maxPoint = new XYZW();
            if (tree.NODE_GetBox(true, minPoint, maxPoint, true))
            {
                boxX = minPoint.GetX();
            }
            return boxX;
        }

        /// <summary>
        /// Writes GetTheBoxX's result into the tree node's TraufDelta attribute, and does nothing
        /// for a null tree. double.ToString() uses the current culture, so 12.5 is written as
        /// "12,5" under a comma-decimal culture, and a reader of the attribute has to parse it the
        /// same way.
        /// </summary>
        private void SetTheBoxXasTraufDelta(NCTreeStructW tree)
        {
            if (tree != null)
            {
                double theBoxX = GetTheBoxX(tree);
                string value = theBoxX.ToString();
                tree.NODE_AttribSet("TraufDelta", value, false);
            }
        }

        /// <summary>
        /// Like every property in this class, the getter returns the cached field without asking
        /// the native object. The setter assigns first and then calls TransData, so TransData
        /// already sees the new value.
        /// </summary>
        public double Pitch
        {
            get
            {
                return mPitch;
            }
            set
            {
                mPitch = value;
                TransData();
            }
        }

        public double Angle
        {
            get
            {
                return mAngle;
            }
            set
            {
                mAngle = value;
                TransData();
            }
        }

        /// <summary>
        /// EavesOverhang reads and writes mEavesAbout. Its key text is SEavesAbout's "EavesAbout",
        /// not the property name.
        /// </summary>
        public double EavesOverhang
        {
            get
            {
                return mEavesAbout;
            }
            set
            {
                mEavesAbout = value;
                TransData();
            }
        }

        public double EavesOverhang2
        {
            get
            {
                return mEavesAbout2;
            }
            set
            {
                mEavesAbout2 = value;
                TransData();
            }
        }

        public double EavesNiveau
        {
            get
            {
                return mEavesNiveau;
            }
            set
            {
                mEavesNiveau = value;
                TransData();
            }
        }

        public double RafterCutAngle
        {
            get
            {
                return mRafterCutAngle;
            }
            set
            {
                mRafterCutAngle = value;
                TransData();
            }
        }

        public double RafterCutAngle2
        {
            get
            {
                return mRafterCutAngle2;
            }
            set
            {
                mRafterCutAngle2 = value;
                TransData();
            }
        }

        public double RafterCutLen
        {
            get
            {
                return mRafterCutLen;
            }
            set
            {
                mRafterCutLen = value;
                TransData();
            }
        }

        public double ProfilWidth
        {
            get
            {
                return mProfilWidth;
            }
            set
            {
                mProfilWidth = value;
                TransData();
            }
        }

        public double ProfilHeight
        {
            get
            {
                return mProfilHeight;
            }
            set
            {
                mProfilHeight = value;
                TransData();
            }
        }

        public double RafterWidth
        {
            get
            {
                return mRafterWidth;
            }
            set
            {
                mRafterWidth = value;
                TransData();
            }
        }

        public double RafterHeight
        {
            get
            {
                return mRafterHeight;
            }
            set
            {
                mRafterHeight = value;
                TransData();
            }
        }

        public double RidgeBackCut
        {
            get
            {
                return mRidgeBackCut;
            }
            set
            {
                mRidgeBackCut = value;
                TransData();
            }
        }

        public double ReferenceHeight
        {
            get
            {
                return mReferenceHeight;
            }
            set
            {
                mReferenceHeight = value;
                TransData();
            }
        }

        public double ReferenceDistance
        {
            get
            {
                return mReferenceDistance;
            }
            set
            {
                mReferenceDistance = value;
                TransData();
            }
        }

        public double RidgeLapDiameter
        {
            get
            {
                return mRidgeLapDiameter;
            }
            set
            {
                mRidgeLapDiameter = value;
                TransData();
            }
        }


        public double VergeOffset_Ridge
        {
            get
            {
                return mVergeOffset_Ridge;
            }
            set
            {
                mVergeOffset_Ridge = value;
                TransData();
            }
        }

        public double VergeOffset_Right
        {
            get
            {
                return mVergeOffset_Right;
            }
            set
            {
                mVergeOffset_Right = value;
                TransData();
            }
        }

        /// <summary>
        /// MarshalAs U1 makes the bool cross interop as a single byte, the same as on the other
        /// bool properties.
        /// </summary>
        public bool WithRafter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mWithRafter;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mWithRafter = value;
                TransData();
            }
        }

        public bool ProfilWidthFix
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mProfilWidthFix;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mProfilWidthFix = value;
                TransData();
            }
        }

        public bool CreateRidgeLapBoring
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mCreateRidgeLapBoring;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mCreateRidgeLapBoring = value;
                TransData();
            }
        }

        public int EavesAboutCirca
        {
            get
            {
                return mEavesAboutCirca;
            }
            set
            {
                mEavesAboutCirca = value;
                TransData();
            }
        }

        public int EavesNiveauFest
        {
            get
            {
                return mEavesNiveauFest;
            }
            set
            {
                mEavesNiveauFest = value;
                TransData();
            }
        }

        /// <summary>
        /// The lower-case name is part of the public surface, and SwRoofIndex returns the matching
        /// key "wRoofIndex". Init starts the field at -1.
        /// </summary>
        public int wRoofIndex
        {
            get
            {
                return mWRoofIndex;
            }
            set
            {
                mWRoofIndex = value;
                TransData();
            }
        }

        public int RafterHeadTyp
        {
            get
            {
                return mRafterHeadTyp;
            }
            set
            {
                mRafterHeadTyp = value;
                TransData();
            }
        }

        public int RafterWithSecCut
        {
            get
            {
                return mRafterWithSecCut;
            }
            set
            {
                mRafterWithSecCut = value;
                TransData();
            }
        }

        public int RafterSecTyp
        {
            get
            {
                return mRafterSecTyp;
            }
            set
            {
                mRafterSecTyp = value;
                TransData();
            }
        }

        public int RidgeTyp
        {
            get
            {
                return mRidgeTyp;
            }
            set
            {
                mRidgeTyp = value;
                TransData();
            }
        }

        public int RidgePlan
        {
            get
            {
                return mRidgePlan;
            }
            set
            {
                mRidgePlan = value;
                TransData();
            }
        }

        public int CreaseItem
        {
            get
            {
                return mCreaseItem;
            }
            set
            {
                mCreaseItem = value;
                TransData();
            }
        }

        public int VergeArt
        {
            get
            {
                return mVergeArt;
            }
            set
            {
                mVergeArt = value;
                TransData();
            }
        }

        public int RidgeLapSide
        {
            get
            {
                return mRidgeLapSide;
            }
            set
            {
                mRidgeLapSide = value;
                TransData();
            }
        }

        /// <summary>
        /// In an owned wrapper the sight values keep Init's defaults (width 10.0, height 14.0,
        /// distance 2.0, section type 1) until set. The pointer constructor replaces them with the
        /// native values.
        /// </summary>
        public double SightRafterWidth
        {
            get
            {
                return mSightRafterWidth;
            }
            set
            {
                mSightRafterWidth = value;
                TransData();
            }
        }

        public double SightRafterHeight
        {
            get
            {
                return mSightRafterHeight;
            }
            set
            {
                mSightRafterHeight = value;
                TransData();
            }
        }

        public double SightRidgeBackCut
        {
            get
            {
                return mSightRidgeBackCut;
            }
            set
            {
                mSightRidgeBackCut = value;
                TransData();
            }
        }

        public double SightRafterDistance
        {
            get
            {
                return mSightRafterDistance;
            }
            set
            {
                mSightRafterDistance = value;
                TransData();
            }
        }

        public int SightRafterSecTyp
        {
            get
            {
                return mSightRafterSecTyp;
            }
            set
            {
                mSightRafterSecTyp = value;
                TransData();
            }
        }

        public int SightRidgeTyp
        {
            get
            {
                return mSightRidgeTyp;
            }
            set
            {
                mSightRidgeTyp = value;
                TransData();
            }
        }

        public bool SightRoof
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mSightRoof;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mSightRoof = value;
                TransData();
            }
        }

        public double SightEavesAbout
        {
            get
            {
                return mSightEavesAbout;
            }
            set
            {
                mSightEavesAbout = value;
                TransData();
            }
        }

        /// <summary>
        /// The constructor keeps "" when the native text is null, but this setter stores whatever
        /// it receives, null included, before calling TransData.
        /// </summary>
        public string RafterProfile
        {
            get
            {
                return mRafterProfile;
            }
            set
            {
                mRafterProfile = value;
                TransData();
            }
        }

        public string RafterMaterial
        {
            get
            {
                return mRafterMaterial;
            }
            set
            {
                mRafterMaterial = value;
                TransData();
            }
        }

        public string SightRafterMaterial
        {
            get
            {
                return mSightRafterMaterial;
            }
            set
            {
                mSightRafterMaterial = value;
                TransData();
            }
        }

        /// <summary>
        /// Backed by m_bWithRafterOverhang, which is read at construction by
        /// RoofCrease_GetWithRafterOverhang in the pointer constructor.
        /// </summary>
        public bool WithRafterOverhang
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bWithRafterOverhang;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bWithRafterOverhang = value;
                TransData();
            }
        }

        public double RafterOverhang
        {
            get
            {
                return this.m_dRafterOverhang;
            }
            set
            {
                this.m_dRafterOverhang = value;
                TransData();
            }
        }

        public string EavesCladding
        {
            get
            {
                return this.mEavesCladding;
            }
            set
            {
                this.mEavesCladding = value;
                TransData();
            }
        }

        public bool WithSecondRidgeCut
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bWithSecondRidgeCut;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bWithSecondRidgeCut = value;
                TransData();
            }
        }

        /// <summary>
        /// Reads m_dRidgeCutLength, which Init sets to 10.0. WithSecondRidgeCut starts true, so an
        /// owned wrapper begins with this second cut switched on.
        /// </summary>
        public double SecondRidgeCutLength
        {
            get
            {
                return this.m_dRidgeCutLength;
            }
            set
            {
                this.m_dRidgeCutLength = value;
                TransData();
            }
        }

        /// <summary>
        /// Reads m_dRidgeCutAngle, which Init sets to 25.0. SRidgeSecCutAngle returns the key that
        /// shares this field's unnumbered name.
        /// </summary>
        public double SecondRidgeCutAngle
        {
            get
            {
                return this.m_dRidgeCutAngle;
            }
            set
            {
                this.m_dRidgeCutAngle = value;
                TransData();
            }
        }

        /// <summary>
        /// Reads m_dRidgeCutAngle1, which Init sets to 0.0. This is not the same value as
        /// SecondRidgeCutAngle, despite the similar names.
        /// </summary>
        public double RidgeCutAngle
        {
            get
            {
                return this.m_dRidgeCutAngle1;
            }
            set
            {
                this.m_dRidgeCutAngle1 = value;
                TransData();
            }
        }

        /// <summary>
        /// Reorders a four-point polygon in place so that the edge through point 0 that is level in
        /// Y becomes one side, with the two remaining points as the other side. The lower of the
        /// two sides comes first, running left to right, and the upper side follows right to left.
        /// pPoly must not be null.
        /// </summary>
        public void SanierePoly4(PolygonW pPoly)
        {
            // Any other point count leaves the polygon untouched.
            if (pPoly.Count != 4)
                return;
         
            PolyPointW first = pPoly.Item( 0);
            pPoly.Item( 1);
            pPoly.Item( 2);
            pPoly.Item( 3);
            PolygonW otherPoints = new PolygonW();
            // lineStart starts as a copy of point 0, and the loop looks for the one other point
            // lying on the same horizontal line.
            PolyPointW lineStart = new PolyPointW(first.X, first.Y, first.Z);
            PolyPointW lineEnd = null;
            int index = 1;
            do
            {
                PolyPointW current = pPoly.Item(index);
                // A point lies on that line when its Y is within 0.0001 of lineStart.Y and its X
                // differs by more than 0.0001. A point equal to point 0 in both X and Y goes to
                // otherPoints.
                if (Math.Abs(current.Y - lineStart.Y) < 0.0001 && Math.Abs(current.X - lineStart.X) > 0.0001)
                {
                    double x = current.X;
                    // The line is kept left to right. If the partner lies left of point 0, it
                    // becomes lineStart and point 0 becomes lineEnd.
                    if (x < lineStart.X)
                    {
                        lineStart = new PolyPointW(x, current.Y, current.Z);
                        lineEnd = new PolyPointW(first.X, first.Y, first.Z);
                    }
                    else
                    {
                        lineEnd = new PolyPointW(x, current.Y, current.Z);
                    }
                }
                else
                {
                    otherPoints.Add(new PolyPointW(current.X, current.Y, current.Z));
                }
                index++;
            }
            while (index < 4);
            // Exactly two leftover points means exactly one partner was found, so lineEnd is set.
            // Finding no partner, or two partners, returns with the polygon unchanged.
            if (otherPoints.Count != 2)
                return;
         
            PolyPointW otherFirst = otherPoints.Item( 0);
            PolyPointW otherSecond = otherPoints.Item( 1);
            PolyPointW otherStart;
            double firstX = otherFirst.X;
            double secondX = otherSecond.X;
            PolyPointW otherEnd;
            // Orders the other pair by X. When both X values are equal, the else branch makes the
            // second point otherStart.
            if (firstX < secondX)
            {
                otherStart = new PolyPointW(firstX, otherFirst.Y, otherFirst.Z);
                otherEnd = new PolyPointW(otherSecond.X, otherSecond.Y, otherSecond.Z);
            }
            else
            {
                otherStart = new PolyPointW(secondX, otherSecond.Y, otherSecond.Z);
                otherEnd = new PolyPointW(otherFirst.X, otherFirst.Y, otherFirst.Z);
            }
            // The rebuild adds only newly created points, so callers holding the old point objects
            // no longer see them in pPoly.
            pPoly.Clear();
            
            // For (0,5),(10,0),(0,0),(10,5): (10,5) pairs with (0,5), and the others sort to
            // (0,0),(10,0). Since 5 is not below 0, the result is (0,0),(10,0),(10,5),(0,5). When
            // both Y values are equal, the else branch is taken.
            if (lineStart.Y < otherStart.Y)
            {
                pPoly.Add(lineStart);
                pPoly.Add(lineEnd);
                pPoly.Add(otherEnd);
                pPoly.Add(otherStart);
            }
            else
            {
                pPoly.Add(otherStart);
                pPoly.Add(otherEnd);
                pPoly.Add(lineEnd);
                pPoly.Add(lineStart);
            }
        }

        /// <summary>
        /// Each S-method returns a fixed key text for one value. Any code that compares against
        /// these texts stops matching if one is changed.
        /// </summary>
        public static string SEavesNiveau()
        {
            return "EavesNiveau";
        }

        public static string SEavesAbout()
        {
            return "EavesAbout";
        }

        public static string SEavesAbout2()
        {
            return "EavesAbout2";
        }

        public static string SPitch()
        {
            return "Pitch";
        }

        public static string SAngle()
        {
            return "Angle";
        }

        public static string SRafterCutAngle()
        {
            return "RafterCutAngle";
        }

        public static string SRafterCutAngle2()
        {
            return "RafterCutAngle2";
        }

        public static string SRafterCutLen()
        {
            return "RafterCutLen";
        }

        public static string SProfilWidth()
        {
            return "ProfilWidth";
        }

        public static string SProfilHeight()
        {
            return "ProfilHeight";
        }

        public static string SRafterWidth()
        {
            return "RafterWidth";
        }

        public static string SRafterHeight()
        {
            return "RafterHeight";
        }

        public static string SRidgeBackCut()
        {
            return "RidgeBackCut";
        }

        public static string SWithRafter()
        {
            return "WithRafter";
        }

        public static string SProfilWidthFix()
        {
            return "ProfilWidthFix";
        }

        public static string SEavesAboutCirca()
        {
            return "EavesAboutCirca";
        }

        public static string SEavesNiveauFest()
        {
            return "EavesNiveauFest";
        }

        public static string SwRoofIndex()
        {
            return "wRoofIndex";
        }

        public static string SRafterHeadTyp()
        {
            return "RafterHeadTyp";
        }

        public static string SRafterWithSecCut()
        {
            return "RafterWithSecCut";
        }

        public static string SRafterSecTyp()
        {
            return "RafterSecTyp";
        }

        public static string SRidgeTyp()
        {
            return "RidgeTyp";
        }

        public static string SRidgePlan()
        {
            return "RidgePlan";
        }

        public static string SCreaseItem()
        {
            return "CreaseItem";
        }

        public static string SReferenceDistance()
        {
            return "ReferenceDistance";
        }

        public static string SReferenceHeight()
        {
            return "ReferenceHeight";
        }

        public static string SVergeArt()
        {
            return "VergeArt";
        }

        public static string SVergeOffset_Ridge()
        {
            return "VergeOffset_Ridge";
        }

        public static string SVergeOffset_Right()
        {
            return "VergeOffset_Right";
        }

        public static string SRidgeLapDiameter()
        {
            return "RidgeLapDiameter";
        }

        public static string SCreateRidgeLapBoring()
        {
            return "CreateRidgeLapBoring";
        }

        public static string SRidgeLapSide()
        {
            return "RidgeLapSide";
        }

        /// <summary>
        /// From here on several keys are abbreviated and differ from the property names. For
        /// example, SSightRafterWidth returns "SiRafWidth", while SSightRoof keeps the full
        /// "SightRoof".
        /// </summary>
        public static string SSightRafterWidth()
        {
            return "SiRafWidth";
        }

        public static string SSightRafterHeight()
        {
            return "SiRafHeight";
        }

        public static string SSightRafterSecTyp()
        {
            return "SiRafTyp";
        }

        public static string SSightRafterDistance()
        {
            return "SiRafDistance";
        }

        public static string SSightRidgeBackCut()
        {
            return "SiRidgeBackCut";
        }

        public static string SSightRidgeTyp()
        {
            return "SiRidgeTyp";
        }

        public static string SSightRoof()
        {
            return "SightRoof";
        }

        public static string SSightEavesAbout()
        {
            return "SiEavesAbout";
        }

        public static string SProfilString()
        {
            return "Profil";
        }

        /// <summary>
        /// Like the sight keys, the overhang and material keys are short forms. "WiRaOvIn" and
        /// "RaOvIn" differ only by their prefix, so take care when editing either one.
        /// </summary>
        public static string SWithRafterOverhang()
        {
            return "WiRaOvIn";
        }

        public static string SRafterOverhang()
        {
            return "RaOvIn";
        }

        public static string SRafterMaterial()
        {
            return "RafMat";
        }

        public static string SSightRafterMaterial()
        {
            return "SRafMat";
        }

        public static string SEavesCladdingString()
        {
            return "TS";
        }

        public static string SWithSecondRidgeCut()
        {
            return "SecRidgeCut";
        }

        public static string SRidgeCutLength()
        {
            return "RidgeCutLen";
        }

        /// <summary>
        /// SRidgeSecCutAngle returns "RidgeCutAng" while SRidgeCutAngle returns "RidgeCutAng1", the
        /// same split as between the fields m_dRidgeCutAngle and m_dRidgeCutAngle1.
        /// </summary>
        public static string SRidgeSecCutAngle()
        {
            return "RidgeCutAng";
        }

        public static string SRidgeCutAngle()
        {
            return "RidgeCutAng1";
        }

        /// <summary>
        /// Frees the native crease only when this wrapper allocated it; the pointer is cleared
        /// either way.
        /// </summary>
        private unsafe void dsg()
        {
            CNetRoofCrease* ptr = m_pRoofCreasePtr;
            // Checking both the pointer and the ownership flag, then nulling the pointer, makes a
            // second Dispose call a no-op.
            if (ptr != null && mDoDisposeUnmanaged)
            {
                Module1.delete(ptr, 16uL);
            }
            m_pRoofCreasePtr = null;
        }

        /// <summary>
        /// Only the true path touches native memory. A call with false does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                dsg();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to finalize an object whose native side has already been
            // released.
            GC.SuppressFinalize(this);
        }

    }

    public partial class RoofSectionW : IDisposable
    {
        /// <summary>
        /// True only when the parameterless constructor allocated the section, so that
        /// ReleaseNative destructs and deletes it.
        /// </summary>
        private bool mDoDisposeUnmanaged;

        private unsafe CNetRoofSection* m_pRoofSectionPtr;

        private double mOverhangLeft;

        private double mOverhangRight;

        private int mRefID;

        /// <summary>
        /// Holds -1 until a native value or the lNcTreeNodeID setter replaces it.
        /// </summary>
        private int mlNcTreeNodeID;

        /// <summary>
        /// Wraps a borrowed section. Its values are copied into fields once, and this wrapper never
        /// deletes the pointer.
        /// </summary>
        public unsafe RoofSectionW(CNetRoofSection* pDataPtr)
        {
            // Set to -1 before the getters run. The last getter call then overwrites it with the
            // native node id.
            mlNcTreeNodeID = -1;
            mDoDisposeUnmanaged = false;
            m_pRoofSectionPtr = pDataPtr;
            mOverhangLeft = Module1.RoofSection_GetOverhangLeft(pDataPtr);
            mOverhangRight = Module1.RoofSection_GetOverhangRight(pDataPtr);
            mRefID = Module1.RoofSection_GetRefID(pDataPtr);
            mlNcTreeNodeID = Module1.RoofSection_GetNcTreeNodeID(pDataPtr);
        }

        public unsafe RoofSectionW()
        {
            mlNcTreeNodeID = -1;
            mDoDisposeUnmanaged = true;
            // Uses the same 16-byte allocate-and-construct sequence as RoofCreaseW. The finally
            // block deletes the block only if RoofSection_Construct throws.
            CNetRoofSection* ptr = (CNetRoofSection*)Module1.@new(16uL);
            bool flag = false;
            CNetRoofSection* pDataPtr;
            try
            {
                if (ptr != null)
                {
                    pDataPtr = Module1.RoofSection_Construct(ptr);
                    flag = true;
                }
                else
                {
                    pDataPtr = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    Module1.delete(ptr, 16uL);
                }
            }
            // In an owned section the cached overhangs and ref id keep their zero defaults. Only
            // mlNcTreeNodeID is set, to -1.
            m_pRoofSectionPtr = pDataPtr;
        }

        /// <summary>
        /// Runs RoofSection_Destruct before deleting the block, and only for a section this wrapper
        /// created. The pointer is cleared either way, so repeated calls skip both steps.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            CNetRoofSection* ptr = m_pRoofSectionPtr;
            if (ptr != null && mDoDisposeUnmanaged)
            {
                CNetRoofSection* ptr2 = ptr;
                Module1.RoofSection_Destruct(ptr2);
                Module1.delete(ptr2, 16uL);
            }
            m_pRoofSectionPtr = null;
        }

        /// <summary>
        /// Resets only the node id to -1 and leaves the other cached values and the native pointer
        /// as they are.
        /// </summary>
        private void Init()
        {
            mlNcTreeNodeID = -1;
        }

        /// <summary>
        /// The setter stores the value and then calls TransData, the same pattern as the
        /// RoofCreaseW properties.
        /// </summary>
        public int lNcTreeNodeID
        {
            get
            {
                return mlNcTreeNodeID;
            }
            set
            {
                mlNcTreeNodeID = value;
                TransData();
            }
        }

        /// <summary>
        /// Fixed key texts, one for each cached section value, and each one equals its field name
        /// without the leading m.
        /// </summary>
        public static string SOverhangLeft()
        {
            return "OverhangLeft";
        }

        public static string SOverhangRight()
        {
            return "OverhangRight";
        }

        public static string SRefID()
        {
            return "RefID";
        }

        public static string SlNcTreeNodeID()
        {
            return "lNcTreeNodeID";
        }

        /// <summary>
        /// As in RoofCreaseW, only the true path releases the native section.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// Disposes the native section if this wrapper owns it, then tells the runtime not to
        /// finalize this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

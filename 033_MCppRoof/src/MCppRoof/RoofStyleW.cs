/*
 * Wraps a native CNetRoof that its constructor builds and owns. It copies some style values of
 * that roof into public fields and keeps a list of named string attributes. The NewPartialRoof
 * methods create partial roofs through NewPartialRoofStyle, giving a type code and reference
 * lines. The verge and dormer variants then add a crease with pitch 90 to the left section and set
 * overhangs and verge values on it. Property setters store their value and call TransData.
 * Dispose(true) destroys the native roof and frees its memory.
 */
using System;
using System.Runtime.InteropServices;
using MCppLink;

namespace MCppRoof
{
    public partial class RoofStyleW: IDisposable
    {
        /// <summary>
        /// Native roof; null after InitData. Members that dereference it cannot be used after
        /// Dispose.
        /// </summary>
        unsafe private CNetRoof* m_pRoof;
                
        /// <summary>
        /// Public copies of native style values, filled once by Init in the constructor.
        /// </summary>
        public double mMaxRafterDistance;
        public double mNiveau;
        public double mAngleRafterWidth;
        public double mAngleRafterHeight;
        public int mPurlinHeadTyp;

        /// <summary>
        /// Values for ConflateTyp. mlConflateTyp starts at CONFLATE_TYP_NULL.
        /// </summary>
        public const int CONFLATE_TYP_NULL = 0;
        public const int CONFLATE_TYP_GROUND = 1;
        public const int CONFLATE_TYP_SURFACE = 2;

        private bool mbButtonTakeOver = false;
        private bool mbButtonSaveStandard = false;
        private bool mbDataFromMeister = false;
        private bool mbButtonTransfer = false;
        private bool mbButtonWallInfo = false;
        private bool mbSetRafterAutomatic = true;
        private bool mbButtonLoadProfile = false;
        private int mlConflateTyp = 0;
        private double mWallDistance;
        private bool mFixToWall = false;
        private bool mWithEavesBreak = true;
        private bool mWindowsHeightFix = true;
        private bool mDoDisposeUnmanaged = false;
        /// <summary>
        /// Parallel lists: the name at index i belongs to the value at index i. AttribSet keeps
        /// both lists the same length.
        /// </summary>
        private System.Collections.Generic.List<string> mAttribNames = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> mAttribValues = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Named attributes of the style: setting a known name replaces its value, an unknown
        /// name is appended; an unknown name reads as an empty string.
        /// </summary>
        public void AttribSet(string name, string val)
        {
            // IndexOf finds the first equal name. Since AttribSet never appends a name that is
            // already present, each name is stored once.
            int i = mAttribNames.IndexOf(name);
            if (i < 0)
            {
                mAttribNames.Add(name);
                mAttribValues.Add(val);
            }
            else
            {
                mAttribValues[i] = val;
            }
        }
        public string AttribGetVal(string name)
        {
            int i = mAttribNames.IndexOf(name);
            // Example: after AttribSet("a","1") and AttribSet("a","2"), AttribGetVal("a") returns
            // "2" and AttribGetVal("b") returns "".
            return i < 0 ? string.Empty : mAttribValues[i];
        }
        /// <summary>
        /// Index access: any i outside 0 to AttribsCnt()-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public string AttribGetVal(int i) { return mAttribValues[i]; }
        public string AttribGetName(int i) { return mAttribNames[i]; }
        public int AttribsCnt() { return mAttribNames.Count; }

        /// <summary>
        /// Builds a native roof of its own, which this wrapper owns and InitData frees; the style
        /// values are then read from it.
        /// </summary>
        unsafe public RoofStyleW()
        {
            // Construct runs on the raw block and its result becomes m_pRoof. Init reads from
            // m_pRoof, so it must follow Construct.
            CNetRoof* temp = (CNetRoof*)(void*)Marshal.AllocHGlobal(sizeof(CNetRoof));
            this.m_pRoof = temp->Construct();
            this.mDoDisposeUnmanaged = true;
            this.Init();
        }

        /// <summary>
        /// Destroy runs before FreeHGlobal, so the native teardown works on memory that is still
        /// valid. Freeing first would hand Destroy a released block.
        /// </summary>
        unsafe void InitData()
        {
            CNetRoof* local2;
            CNetRoof* pRoof = this.m_pRoof;
            if (pRoof != (void*)0 && mDoDisposeUnmanaged)
            {
                local2 = pRoof;
                local2->Destroy();
                Marshal.FreeHGlobal((IntPtr)local2);
            }
            m_pRoof = null;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// GetDataPtr and GetStyleDataPtr return the same pointer, once raw and once as IntPtr. The
        /// wrapper still frees it on Dispose, so callers must not use it after that.
        /// </summary>
        unsafe public CNetRoof* GetDataPtr()
        {
           return m_pRoof;
        }
        unsafe public IntPtr GetStyleDataPtr()
        {
            return (IntPtr)m_pRoof;
        }


        /// <summary>
        /// Forwards to the five-argument overload with false as the last argument.
        /// </summary>
        public bool SetWallInfo(double dHeight, double dThickness, bool bWallInfPur, bool bShowWall)
        {
            return SetWallInfo(dHeight, dThickness, bWallInfPur, bShowWall, false);
        }
        /// <summary>
        /// Creates a verge partial roof from one reference line. If it has a left section, a new
        /// crease there gets pitch 90, the overhangs and the verge values. The tree node ID is
        /// stored only when it is positive, so 0 or a negative value leaves the section's ID
        /// unchanged. The partial roof is returned even without a left section; null comes back
        /// only when NewPartialRoofStyle returns null.
        /// </summary>
        public RoofPartialBaseW NewPartialRoofVerge(EqRayW refline, double overhang, double overhang2, int lNcTreeNodeID, double vergeOffset_Ridge, double vergeOffset_Right, int vergeart)
        {
            RoofPartialBaseW roofPartialBaseW = this.NewPartialRoofStyle(RoofPartialBaseW.TYP_VERGE, refline, null);

            if (roofPartialBaseW != null)
            {
                RoofSectionW roofSectionW = roofPartialBaseW.GetRoofSectionLeft();
                if (roofSectionW != null)
                {
                    RoofCreaseW roofCreaseW = roofSectionW.NewCrease();
                    roofCreaseW.Pitch = 90.0;
                    roofCreaseW.EavesOverhang = overhang;
                    roofCreaseW.EavesOverhang2 = overhang2;
                    roofCreaseW.VergeOffset_Ridge = vergeOffset_Ridge;
                    roofCreaseW.VergeOffset_Right = vergeOffset_Right;
                    roofCreaseW.VergeArt = vergeart;
                    if (lNcTreeNodeID > 0)
                    {
                        roofSectionW.lNcTreeNodeID = lNcTreeNodeID;
                    }
                }
                return roofPartialBaseW;
            }
            return null;
        }
        /// <summary>
        /// Same as above without the verge offsets and art. viskonboughtID is stored as the
        /// section's tree node ID only when it is positive.
        /// </summary>
        public RoofPartialBaseW NewPartialRoofVerge(EqRayW refline, double overhang, double overhang2, int viskonboughtID)
        {
            RoofPartialBaseW roofPartialBaseW = this.NewPartialRoofStyle(RoofPartialBaseW.TYP_VERGE, refline, null);

            if (roofPartialBaseW != null)
            {
                RoofSectionW roofSectionW = roofPartialBaseW.GetRoofSectionLeft();
                if (roofSectionW != null)
                {
                    RoofCreaseW roofCreaseW = roofSectionW.NewCrease();
                    roofCreaseW.Pitch = 90.0;
                    roofCreaseW.EavesOverhang = overhang;
                    roofCreaseW.EavesOverhang2 = overhang2;
                    if (viskonboughtID > 0)
                    {
                        roofSectionW.lNcTreeNodeID = viskonboughtID;
                    }
                }
                return roofPartialBaseW;
            }
            return null;
        }
        /// <summary>
        /// Verge overload without a tree node ID.
        /// </summary>
        public RoofPartialBaseW NewPartialRoofVerge(EqRayW refline, double overhang, double overhang2)
        {
            // Passing 0 means no tree node ID is stored, since only positive IDs are.
            return NewPartialRoofVerge(refline, overhang, overhang2, 0);
        }
        /// <summary>
        /// The literal codes below match the RoofPartialBaseW constants: 2 hip, 0 main, 3 ex, 5 bat
        /// dormer, 4 trapez dormer, 6 arc dormer and 7 triangle dormer.
        /// </summary>
        public RoofPartialBaseW NewPartialRoofHip(EqRayW refline)
        {
            return NewPartialRoofStyle(2, refline, null);
        }
        /// <summary>
        /// Main and ex partial roofs take both a left and a right reference line; the others pass
        /// null as the second.
        /// </summary>
        public RoofPartialBaseW NewPartialRoofMain(EqRayW reflineLeft, EqRayW reflineRight)
        {
            return NewPartialRoofStyle(0, reflineLeft, reflineRight);
        }
        public RoofPartialBaseW NewPartialRoofEx(EqRayW reflineLeft, EqRayW reflineRight)
        {
            return NewPartialRoofStyle(3, reflineLeft, reflineRight);
        }
        public RoofPartialBaseW NewPartialRoofBatDormer(EqRayW refline)
        {
            return NewPartialRoofStyle(5, refline, null);
        }
        public RoofPartialBaseW NewPartialRoofTrapezDormer(EqRayW refline)
        {
            return NewPartialRoofStyle(4, refline, null);
        }
        /// <summary>
        /// Crease setup as for the verge, but no tree node ID is set.
        /// </summary>
        public RoofPartialBaseW NewPartialRoofArcDormer(EqRayW refline, double overhang, double overhang2, double vergeOffset_Ridge, double vergeOffset_Right, int vergeart)
        {
            RoofPartialBaseW roofPartialBaseW = this.NewPartialRoofStyle(6, refline, null);
            if (roofPartialBaseW != null)
            {
                RoofSectionW roofSectionW = roofPartialBaseW.GetRoofSectionLeft();
                if (roofSectionW != null)
                {
                    RoofCreaseW roofCreaseW = roofSectionW.NewCrease();
                    roofCreaseW.Pitch = 90.0;
                    roofCreaseW.EavesOverhang = overhang;
                    roofCreaseW.EavesOverhang2 = overhang2;
                    roofCreaseW.VergeOffset_Ridge = vergeOffset_Ridge;
                    roofCreaseW.VergeOffset_Right = vergeOffset_Right;
                    roofCreaseW.VergeArt = vergeart;
                }
                return roofPartialBaseW;
            }
            return null;
        }
        public RoofPartialBaseW NewPartialRoofTriangleDormer(EqRayW refline, double overhang, double overhang2, double vergeOffset_Ridge, double vergeOffset_Right, int vergeart)
        {
            RoofPartialBaseW roofPartialBaseW = this.NewPartialRoofStyle(7, refline, null);
            if (roofPartialBaseW != null)
            {
                RoofSectionW roofSectionW = roofPartialBaseW.GetRoofSectionLeft();
                if (roofSectionW != null)
                {
                    RoofCreaseW roofCreaseW = roofSectionW.NewCrease();
                    roofCreaseW.Pitch = 90.0;
                    roofCreaseW.EavesOverhang = overhang;
                    roofCreaseW.EavesOverhang2 = overhang2;
                    roofCreaseW.VergeOffset_Ridge = vergeOffset_Ridge;
                    roofCreaseW.VergeOffset_Right = vergeOffset_Right;
                    roofCreaseW.VergeArt = vergeart;
                }
                return roofPartialBaseW;
            }
            return null;
        }
        /// <summary>
        /// Both short overloads pass 10.0 and false to the full NewWall.
        /// </summary>
        public Int32 NewWall(double thickness, EqRayW ray)
        {
            return this.NewWall(thickness, 10.0, false, ray);
        }

        public Int32 NewWall(double thickness, double x1, double y1, double x2, double y2)
        {
            return this.NewWall(thickness, 10.0, false, x1, y1, x2, y2);
        }
        /// <summary>
        /// Any managed exception from the native call is caught and dropped, so the caller gets no
        /// sign of a failure.
        /// </summary>
        unsafe public void SetSurfacesForSightRoof()
        {
            try
            {
                this.m_pRoof->SetSurfacesForSightRoof();
            }
            catch (System.Exception)
            {
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Reads nine values from the native roof. The conflate type, the button flags and
        /// SetRafterAutomatic are not read and keep their field initializers.
        /// </summary>
        unsafe private void Init()
        {
            this.mAngleRafterHeight = this.m_pRoof->GetAngleRafterHeight();
            this.mAngleRafterWidth = this.m_pRoof->GetAngleRafterWidth();
            this.mMaxRafterDistance = this.m_pRoof->GetMaxRafterDistance();
            this.mNiveau = this.m_pRoof->GetNiveau();
            this.mPurlinHeadTyp = this.m_pRoof->GetPurlinHeadTyp();
            this.mWithEavesBreak = this.m_pRoof->GetWithEavesBreak();
            this.mWindowsHeightFix = this.m_pRoof->GetWindowsHeightFix();
            this.mWallDistance = this.m_pRoof->GetWallDistance();
            this.mFixToWall = this.m_pRoof->GetFixToWall();
            GC.KeepAlive(this);
        }
        public static string SMaxRafterDistance(){return "MaxRafterDistance";}
	    public static string SNiveau(){return "Niveau";}
        public static string SAngleRafterWidth(){return "AngleRafterWidth";}
        public static string SAngleRafterHeight(){return "AngleRafterHeight";}
        public static string SPurlinHeadTyp(){return "PurlinHeadTyp";}
        public static string SWithEavesBreak(){return "WithEavesBreak";}
        public static string SWindowsHeightFix(){return "WindowsHeightFix";}

        /// <summary>
        /// Write-only setters: each stores the flag and calls TransData.
        /// </summary>
        public bool ButtonTakeOver { set { this.mbButtonTakeOver = value; TransData(); } }
        public bool ButtonSaveStandard { set { this.mbButtonSaveStandard = value; TransData(); } }
        public bool DataFromMeister { set { this.mbDataFromMeister = value; TransData(); } }
        public bool ButtonTransfer{ set { this.mbButtonTransfer = value; TransData(); } }
        public bool ButtonWallInfo { set { this.mbButtonWallInfo = value; TransData(); } }
        public bool SetRafterAutomatic { set { this.mbSetRafterAutomatic = value; TransData(); } }
        public bool ButtonLoadProfile { set { this.mbButtonLoadProfile = value; TransData(); } }
        /// <summary>
        /// Writes mFixToWall, the field Init filled from the native roof.
        /// </summary>
        public bool FixRafterToWall { set { this.mFixToWall = value; TransData(); } }
        public double RafterToWallDistance { get { return this.mWallDistance; } set { this.mWallDistance=value; TransData(); } }
        public int ConflateTyp { get { return this.mlConflateTyp; } set { this.mlConflateTyp = value; TransData(); } }
	    public bool WithEavesBreak { get { return this.mWithEavesBreak; } set { this.mWithEavesBreak = value; TransData(); } }
        public bool WindowsHeightFix { get { return this.mWindowsHeightFix; } set { this.mWindowsHeightFix = value; TransData(); } }
        /// <summary>
        /// Only Dispose(true) destroys and frees the native roof.
        /// </summary>
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                this.InitData();
                return;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

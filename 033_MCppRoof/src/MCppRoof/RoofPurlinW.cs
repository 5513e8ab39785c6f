/*
 * Mirrors a native purlin object's settings in managed fields. The pointer constructor reads every
 * value from an existing native object it does not own. The parameterless constructor allocates
 * and constructs its own native object, and destructs and deletes it on Dispose. Besides scalar
 * and string values, it copies a list of integers, read one index at a time up to the native
 * count. Setters store the value and then call TransData, and static S methods return key strings
 * for the settings.
 */
using MCppLink;
using System;
using System.Collections.Generic;

namespace MCppRoof
{
    public partial class RoofPurlinW : IDisposable
    {
        /// <summary>
        /// The native object being mirrored; OnDispose sets it to null.
        /// </summary>
        private unsafe CNetPurlin* m_pPurlinPtr;

        /// <summary>
        /// Set true only by the parameterless constructor. It decides whether OnDispose destructs
        /// and deletes the native object.
        /// </summary>
        private bool mDoDisposeUnmanaged;

        private double mUpWood;
        private double mWidth;  
        private double mHeight;
        private double mBasicSize;
        private double mPositionHeight;
        private double mAngle;

        private bool mPurlinCreate;
        private bool mKerfBorder;
        private bool mIsMansard;
        private bool mKerfForSightRafter;

        private int mlAlongCut;
        private int mArt;
        private int mlUpWoodIndex;
        private int mlCNC;
        private int mlFix;

        private string mName;
        private string mMaterial;
        private string mProfilString;
        private string mPlanningString;
        private bool mAufdopplerUnderPurlin;
        /// <summary>
        /// Built fresh in each constructor, so it is never null right after construction. The
        /// AufdopplerList setter can later replace it with any list, including null.
        /// </summary>
        private List<int> mAufdopplerList;

        /// <summary>
        /// Reads every value through native getters after Init has set defaults. A null string
        /// pointer keeps the Init default, so Name stays "PURLIN" and the other strings stay ""
        /// when the native side has no value.
        /// </summary>
        public unsafe RoofPurlinW(CNetPurlin* pPurlinPtr)
        {
            Init();
            int i;
            char* tcharValName = NativeMethods.Purlin_GetName(pPurlinPtr);
            if (tcharValName != (char*)null)
            {
                this.mName = StringW.ConvertTCHAR(tcharValName);
            }
            this.mAngle = NativeMethods.Purlin_GetAngle(pPurlinPtr);
            this.mArt = NativeMethods.Purlin_GetArt(pPurlinPtr);
            this.mlAlongCut = NativeMethods.Purlin_GetAlongCut(pPurlinPtr);
            this.mHeight = NativeMethods.Purlin_GetHeight(pPurlinPtr);
            this.mBasicSize = NativeMethods.Purlin_GetBasicSize(pPurlinPtr);
            this.mIsMansard = NativeMethods.Purlin_GetIsMansard(pPurlinPtr);
            this.mPositionHeight = NativeMethods.Purlin_GetPositionHeight(pPurlinPtr);
            this.mPurlinCreate = NativeMethods.Purlin_GetPurlinCreate(pPurlinPtr);
            this.mKerfBorder = NativeMethods.Purlin_GetKerfBorder(pPurlinPtr);
            this.mUpWood = NativeMethods.Purlin_GetUpWood(pPurlinPtr);
            this.mWidth = NativeMethods.Purlin_GetWidth(pPurlinPtr);
            // Negative indices are clamped to 0: a native -1 is stored as 0, while 3 is kept as 3.
            // UpWoodIndex therefore never reports a negative number right after construction.
            i = NativeMethods.Purlin_GetUpWoodIndex(pPurlinPtr);
            this.mlUpWoodIndex = i;
            if (i < 0)
            {
                this.mlUpWoodIndex = 0;
            }
            this.mlCNC = NativeMethods.Purlin_GetCNC(pPurlinPtr);
            this.mlFix = NativeMethods.Purlin_GetFix(pPurlinPtr);
            this.mKerfForSightRafter = NativeMethods.Purlin_GetKerfForSightRafter(pPurlinPtr);
            char* ptr2 = NativeMethods.Purlin_GetMaterial(pPurlinPtr);
            if (ptr2 != (char*)null)
            {
                this.mMaterial = StringW.ConvertTCHAR(ptr2);
            }
            char* profilStringPtr = NativeMethods.Purlin_GetProfilString(pPurlinPtr);
            if (profilStringPtr != (char*)null)
            {
                this.mProfilString = StringW.ConvertTCHAR(profilStringPtr);
            }
            char* ptr4 = NativeMethods.Purlin_GetPlanningString(pPurlinPtr);
            if (ptr4 != (char*)null)
            {
                this.mPlanningString = StringW.ConvertTCHAR(ptr4);
            }
            this.m_pPurlinPtr = pPurlinPtr;
            // This wrapper never frees the borrowed pointer, so the caller keeps ownership of the
            // native purlin.
            this.mDoDisposeUnmanaged = false;
            // construct the list
            this.mAufdopplerUnderPurlin = NativeMethods.Purlin_GetAufdopplerUnderPurlin(pPurlinPtr);
            // Replaces the empty list that Init created, so entries are appended to a new list.
            this.mAufdopplerList = new List<int>();
            if (NativeMethods.Purlin_GetAufdopplerCount(pPurlinPtr) > 0)
            {
                int j = 0;
                // The count is queried again on each pass. With a count of 3 the loop reads
                // indices 0, 1 and 2; with 0 or less the list stays empty.
                while (j < NativeMethods.Purlin_GetAufdopplerCount(pPurlinPtr))
                {
                    this.mAufdopplerList.Add(NativeMethods.Purlin_GetAufdoppler(pPurlinPtr, j));
                    j++;
                }
            }
            
            GC.KeepAlive(this);
            return;
        }
		
        /// <summary>
        /// Allocates 16 bytes with the native new, constructs a purlin there with Purlin_Construct
        /// and takes ownership. The finally block deletes the raw memory only if construction
        /// throws. A null allocation leaves the pointer null.
        /// </summary>
        public unsafe RoofPurlinW()
        {
            this.Init();
            this.mDoDisposeUnmanaged = true;
            CNetPurlin* ptr;
            CNetPurlin* ptr2 = (CNetPurlin*)NativeMethods.@new(16uL);
            bool flag = false;
            try
            {
                if (ptr2 != (CNetPurlin*)null)
                {
                    ptr = NativeMethods.Purlin_Construct(ptr2);
                    flag = true;
                }
                else
                {
                    ptr = (CNetPurlin*)null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    NativeMethods.delete((void*)ptr2, 16uL);
                }
            }
            this.m_pPurlinPtr = ptr;
            GC.KeepAlive(this);
            return;
        }
        /// <summary>
        /// For an owned object, runs the native destructor before deleting the 16 bytes, so the
        /// object is torn down before its memory is released. The pointer is cleared in every case,
        /// so a later call finds null and frees nothing.
        /// </summary>
        private unsafe void OnDispose()
        {
            CNetPurlin* ptr = null;
            CNetPurlin* ptr2 = this.m_pPurlinPtr;
            if ((ptr2 != (CNetPurlin*)null) && this.mDoDisposeUnmanaged)
            {
                ptr = ptr2;
                NativeMethods.Purlin_Destruct(ptr);
                NativeMethods.delete(ptr, 16uL);
            }
            this.m_pPurlinPtr = (CNetPurlin*)null;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Defaults used before native values are read: CNC starts at -1, Name at "PURLIN" and the
        /// Aufdoppler flag at true. Every other number starts at 0, other booleans at false and
        /// other strings at "".
        /// </summary>
        private void Init()
        {
            this.mPurlinCreate = false;
            this.mKerfBorder = false;
            this.mIsMansard = false;
            this.mArt = 0;
            this.mlAlongCut = 0;
            this.mUpWood = 0.0;
            this.mWidth = 0.0;
            this.mHeight = 0.0;
            this.mBasicSize = 0.0;
            this.mPositionHeight = 0.0;
            this.mAngle = 0.0;
            this.mName = "PURLIN";
            this.mlUpWoodIndex = 0;
            this.mMaterial = "";
            this.mProfilString = "";
            this.mPlanningString = "";
            this.mlCNC = -1;
            this.mlFix = 0;
            this.mKerfForSightRafter = false;
            this.mAufdopplerUnderPurlin = true;
            this.mAufdopplerList = new List<int>();
        }
        /// <summary>
        /// Getters return cached values without native calls. Setters store the value and then call
        /// TransData, even when the value is unchanged.
        /// </summary>
        public double Angle
        {
            get
            {
                return this.mAngle;
            }
            set
            {
                this.mAngle = value;
                this.TransData();
            }
        }

        public double UpWood
        {
            get
            {
                return this.mUpWood;
            }
            set
            {
                this.mUpWood = value;
                this.TransData();
            }
        }
        public double Width
        {
            get
            {
                return this.mWidth;
            }
            set
            {
                this.mWidth = value;
                this.TransData();
            }
        }
        public double Height
        {
            get
            {
                return this.mHeight;
            }
            set
            {
                this.mHeight = value;
                this.TransData();
            }
        }
        public double BasicSize
        {
            get
            {
                return this.mBasicSize;
            }
            set
            {
                this.mBasicSize = value;
                this.TransData();
            }
        }
        public double PositionHeight
        {
            get
            {
                return this.mPositionHeight;
            }
            set
            {
                this.mPositionHeight = value;
                this.TransData();
            }
        }


        public bool PurlinCreate
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mPurlinCreate;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mPurlinCreate = value;
                this.TransData();
            }
        }
        public bool IsMansard
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mIsMansard;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mIsMansard = value;
                this.TransData();
            }
        }
        public bool KerfBorder
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mKerfBorder;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mKerfBorder = value;
                this.TransData();
            }
        }
        public bool KerfForSightRafter
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mKerfForSightRafter;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mKerfForSightRafter = value;
                this.TransData();
            }
        }
        public int Art
        {
            get
            {
                return this.mArt;
            }
            set
            {
                this.mArt = value;
                this.TransData();
            }
        }

        public int AlongCut
        {
            get
            {
                return this.mlAlongCut;
            }
            set
            {
                this.mlAlongCut = value;
                this.TransData();
            }
        }
        public int UpWoodIndex
        {
            get
            {
                return this.mlUpWoodIndex;
            }
            set
            {
                this.mlUpWoodIndex = value;
                this.TransData();
            }
        }
        public int CNC
        {
            get
            {
                return this.mlCNC;
            }
            set
            {
                this.mlCNC = value;
                this.TransData();
            }
        }
        public int Fix
        {
            get
            {
                return this.mlFix;
            }
            set
            {
                this.mlFix = value;
                this.TransData();
            }
        }
        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                this.mName = value;
                this.TransData();
            }
        }
        public string Material
        {
            get
            {
                return this.mMaterial;
            }
            set
            {
                this.mMaterial = value;
                this.TransData();
            }
        }
        public string ProfilString
        {
            get
            {
                return this.mProfilString;
            }
            set
            {
                this.mProfilString = value;
                this.TransData();
            }
        }
        public string PlanningString
        {
            get
            {
                return this.mPlanningString;
            }
            set
            {
                this.mPlanningString = value;
                this.TransData();
            }
        }
        public bool AufdopplerUnderPurlin
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mAufdopplerUnderPurlin;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mAufdopplerUnderPurlin = value;
                this.TransData();
            }
        }
        /// <summary>
        /// The getter hands out the live list, so adding or removing items through it changes this
        /// wrapper without calling TransData. Only assigning a whole list through the setter calls
        /// it.
        /// </summary>
        public List<int> AufdopplerList
        {
            get
            {
                return this.mAufdopplerList;
            }
            set
            {
                this.mAufdopplerList = value;
                this.TransData();
            }
        }
        /// <summary>
        /// Key strings mostly match the property names, with the exceptions noted below.
        /// </summary>
        public static string SPurlinCreate()
        {
            return "PurlinCreate";
        }
        public static string SIsMansard()
        {
            return "IsMansard";
        }
        public static string SKerfBorder()
        {
            return "KerfBorder";
        }
        public static string SArt()
        {
            return "Art";
        }
        public static string SUpWood()
        {
            return "UpWood";
        }
        public static string SWidth()
        {
            return "Width";
        }
        public static string SHeight()
        {
            return "Height";
        }
        public static string SBasicSize()
        {
            return "BasicSize";
        }

        public static string SPositionHeight()
        {
            return "PositionHeight";
        }
        public static string SAngle()
        {
            return "Angle";
        }
        /// <summary>
        /// Returns the same key as SPurlinCreate, so both methods name one setting.
        /// </summary>
        public static string SIsCreate()
        {
            return "PurlinCreate";
        }
        public static string SAlongCut()
        {
            return "AlongCut";
        }
        public static string SUpWoodIndex()
        {
            return "UpWoodIndex";
        }
        /// <summary>
        /// Several keys differ from their property names: CNC uses "CNC_Pos", KerfForSightRafter
        /// uses "KerfForSR", AufdopplerUnderPurlin uses "AufdopUP", AufdopplerList uses
        /// "AufdopList" and PlanningString uses "Planning".
        /// </summary>
        public static string SCNC()
        {
            return "CNC_Pos";
        }
        public static string SFix()
        {
            return "Fix";
        }
        public static string SKerfForSightRafter()
        {
            return "KerfForSR";
        }
        public static string SAufdopplerUnderPurlin()
        {
            return "AufdopUP";
        }
        public static string SAufdopplerList()
        {
            return "AufdopList";
        }
        public static string SPlanningString()
        {
            return "Planning";
        }
        /// <summary>
        /// Does work only when called with true; the false path leaves the native object and
        /// pointer untouched.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                OnDispose();
            }
        }
        /// <summary>
        /// Runs the owning release path, then suppresses finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        

    }

}

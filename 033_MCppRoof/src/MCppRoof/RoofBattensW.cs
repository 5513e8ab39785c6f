/*
 * Mirrors the settings of a native battens object in managed fields, so reads and writes don't
 * touch native memory on each access. The pointer constructor copies every value out of an
 * existing native object and leaves that object owned by its creator. The parameterless
 * constructor allocates and constructs its own native object and marks it for deletion on Dispose.
 * Every property setter stores the new value and then calls TransData. Copy does the same, but
 * calls TransData once after taking all values from another wrapper. Static S methods supply fixed
 * key strings for the settings.
 */
using MCppLink;
using System;

namespace MCppRoof
{
    public partial class RoofBattensW : IDisposable
    {
        /// <summary>
        /// True only when the parameterless constructor allocated the native object. OnDispose
        /// deletes native memory only in that case, so a wrapper built around a borrowed pointer
        /// never frees it.
        /// </summary>
        private bool mDoDisposeUnmanaged;
        /// <summary>
        /// The native object this wrapper mirrors. It is null after OnDispose, or if the allocation
        /// in the parameterless constructor returned null. Neither Copy nor any setter changes it.
        /// </summary>
        private unsafe CNetBattens* m_pCRoofBattensPtr;
        private double mBattensDistanceFast;
        private double mBattensDistance;
        private double mRoofDistance;
        private double mRidgeDistance;
        private double mLastDistance;
        private double mFirstDistance;
        private double mBattenWidth;
        private double mBattenHeight;
        private double mPawning;
        private string msRoofLayerName;
        private double mdThickVis;
        private double mdThickInvis;
        private double mdThickInsul;
        private double mdThickSubBat;
        private double mdThickRoof;
        private double mdCladdingWidth;
        private double mdOffsetVis;
        private double mdOffsetInvis;
        private double mdOffsetInsul;
        private double mdOffsetSubBat;
        /// <summary>
        /// Integer selectors start at -1 in Init rather than 0. A wrapper that was never filled
        /// from native data therefore reports -1 for this field, for RoofingTile and for
        /// FirstBattenPosition.
        /// </summary>
        private int mEavesTyp;
        private int mRoofingTile;
        private int mFirstBattenPosition;
        private bool mIsBattensCreate;
        private bool mIsEavesCirca;
        private string msRoofTileName;
        private string mAbsIdx;
        private string msRoofTileMatName;
        private double mdTileWidth;
        private double mdVergeLeft;
        private double mdVergeRight;
        private double mdSightRoofCladdingWidth;
        private double mdSightRoofCladdingThick;
        private double mdSubBattenWidth;
        /// <summary>
        /// Starts as "First1" in Init, the only string field with a non-empty default.
        /// </summary>
        private string msRidgeTileType;
        private double mdRidgeTileWidth;
        private double mdRidgeTileHeight;
        
        /// <summary>
        /// Wraps a native object owned elsewhere. Init first sets every field to its default, then
        /// each value is read through its matching native getter. Because mDoDisposeUnmanaged is
        /// false, disposing this wrapper clears the pointer but never deletes the native object, so
        /// the caller must keep it alive and free it.
        /// </summary>
        public unsafe RoofBattensW(CNetBattens* pBattensPtr)
        {
            this.Init();
            this.mDoDisposeUnmanaged = false;
            this.mBattensDistanceFast = NativeMethods.Battens_GetBattensDistanceFast(pBattensPtr);
            this.mBattensDistance = NativeMethods.Battens_GetBattensDistance(pBattensPtr);
            this.mRoofDistance = NativeMethods.Battens_GetRoofDistance(pBattensPtr);
            this.mRidgeDistance = NativeMethods.Battens_GetRidgeDistance(pBattensPtr);
            this.mLastDistance = NativeMethods.Battens_GetLastDistance(pBattensPtr);
            this.mFirstDistance = NativeMethods.Battens_GetFirstDistance(pBattensPtr);
            this.mBattenWidth = NativeMethods.Battens_GetBattenWidth(pBattensPtr);
            this.mBattenHeight = NativeMethods.Battens_GetBattenHeight(pBattensPtr);
            this.mPawning = NativeMethods.Battens_GetPawning(pBattensPtr);
            this.mEavesTyp = NativeMethods.Battens_GetEavesTyp(pBattensPtr);
            this.mRoofingTile = NativeMethods.Battens_GetRoofingTile(pBattensPtr);
            this.mFirstBattenPosition = NativeMethods.Battens_GetFirstBattenPosition(pBattensPtr);
            this.mIsBattensCreate = NativeMethods.Battens_GetIsBattensCreate(pBattensPtr);
            this.mIsEavesCirca = NativeMethods.Battens_GetIsEavesCirca(pBattensPtr);
            // A null string pointer leaves the field at its Init default of "", so no string field
            // is null after this constructor. The same check is repeated for the other four
            // strings.
            char* ptr = NativeMethods.Battens_GetRoofLayerName(pBattensPtr);
            if (ptr != (char*)null)
            {
                this.msRoofLayerName = StringW.ConvertTCHAR(ptr);
            }
            this.mdThickVis = NativeMethods.Battens_GetThickVis(pBattensPtr);
            this.mdThickInvis = NativeMethods.Battens_GetThickInvis(pBattensPtr);
            this.mdThickInsul = NativeMethods.Battens_GetThickInsul(pBattensPtr);
            this.mdThickSubBat = NativeMethods.Battens_GetThickSubBat(pBattensPtr);
            this.mdThickRoof = NativeMethods.Battens_GetThickRoof(pBattensPtr);
            this.mdCladdingWidth = NativeMethods.Battens_GetCladdingWidth(pBattensPtr);
            this.mdOffsetVis = NativeMethods.Battens_GetOffsetVis(pBattensPtr);
            this.mdOffsetInvis = NativeMethods.Battens_GetOffsetInvis(pBattensPtr);
            this.mdOffsetInsul = NativeMethods.Battens_GetOffsetInsul(pBattensPtr);
            this.mdOffsetSubBat = NativeMethods.Battens_GetOffsetSubBat(pBattensPtr);
            char* ptr2 = NativeMethods.Battens_GetRoofTileName(pBattensPtr);
            if (ptr2 != (char*)null)
            {
                this.msRoofTileName = StringW.ConvertTCHAR(ptr2);
            }
            char* ptr3 = NativeMethods.Battens_GetAbsIdx(pBattensPtr);
            if (ptr3 != (char*)null)
            {
                this.mAbsIdx = StringW.ConvertTCHAR(ptr3);
            }
            char* ptr4 = NativeMethods.Battens_GetRoofTileMatName(pBattensPtr);
            if (ptr4 != (char*)null)
            {
                this.msRoofTileMatName = StringW.ConvertTCHAR(ptr4);
            }
            this.mdTileWidth = NativeMethods.Battens_GetTileWidth(pBattensPtr);
            this.mdVergeLeft = NativeMethods.Battens_GetVergeLeft(pBattensPtr);
            this.mdVergeRight = NativeMethods.Battens_GetVergeRight(pBattensPtr);
            this.mdSubBattenWidth = NativeMethods.Battens_GetSubBattenWidth(pBattensPtr);
            this.mdSightRoofCladdingWidth = NativeMethods.Battens_GetSightRoofCladdingWidth(pBattensPtr);
            this.mdSightRoofCladdingThick = NativeMethods.Battens_GetSightRoofCladdingThick(pBattensPtr);
            char* ptr5 = NativeMethods.Battens_GetRidgeTileType(pBattensPtr);
            if (ptr5 != (char*)null)
            {
                this.msRidgeTileType = StringW.ConvertTCHAR(ptr5);
            }
            this.mdRidgeTileHeight = NativeMethods.Battens_GetRidgeTileHeight(pBattensPtr);
            this.mdRidgeTileWidth = NativeMethods.Battens_GetRidgeTileWidth(pBattensPtr);
            // The pointer is stored only after all reads, and the reads use the parameter
            // directly.
            this.m_pCRoofBattensPtr = pBattensPtr;
            // Keeps this object reachable until the constructor has stored the pointer.
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Creates and owns a fresh native object: 16 bytes are allocated with the native new and
        /// constructed in place by Battens_Construct. mDoDisposeUnmanaged is set so OnDispose later
        /// deletes them. The fields keep their Init defaults, since nothing is read back from the
        /// new native object.
        /// </summary>
        public unsafe RoofBattensW()
        {
            this.Init();
            this.mDoDisposeUnmanaged = true;
            CNetBattens* ptr;
            CNetBattens* ptr2 = (CNetBattens*)NativeMethods.@new(16uL);
            // flag becomes true in both branches once the try body completes. The finally block
            // therefore deletes the raw 16 bytes only when Battens_Construct throws, so a failed
            // construction does not leak the allocation.
            bool flag = false;
            try
            {
                if (ptr2 != (CNetBattens*)null)
                {
                    ptr = NativeMethods.Battens_Construct(ptr2);
                    flag = true;
                }
                else
                {
                    // If the native new returned null there is nothing to construct or free, and
                    // the wrapper keeps a null pointer.
                    ptr = (CNetBattens*)null;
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
            this.m_pCRoofBattensPtr = ptr;
            GC.KeepAlive(this);
        }
       
        /// <summary>
        /// Copies every cached setting from source by writing the fields directly, so TransData
        /// runs once at the end instead of once per value as the setters would. The native pointer
        /// and the ownership flag are left unchanged, so this wrapper still refers to its own
        /// native object. A null source does nothing, and TransData is not called.
        /// </summary>
        public void Copy(RoofBattensW source)
        {
            if (source != null)
            {
                this.mBattensDistanceFast = source.mBattensDistanceFast;
                this.mBattensDistance = source.mBattensDistance;
                this.mRoofDistance = source.mRoofDistance;
                this.mRidgeDistance = source.mRidgeDistance;
                this.mLastDistance = source.mLastDistance;
                this.mFirstDistance = source.mFirstDistance;
                this.mBattenWidth = source.mBattenWidth;
                this.mBattenHeight = source.mBattenHeight;
                this.mPawning = source.mPawning;
                this.mEavesTyp = source.mEavesTyp;
                this.mRoofingTile = source.mRoofingTile;
                this.mFirstBattenPosition = source.mFirstBattenPosition;
                this.mIsBattensCreate = source.mIsBattensCreate;
                this.mIsEavesCirca = source.mIsEavesCirca;
                // Strings are copied by reference, which is enough because .NET strings cannot be
                // changed in place.
                this.msRoofLayerName = source.msRoofLayerName;
                this.mdThickVis = source.mdThickVis;
                this.mdThickInvis = source.mdThickInvis;
                this.mdThickInsul = source.mdThickInsul;
                this.mdThickSubBat = source.mdThickSubBat;
                this.mdThickRoof = source.mdThickRoof;
                this.mdCladdingWidth = source.mdCladdingWidth;
                this.mdOffsetVis = source.mdOffsetVis;
                this.mdOffsetInvis = source.mdOffsetInvis;
                this.mdOffsetInsul = source.mdOffsetInsul;
                this.mdOffsetSubBat = source.mdOffsetSubBat;
                this.msRoofTileName = source.msRoofTileName;
                this.mAbsIdx = source.mAbsIdx;
                this.msRoofTileMatName = source.msRoofTileMatName;
                this.mdTileWidth = source.mdTileWidth;
                this.mdVergeLeft = source.mdVergeLeft;
                this.mdVergeRight = source.mdVergeRight;
                this.mdSubBattenWidth = source.mdSubBattenWidth;
                this.mdSightRoofCladdingWidth = source.mdSightRoofCladdingWidth;
                this.mdSightRoofCladdingThick = source.mdSightRoofCladdingThick;
                this.msRidgeTileType = source.msRidgeTileType;
                this.mdRidgeTileHeight = source.mdRidgeTileHeight;
                this.mdRidgeTileWidth = source.mdRidgeTileWidth;

                // Called only after every field has been assigned, so it sees the complete copied
                // state rather than a half-copied one.
                this.TransData();

            }
        }
        /// <summary>
        /// Resets every cached field: doubles to 0.0, booleans to false, integer selectors to -1,
        /// and strings to "" except the ridge tile type. Both constructors call it first, so any
        /// value the native side does not supply, such as a null string, still has a defined value.
        /// </summary>
        private void Init()
        {
            this.mBattensDistanceFast = 0.0;
            this.mBattensDistance = 0.0;
            this.mRoofDistance = 0.0;
            this.mRidgeDistance = 0.0;
            this.mLastDistance = 0.0;
            this.mFirstDistance = 0.0;
            this.mBattenWidth = 0.0;
            this.mBattenHeight = 0.0;
            this.mPawning = 0.0;
            this.mEavesTyp = -1;
            this.mRoofingTile = -1;
            this.mFirstBattenPosition = -1;
            this.mIsBattensCreate = false;
            this.mIsEavesCirca = false;
            this.msRoofLayerName = "";
            this.mdThickVis = 0.0;
            this.mdThickInvis = 0.0;
            this.mdThickInsul = 0.0;
            this.mdThickSubBat = 0.0;
            this.mdThickRoof = 0.0;
            this.mdCladdingWidth = 0.0;
            this.mdOffsetVis = 0.0;
            this.mdOffsetInvis = 0.0;
            this.mdOffsetInsul = 0.0;
            this.mdOffsetSubBat = 0.0;
            this.msRoofTileName = "";
            this.mAbsIdx = "";
            this.msRoofTileMatName = "";
            this.mdTileWidth = 0.0;
            this.mdVergeLeft = 0.0;
            this.mdVergeRight = 0.0;
            this.mdSightRoofCladdingWidth = 0.0;
            this.mdSightRoofCladdingThick = 0.0;
            this.mdSubBattenWidth = 0.0;
            this.msRidgeTileType = "First1";
            this.mdRidgeTileWidth = 0.0;
            this.mdRidgeTileHeight = 0.0;
        }
        /// <summary>
        /// Each property below follows one pattern. The getter returns the cached field without
        /// calling native code. The setter stores the value and then calls TransData, even when the
        /// new value equals the old one.
        /// </summary>
        public double BattensDistanceFast
        {
            get
            {
                return this.mBattensDistanceFast;
            }
            set
            {
                this.mBattensDistanceFast = value;
                this.TransData();
            }
        }
        public double BattensDistance
        {
            get
            {
                return this.mBattensDistance;
            }
            set
            {
                this.mBattensDistance = value;
                this.TransData();
            }
        }
        public double RoofDistance
        {
            get
            {
                return this.mRoofDistance;
            }
            set
            {
                this.mRoofDistance = value;
                this.TransData();
            }
        }
        public double RidgeDistance
        {
            get
            {
                return this.mRidgeDistance;
            }
            set
            {
                this.mRidgeDistance = value;
                this.TransData();
            }
        }
        public double LastDistance
        {
            get
            {
                return this.mLastDistance;
            }
            set
            {
                this.mLastDistance = value;
                this.TransData();
            }
        }
        public double FirstDistance
        {
            get
            {
                return this.mFirstDistance;
            }
            set
            {
                this.mFirstDistance = value;
                this.TransData();
            }
        }
        public double BattenWidth
        {
            get
            {
                return this.mBattenWidth;
            }
            set
            {
                this.mBattenWidth = value;
                this.TransData();
            }
        }
        public double BattenHeight
        {
            get
            {
                return this.mBattenHeight;
            }
            set
            {
                this.mBattenHeight = value;
                this.TransData();
            }
        }
        public double Pawning
        {
            get
            {
                return this.mPawning;
            }
            set
            {
                this.mPawning = value;
                this.TransData();
            }
        }
        public int EavesTyp
        {
            get
            {
                return this.mEavesTyp;
            }
            set
            {
                this.mEavesTyp = value;
                this.TransData();
            }
        }
        public int RoofingTile
        {
            get
            {
                return this.mRoofingTile;
            }
            set
            {
                this.mRoofingTile = value;
                this.TransData();
            }
        }
        public int FirstBattenPosition
        {
            get
            {
                return this.mFirstBattenPosition;
            }
            set
            {
                this.mFirstBattenPosition = value;
                this.TransData();
            }
        }
        /// <summary>
        /// The U1 marshalling attributes describe this boolean as a single byte when it crosses
        /// into native code.
        /// </summary>
        public bool IsBattensCreate
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mIsBattensCreate;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mIsBattensCreate = value;
                this.TransData();
            }
        }
        public bool IsEavesCirca
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mIsEavesCirca;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mIsEavesCirca = value;
                this.TransData();
            }
        }
        public double ThickVis
        {
            get
            {
                return this.mdThickVis;
            }
            set
            {
                this.mdThickVis = value;
                this.TransData();
            }
        }
        public double ThickInvis
        {
            get
            {
                return this.mdThickInvis;
            }
            set
            {
                this.mdThickInvis = value;
                this.TransData();
            }
        }
        public double ThickInsul
        {
            get
            {
                return this.mdThickInsul;
            }
            set
            {
                this.mdThickInsul = value;
                this.TransData();
            }
        }
        public double ThickSubBat
        {
            get
            {
                return this.mdThickSubBat;
            }
            set
            {
                this.mdThickSubBat = value;
                this.TransData();
            }
        }
        public double ThickRoof
        {
            get
            {
                return this.mdThickRoof;
            }
            set
            {
                this.mdThickRoof = value;
                this.TransData();
            }
        }
        public double OffsetVis
        {
            get
            {
                return this.mdOffsetVis;
            }
            set
            {
                this.mdOffsetVis = value;
                this.TransData();
            }
        }
        public double OffsetInvis
        {
            get
            {
                return this.mdOffsetInvis;
            }
            set
            {
                this.mdOffsetInvis = value;
                this.TransData();
            }
        }
        public double OffsetInsul
        {
            get
            {
                return this.mdOffsetInsul;
            }
            set
            {
                this.mdOffsetInsul = value;
                this.TransData();
            }
        }
        public double OffsetSubBat
        {
            get
            {
                return this.mdOffsetSubBat;
            }
            set
            {
                this.mdOffsetSubBat = value;
                this.TransData();
            }
        }
        public double CladdingWidth
        {
            get
            {
                return this.mdCladdingWidth;
            }
            set
            {
                this.mdCladdingWidth = value;
                this.TransData();
            }
        }

        /// <summary>
        /// String setters accept null without a check, whereas the pointer constructor and Init
        /// never leave these fields null.
        /// </summary>
        public string RoofTileName
        {
            get
            {
                return this.msRoofTileName;
            }
            set
            {
                this.msRoofTileName = value;
                this.TransData();
            }
        }
        public string AbsIdx
        {
            get
            {
                return this.mAbsIdx;
            }
            set
            {
                this.mAbsIdx = value;
                this.TransData();
            }
        }
        public string RoofLayerName
        {
            get
            {
                return this.msRoofLayerName;
            }
            set
            {
                this.msRoofLayerName = value;
                this.TransData();
            }
        }
        public string RoofTileMatName
        {
            get
            {
                return this.msRoofTileMatName;
            }
            set
            {
                this.msRoofTileMatName = value;
                this.TransData();
            }
        }
        public double TileWidth
        {
            get
            {
                return this.mdTileWidth;
            }
            set
            {
                this.mdTileWidth = value;
                this.TransData();
            }
        }
        /// <summary>
        /// The property name differs from its field mdVergeLeft, but both refer to the same value;
        /// VergeRightWidth and mdVergeRight pair the same way.
        /// </summary>
        public double VergeLeftWidth
        {
            get
            {
                return this.mdVergeLeft;
            }
            set
            {
                this.mdVergeLeft = value;
                this.TransData();
            }
        }
        public double VergeRightWidth
        {
            get
            {
                return this.mdVergeRight;
            }
            set
            {
                this.mdVergeRight = value;
                this.TransData();
            }
        }
        public double SightRoofCladdingWidth
        {
            get
            {
                return this.mdSightRoofCladdingWidth;
            }
            set
            {
                this.mdSightRoofCladdingWidth = value;
                this.TransData();
            }
        }
        public double SightRoofCladdingThick
        {
            get
            {
                return this.mdSightRoofCladdingThick;
            }
            set
            {
                this.mdSightRoofCladdingThick = value;
                this.TransData();
            }
        }
        public double SubBattenWidth
        {
            get
            {
                return this.mdSubBattenWidth;
            }
            set
            {
                this.mdSubBattenWidth = value;
                this.TransData();
            }
        }
        public string RidgeTileType
        {
            get
            {
                return this.msRidgeTileType;
            }
            set
            {
                this.msRidgeTileType = value;
                this.TransData();
            }
        }
        
        public double RidgeTileWidth
        {
            get
            {
                return this.mdRidgeTileWidth;
            }
            set
            {
                this.mdRidgeTileWidth = value;
                this.TransData();
            }
        }
        public double RidgeTileHeight
        {
            get
            {
                return this.mdRidgeTileHeight;
            }
            set
            {
                this.mdRidgeTileHeight = value;
                this.TransData();
            }
        }

        /// <summary>
        /// Each static S method returns a fixed key string for one setting, and most keys match the
        /// property name exactly.
        /// </summary>
        public static string SBattensDistanceFast()
        {
            return "BattensDistanceFast";
        }
        public static string SBattensDistance()
        {
            return "BattensDistance";
        }
        public static string SRoofDistance()
        {
            return "RoofDistance";
        }
        public static string SRidgeDistance()
        {
            return "RidgeDistance";
        }
        public static string SLastDistance()
        {
            return "LastDistance";
        }
        public static string SFirstDistance()
        {
            return "FirstDistance";
        }
        public static string SBattenWidth()
        {
            return "BattenWidth";
        }
        public static string SBattenHeight()
        {
            return "BattenHeight";
        }
        public static string SPawning()
        {
            return "Pawning";
        }
        public static string SEavesTyp()
        {
            return "EavesTyp";
        }
        public static string SRoofingTile()
        {
            return "RoofingTile";
        }
        public static string SFirstBattenPosition()
        {
            return "FirstBattenPosition";
        }
        public static string SIsBattensCreate()
        {
            return "IsBattensCreate";
        }
        public static string SIsEavesCirca()
        {
            return "IsEavesCirca";
        }
        /// <summary>
        /// The ridge tile keys break that pattern: they are the short codes "rtt", "rtw" and "rth"
        /// rather than property names. Callers must use these methods instead of the property name
        /// as a key.
        /// </summary>
        public static string SRidgeTileType()
        {
            return "rtt";
        }
        public static string SRidgeTileWidth()
        {
            return "rtw";
        }
        public static string SRidgeTileHeight()
        {
            return "rth";
        }

        /// <summary>
        /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
        /// way, so a second call does nothing.
        /// </summary>
        private unsafe void OnDispose()
        {
          CNetBattens* ptr = this.m_pCRoofBattensPtr;
          if (ptr != null && this.mDoDisposeUnmanaged)
          {
            NativeMethods.delete(ptr, 16ul);
          }
          this.m_pCRoofBattensPtr = null;
        }

        /// <summary>
        /// Only the disposing path does any work. A call with false returns without touching the
        /// native pointer.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                OnDispose();
            }
        }
        /// <summary>
        /// Releases the native side through OnDispose, then tells the garbage collector to skip
        /// finalization because the native side has already been handled.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

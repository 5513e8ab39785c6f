/*
 * Wraps a native grid-tile object holding edge distances, tile-distance limits, reference-point
 * distances, half-tile settings, a tile count and create flags. Constructing from a pointer copies
 * thirteen values out of the native object and borrows it. The parameterless constructor
 * allocates, constructs and owns one, freeing it in Dispose. Setters store their value and call
 * TransData. Most static S methods return a property name, but SRefLeft, SRefRight, SMax, SMin and
 * SBoolTile return strings that differ from every property name here.
 */
using System;
using System.Runtime.InteropServices;

namespace MCppRoof
{
  public partial class RoofGridTileW : IDisposable
  {
    /// <summary>
    /// Ownership flag checked by ReleaseNative; it is false for borrowed pointers, so only
    /// self-allocated objects are deleted.
    /// </summary>
    private bool mDoDisposeUnmanaged;
    private unsafe CNetGridTile* m_pGridTilePtr;

    /// <summary>
    /// Here the ownership flag is cleared before the getters run; the order makes no difference,
    /// since nothing reads the flag during construction.
    /// </summary>
    public unsafe RoofGridTileW ( CNetGridTile* pGridTilePtr ) {
      Init();
      mDoDisposeUnmanaged = false;
      mEdgeDistanceLeft = RoofNative.GetGridTileEdgeDistanceLeft(pGridTilePtr);
      mEdgeDistanceRight = RoofNative.GetGridTileEdgeDistanceRight(pGridTilePtr);
      mTileDistanceMin = RoofNative.GetGridTileTileDistanceMin(pGridTilePtr);
      mTileDistanceMax = RoofNative.GetGridTileTileDistanceMax(pGridTilePtr);
      mTileDistance = RoofNative.GetGridTileTileDistance(pGridTilePtr);
      mDisRefPointLeft = RoofNative.GetGridTileDisRefPointLeft(pGridTilePtr);
      mDisRefPointRight = RoofNative.GetGridTileDisRefPointRight(pGridTilePtr);
      mHalfTileDistance = RoofNative.GetGridTileHalfTileDistance(pGridTilePtr);
      mCountTile = RoofNative.GetGridTileCountTile(pGridTilePtr);
      mHalfTileSide = RoofNative.GetGridTileHalfTileSide(pGridTilePtr);
      mCreateHalfTile = RoofNative.GetGridTileCreateHalfTile(pGridTilePtr);
      mbTile = RoofNative.GetGridTileTile(pGridTilePtr);
      mIsCreate = RoofNative.GetGridTileIsCreate(pGridTilePtr);
      m_pGridTilePtr = pGridTilePtr;
      // Holds the wrapper reachable until the constructor has stored the pointer.
      GC.KeepAlive(this);
    }

    public unsafe RoofGridTileW() {
      Init();
      mDoDisposeUnmanaged = true;
      // The 16-byte allocation is paired with the same size in both Delete calls, so keep the
      // three values equal.
      CNetGridTile* pNew = (CNetGridTile*)RoofNative.New(16ul);
      bool constructed = false;
      CNetGridTile* pGridTile;
      try {
        pGridTile = pNew != null ? RoofNative.ConstructGridTile(pNew) : null;
        constructed = true;
      }
      finally {
        // constructed stays false only if ConstructGridTile throws; the raw memory is then
        // deleted. If New returned null, the pointer simply stays null.
        if (!constructed)
        {
          RoofNative.Delete(pNew, 16ul);
        }
      }
      m_pGridTilePtr = pGridTile;
      GC.KeepAlive(this);
    }

    /// <summary>
    /// All doubles start at 0.0 and all flags at false, while CountTile and HalfTileSide start at
    /// -1.
    /// </summary>
    private void Init()
    {
      mEdgeDistanceLeft = 0.0;
      mEdgeDistanceRight = 0.0;
      mTileDistanceMin = 0.0;
      mTileDistanceMax = 0.0;
      mTileDistance = 0.0;
      mDisRefPointLeft = 0.0;
      mDisRefPointRight = 0.0;
      mHalfTileDistance = 0.0;
      mCountTile = -1;
      mHalfTileSide = -1;
      mCreateHalfTile = false;
      mbTile = false;
      mIsCreate = false;
    }
    private double mEdgeDistanceLeft;
    public double EdgeDistanceLeft
    {
      get
      {
        return this.mEdgeDistanceLeft;
      }
      set
      {
        this.mEdgeDistanceLeft = value;
        // Storing before TransData means TransData always works with the value just assigned; each
        // assignment triggers exactly one call.
        this.TransData();
      }
    }
    private double mEdgeDistanceRight;
    public double EdgeDistanceRight
    {
      get
      {
        return this.mEdgeDistanceRight;
      }
      set
      {
        this.mEdgeDistanceRight = value;
        this.TransData();
      }
    }
    private double mTileDistanceMin;
    public double TileDistanceMin
    {
      get
      {
        return this.mTileDistanceMin;
      }
      set
      {
        this.mTileDistanceMin = value;
        this.TransData();
      }
    }
    private double mTileDistanceMax;
    public double TileDistanceMax
    {
      get
      {
        return this.mTileDistanceMax;
      }
      set
      {
        this.mTileDistanceMax = value;
        this.TransData();
      }
    }
    private double mTileDistance;
    public double TileDistance
    {
      get
      {
        return this.mTileDistance;
      }
      set
      {
        this.mTileDistance = value;
        this.TransData();
      }
    }
    private double mDisRefPointLeft;
    public double DisRefPointLeft
    {
      get
      {
        return this.mDisRefPointLeft;
      }
      set
      {
        this.mDisRefPointLeft = value;
        this.TransData();
      }
    }
    private double mDisRefPointRight;
    public double DisRefPointRight
    {
      get
      {
        return this.mDisRefPointRight;
      }
      set
      {
        this.mDisRefPointRight = value;
        this.TransData();
      }
    }
    private double mHalfTileDistance;
    public double HalfTileDistance
    {
      get
      {
        return this.mHalfTileDistance;
      }
      set
      {
        this.mHalfTileDistance = value;
        this.TransData();
      }
    }
    private int mCountTile;
    public int CountTile
    {
      get
      {
        return this.mCountTile;
      }
      set
      {
        this.mCountTile = value;
        this.TransData();
      }
    }
    private int mHalfTileSide;
    public int HalfTileSide
    {
      get
      {
        return this.mHalfTileSide;
      }
      set
      {
        this.mHalfTileSide = value;
        this.TransData();
      }
    }

    private bool mCreateHalfTile;
    public bool CreateHalfTile
    {
      // Bool accessors are marshalled as one-byte values via U1.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mCreateHalfTile;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mCreateHalfTile = value;
        this.TransData();
      }
    }
    private bool mbTile;
    public bool bTile
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbTile;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbTile = value;
        this.TransData();
      }
    }
    private bool mIsCreate;
    public bool IsCreate
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mIsCreate;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mIsCreate = value;
        this.TransData();
      }
    }
    /// <summary>
    /// SRefLeft and SRefRight return "RefLeft" and "RefRight", not the property names
    /// DisRefPointLeft and DisRefPointRight.
    /// </summary>
    public static string SRefLeft()
    {
      return "RefLeft";
    }

    public static string SRefRight()
    {
      return "RefRight";
    }

    public static string SEdgeDistanceLeft()
    {
      return "EdgeDistanceLeft";
    }

    public static string SEdgeDistanceRight()
    {
      return "EdgeDistanceRight";
    }

    /// <summary>
    /// "Max" and "Min" are returned as stated; the matching properties are named TileDistanceMax
    /// and TileDistanceMin.
    /// </summary>
    public static string SMax()
    {
      return "Max";
    }

    public static string SMin()
    {
      return "Min";
    }

    public static string SHalfTileDistance()
    {
      return "HalfTileDistance";
    }

    public static string SCreateHalfTile()
    {
      return "CreateHalfTile";
    }

    public static string SHalfTileSide()
    {
      return "HalfTileSide";
    }

    /// <summary>
    /// The key "BoolTile" differs from the property name bTile.
    /// </summary>
    public static string SBoolTile()
    {
      return "BoolTile";
    }

    public static string SCountTile()
    {
      return "CountTile";
    }

    public static string STileDistance()
    {
      return "TileDistance";
    }

    /// <summary>
    /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
    /// way, so a second call does nothing.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      CNetGridTile* ptr = this.m_pGridTilePtr;
      if (ptr != null && this.mDoDisposeUnmanaged)
      {
        RoofNative.Delete(ptr, 16ul);
      }
      this.m_pGridTilePtr = null;
    }

    /// <summary>
    /// With false, nothing is released; only Dispose() passes true.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0 )
    {
      if (A_0)
      {
        this.ReleaseNative();
      }
    }
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

/*
 * Wraps a native eaves-point object whose settings cover position, overhang, tile count, battens,
 * verge tiles, batten distances and displacement. The pointer constructor snapshots every value
 * from an existing native object without taking ownership of it. The parameterless constructor
 * allocates and constructs a fresh object that this wrapper owns and frees on Dispose. Every
 * property setter calls TransData right after storing its value. The static S methods return fixed
 * key strings equal to the property names.
 */
using System;
using System.Runtime.InteropServices;

namespace MCppRoof
{
  public partial class RoofEavesPointW : IDisposable
  {
    /// <summary>
    /// Ownership flag: true only for the parameterless constructor, and ReleaseNative deletes the
    /// native object only when it is set.
    /// </summary>
    private bool mDoDisposeUnmanaged;
    /// <summary>
    /// Native object behind this wrapper; it is null after ReleaseNative, and null from the start
    /// if RoofNative.New returned null.
    /// </summary>
    private unsafe CNetEavesPoint* m_pRoofEavesPointPtr;

    /// <summary>
    /// Reads all fifteen values through RoofNative getters after Init, so every field ends up
    /// mirroring the native object. The pointer is kept with ownership off, and this wrapper never
    /// deletes it.
    /// </summary>
    public unsafe RoofEavesPointW ( CNetEavesPoint* pEavesPointPtr ) {
      Init();
      mX = RoofNative.GetEavesPointX(pEavesPointPtr);
      mOverHang = RoofNative.GetEavesPointOverHang(pEavesPointPtr);
      mOverHangCirca = RoofNative.GetEavesPointOverHangCirca(pEavesPointPtr);
      mOverHangTyp = RoofNative.GetEavesPointOverHangTyp(pEavesPointPtr);
      mlCountTile = RoofNative.GetEavesPointCountTile(pEavesPointPtr);
      mbComputeAboutTileCount = RoofNative.GetEavesPointComputeAboutTileCount(pEavesPointPtr);
      mbCreateBattens = RoofNative.GetEavesPointCreateBattens(pEavesPointPtr);
      mbTakeOverSpaceing = RoofNative.GetEavesPointTakeOverSpaceing(pEavesPointPtr);
      mbDisXWithoutVergeLeft = RoofNative.GetEavesPointDisXWithoutVergeLeft(pEavesPointPtr);
      mbDisXWithVergeRight = RoofNative.GetEavesPointDisXWithVergeRight(pEavesPointPtr);
      mdVergeTileLeft = RoofNative.GetEavesPointVergeTileLeft(pEavesPointPtr);
      mdVergeTileRight = RoofNative.GetEavesPointVergeTileRight(pEavesPointPtr);
      mdFirstBatDis = RoofNative.GetEavesPointFirstBatDis(pEavesPointPtr);
      mdBatDis = RoofNative.GetEavesPointBatDis(pEavesPointPtr);
      mdDisplacement = RoofNative.GetEavesPointDisplacement(pEavesPointPtr);
      mDoDisposeUnmanaged = false;
      m_pRoofEavesPointPtr = pEavesPointPtr;
      // Keeps the wrapper alive until the constructor is done with the native pointer.
      GC.KeepAlive(this);
    }
    /// <summary>
    /// Owns its native object, but the managed fields keep Init's defaults rather than values read
    /// back from the newly constructed native object.
    /// </summary>
    public unsafe RoofEavesPointW() {
      Init();
      mDoDisposeUnmanaged = true;
      // The 16-byte size must match the size given to RoofNative.Delete in the failure path and in
      // ReleaseNative.
      CNetEavesPoint* pNew = (CNetEavesPoint*)RoofNative.New(16ul);
      bool constructed = false;
      CNetEavesPoint* pPoint;
      try {
        pPoint = pNew != null ? RoofNative.ConstructEavesPoint(pNew) : null;
        constructed = true;
      }
      finally {
        // Reached with constructed false only when ConstructEavesPoint throws; the unconstructed
        // block is deleted so it does not leak. When New returns null, construction is skipped and
        // nothing is deleted.
        if (!constructed)
        {
          RoofNative.Delete(pNew, 16ul);
        }
      }
      m_pRoofEavesPointPtr = pPoint;
      GC.KeepAlive(this);
    }
    /// <summary>
    /// Defaults are 0.0 for the doubles and false for the booleans; OverHangTyp and CountTile start
    /// at -1, the only non-zero defaults.
    /// </summary>
    private void Init()
    {
      mX = 0.0;
      mOverHang = 0.0;
      mOverHangCirca = 0.0;
      mOverHangTyp = -1;
      mlCountTile = -1;
      mbComputeAboutTileCount = false;
      mbCreateBattens = false;
      mbTakeOverSpaceing = false;
      mbDisXWithoutVergeLeft = false;
      mbDisXWithVergeRight = false;
      mdVergeTileLeft = 0.0;
      mdVergeTileRight = 0.0;
      mdFirstBatDis = 0.0;
      mdBatDis = 0.0;
      mdDisplacement = 0.0;
    }
    private double mX;
    public double X
    {
      get
      {
        return this.mX;
      }
      set
      {
        this.mX = value;
        // Each setter stores first and calls TransData afterwards, so TransData sees the new
        // value. Setting three properties in a row runs TransData three times.
        this.TransData();
      }
    }
    private double mOverHang;
    public double OverHang
    {
      get
      {
        return this.mOverHang;
      }
      set
      {
        this.mOverHang = value;
        this.TransData();
      }
    }
    private double mOverHangCirca;
    public double OverHangCirca
    {
      get
      {
        return this.mOverHangCirca;
      }
      set
      {
        this.mOverHangCirca = value;
        this.TransData();
      }
    }
    private int mOverHangTyp;
    public int OverHangTyp
    {
      get
      {
        return this.mOverHangTyp;
      }
      set
      {
        this.mOverHangTyp = value;
        this.TransData();
      }
    }
    private int mlCountTile;
    public int CountTile
    {
      get
      {
        return this.mlCountTile;
      }
      set
      {
        this.mlCountTile = value;
        this.TransData();
      }
    }
    private bool mbComputeAboutTileCount;
    public bool ComputeAboutTileCount
    {
      // U1 marshals the bool as a single byte, both as the getter's return value and as the
      // setter's parameter.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbComputeAboutTileCount;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbComputeAboutTileCount = value;
        this.TransData();
      }
    }
    private bool mbCreateBattens;
    public bool CreateBattens
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbCreateBattens;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbCreateBattens = value;
        this.TransData();
      }
    }
    private bool mbTakeOverSpaceing;
    public bool TakeOverSpaceing
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbTakeOverSpaceing;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbTakeOverSpaceing = value;
        this.TransData();
      }
    }
    private bool mbDisXWithoutVergeLeft;
    public bool DisXWithoutVergeLeft
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbDisXWithoutVergeLeft;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbDisXWithoutVergeLeft = value;
        this.TransData();
      }
    }
    private bool mbDisXWithVergeRight;
    public bool DisXWithVergeRight
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mbDisXWithVergeRight;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mbDisXWithVergeRight = value;
        this.TransData();
      }
    }
    private double mdVergeTileLeft;
    public double VergeTileLeft
    {
      get
      {
        return this.mdVergeTileLeft;
      }
      set
      {
        this.mdVergeTileLeft = value;
        this.TransData();
      }
    }
    private double mdVergeTileRight;
    public double VergeTileRight
    {
      get
      {
        return this.mdVergeTileRight;
      }
      set
      {
        this.mdVergeTileRight = value;
        this.TransData();
      }
    }
    private double mdFirstBatDis;
    public double FirstBatDis
    {
      get
      {
        return this.mdFirstBatDis;
      }
      set
      {
        this.mdFirstBatDis = value;
        this.TransData();
      }
    }
    private double mdBatDis;
    public double BatDis
    {
      get
      {
        return this.mdBatDis;
      }
      set
      {
        this.mdBatDis = value;
        this.TransData();
      }
    }
    private double mdDisplacement;
    public double Displacement
    {
      get
      {
        return this.mdDisplacement;
      }
      set
      {
        this.mdDisplacement = value;
        this.TransData();
      }
    }
    /// <summary>
    /// Each key string equals the name of the matching property; for example, SX returns "X" for
    /// property X and SCountTile returns "CountTile".
    /// </summary>
    public static string SX()
    {
      return "X";
    }

    public static string SOverHang()
    {
      return "OverHang";
    }

    public static string SOverHangCirca()
    {
      return "OverHangCirca";
    }

    public static string SOverHangTyp()
    {
      return "OverHangTyp";
    }

    public static string SCountTile()
    {
      return "CountTile";
    }

    public static string SComputeAboutTileCount()
    {
      return "ComputeAboutTileCount";
    }

    public static string SDisXWithoutVergeLeft()
    {
      return "DisXWithoutVergeLeft";
    }

    public static string SDisXWithVergeRight()
    {
      return "DisXWithVergeRight";
    }

    public static string SVergeTileLeft()
    {
      return "VergeTileLeft";
    }

    public static string SVergeTileRight()
    {
      return "VergeTileRight";
    }

    public static string SCreateBattens()
    {
      return "CreateBattens";
    }

    public static string STakeOverSpaceing()
    {
      return "TakeOverSpaceing";
    }

    public static string SFirstBatDis()
    {
      return "FirstBatDis";
    }

    public static string SBatDis()
    {
      return "BatDis";
    }

    public static string SDisplacement()
    {
      return "Displacement";
    }

    /// <summary>
    /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
    /// way, so a second call does nothing.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      CNetEavesPoint* ptr = this.m_pRoofEavesPointPtr;
      if (ptr != null && this.mDoDisposeUnmanaged)
      {
        RoofNative.Delete(ptr, 16ul);
      }
      this.m_pRoofEavesPointPtr = null;
    }

    /// <summary>
    /// Only a true argument releases the native object; with false, nothing is freed.
    /// </summary>
    protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool A_0 )
    {
      if (A_0)
      {
        this.ReleaseNative();
      }
    }
    /// <summary>
    /// Releases through Dispose(true) and tells the GC not to run a finalizer for this object.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

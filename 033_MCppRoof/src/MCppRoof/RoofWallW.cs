/*
 * Wraps a native wall and keeps its eight settings in managed fields. The pointer constructor
 * takes a wall it does not own and copies each setting from native memory once. The parameterless
 * constructor allocates and constructs a 16-byte native wall that it owns, and keeps the Init
 * defaults. Getters return only the cached fields, and each setter stores the new value and then
 * calls TransData, or SetWallTreeID for WallTreeID and SectionIndex. Static methods such as
 * SThickness return fixed key strings for the settings.
 */
using System;
using System.Runtime.InteropServices;

#nullable disable
namespace MCppRoof;

public partial class RoofWallW : IDisposable
{
    /// <summary>
    /// True only for walls allocated by the parameterless constructor; dsf frees memory only then.
    /// </summary>
    private bool mDoDisposeUnmanaged;
    private unsafe CNetWall* m_pWallPtr;
    /// <summary>
    /// Cached copies of the native settings. Getters never call into native code, so these reflect
    /// the last constructor or setter, not later native changes.
    /// </summary>
    private double mThickness;
    private double mdHeight;
    private bool mbWallInfPur;
    private bool mbShowWall;
    private bool mbCreateWall;
    private int miSectionIndex;
    private int mRoofStyleID;
    private int miWallTreeID;

    public unsafe RoofWallW(CNetWall* pWallPtr)
    {
        // Init runs first, then every cached field is overwritten from the native wall, so no
        // default survives on this path.
        Init();
        mDoDisposeUnmanaged = false;
        m_pWallPtr = pWallPtr;
        mThickness = Module1.Wall_GetThickness(pWallPtr);
        mdHeight = Module1.Wall_GetHeight(pWallPtr);
        mbWallInfPur = Module1.Wall_GetWallInfPur(pWallPtr);
        mRoofStyleID = Module1.Wall_GetRoofStyleID(pWallPtr);
        miWallTreeID = Module1.Wall_GetWallTreeID(pWallPtr);
        miSectionIndex = Module1.Wall_GetSectionIndex(pWallPtr);
        mbShowWall = Module1.Wall_GetShowWall(pWallPtr);
        mbCreateWall = Module1.Wall_GetCreateWall(pWallPtr);
        GC.KeepAlive((object)this);
    }

    public unsafe RoofWallW()
    {
        Init();
        mDoDisposeUnmanaged = true;
        // Allocates 16 bytes. A null result leaves m_pWallPtr null rather than throwing.
        CNetWall* _Where = (CNetWall*)Module1.@new(16UL);
        bool flag = false;
        CNetWall* pWallPtr;
        try
        {
            if (_Where != null)
            {
                pWallPtr = Module1.Wall_Construct(_Where);
                flag = true;
            }
            else
            {
                pWallPtr = (CNetWall*)null;
                flag = true;
            }
        }
        finally
        {
            // Frees the block only when Wall_Construct threw, because flag is set at the end of
            // each branch of the try.
            if (!flag)
                Module1.delete((void*)_Where, 16L);
        }
        m_pWallPtr = pWallPtr;
        GC.KeepAlive((object)this);
    }

    private void Init()
    {
        // Both constructors apply these values. On the parameterless path they are what the
        // getters report until a setter runs, since nothing is read back from the new native wall.
        // For example, Height returns 100.0 right after new RoofWallW().
        mThickness = 36.0;
        mdHeight = 100.0;
        mbWallInfPur = false;
        mRoofStyleID = -1;
        miWallTreeID = -1;
        miSectionIndex = -1;
        mbShowWall = false;
        mbCreateWall = false;
    }

    public double Thickness
    {
        get => mThickness;
        set
        {
            mThickness = value;
            // Every setter in this class calls a follow-up method after storing the value, even
            // when the value is unchanged.
            TransData();
        }
    }

    public double Height
    {
        get => mdHeight;
        set
        {
            mdHeight = value;
            TransData();
        }
    }

    public int RoofStyleID
    {
        get => mRoofStyleID;
        set
        {
            mRoofStyleID = value;
            TransData();
        }
    }

    public bool WallInfPur
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => mbWallInfPur;
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            mbWallInfPur = value;
            TransData();
        }
    }

    public bool ShowWall
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => mbShowWall;
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            mbShowWall = value;
            TransData();
        }
    }

    public bool CreateWall
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => mbCreateWall;
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            mbCreateWall = value;
            TransData();
        }
    }

    public int WallTreeID
    {
        get => miWallTreeID;
        set
        {
            miWallTreeID = value;
            // WallTreeID and SectionIndex share SetWallTreeID instead of TransData, so both values
            // change together through the same call.
            SetWallTreeID();
        }
    }

    public int SectionIndex
    {
        get => miSectionIndex;
        set
        {
            miSectionIndex = value;
            SetWallTreeID();
        }
    }

    public static string SThickness() => "Thickness";

    /// <summary>
    /// The key is "WallHeight", which differs from the property name Height.
    /// </summary>
    public static string SHeight() => "WallHeight";

    public static string SWallInfPur() => "WallInfPur";

    public static string SWallTreeID() => "WallTreeID";

    public static string SSectionIndex() => "SectionIndex";

    public static string SShowWall() => "ShowWall";

    public static string SCreateWall() => "CreateWall";

    /// <summary>
    /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
    /// way, so a second call does nothing.
    /// </summary>
    private unsafe void dsf()
    {
      CNetWall* ptr = this.m_pWallPtr;
      if (ptr != null && this.mDoDisposeUnmanaged)
      {
        // Only memory this wrapper allocated reaches this call; walls passed to the pointer
        // constructor are never freed here.
        Module1.delete(ptr, 16ul);
      }
      this.m_pWallPtr = null;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // With disposing false nothing is released; native memory goes away only through an
        // explicit Dispose.
        if (disposing)
        {
            dsf();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize((object)this);
    }
}

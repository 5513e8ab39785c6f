/*
 * Wraps a native ridge-straps object with three int selectors Typ, Art and Position, six dimension
 * doubles, two diameters and four flags. The pointer constructor copies all fifteen values from an
 * existing native object and does not take ownership of it. The parameterless constructor
 * allocates and constructs its own native object and frees it on Dispose. Every setter stores its
 * value and then calls TransData. This class has no static key-string methods.
 */
using System;
using System.Runtime.InteropServices;

namespace MCppRoof
{
  public partial class RoofRidgeStrapsW : IDisposable
  {
    /// <summary>
    /// Ownership flag: true only when this wrapper allocated the native object, which ReleaseNative
    /// then deletes.
    /// </summary>
    private bool mDoDisposeUnmanaged;
    private unsafe CNetRidgeStraps* m_pStrapsPtr;

    /// <summary>
    /// Reads each of the fifteen values through RoofNative getters after Init, so the wrapper
    /// starts as a copy of the native object; the pointer is only borrowed.
    /// </summary>
    public unsafe RoofRidgeStrapsW ( CNetRidgeStraps* pStrapsPtr ) {
      Init();
      mTyp = RoofNative.GetRidgeStrapsTyp(pStrapsPtr);
      mArt = RoofNative.GetRidgeStrapsArt(pStrapsPtr);
      mPosition = RoofNative.GetRidgeStrapsPosition(pStrapsPtr);
      mHeight = RoofNative.GetRidgeStrapsHeight(pStrapsPtr);
      mWidth = RoofNative.GetRidgeStrapsWidth(pStrapsPtr);
      mGroove = RoofNative.GetRidgeStrapsGroove(pStrapsPtr);
      mUpHeight = RoofNative.GetRidgeStrapsUpHeight(pStrapsPtr);
      mBackCut = RoofNative.GetRidgeStrapsBackCut(pStrapsPtr);
      mRidgeBack = RoofNative.GetRidgeStrapsRidgeBack(pStrapsPtr);
      mIsCreate = RoofNative.GetRidgeStrapsIsCreate(pStrapsPtr);
      mCheckRafter = RoofNative.GetRidgeStrapsCheckRafter(pStrapsPtr);
      mCheckPurlin = RoofNative.GetRidgeStrapsCheckPurlin(pStrapsPtr);
      mDiameterRafter = RoofNative.GetRidgeStrapsDiameterRafter(pStrapsPtr);
      mDiameterPurlin = RoofNative.GetRidgeStrapsDiameterPurlin(pStrapsPtr);
      mCheckWithoutPurlin = RoofNative.GetRidgeStrapsCheckWithoutPurlin(pStrapsPtr);
      mDoDisposeUnmanaged = false;
      m_pStrapsPtr = pStrapsPtr;
      // Keeps the wrapper reachable until the constructor has finished with the pointer.
      GC.KeepAlive(this);
    }
    public unsafe RoofRidgeStrapsW() {
      Init();
      mDoDisposeUnmanaged = true;
      // The 16-byte allocation size must match the size used by RoofNative.Delete below and in
      // ReleaseNative.
      CNetRidgeStraps* pNew = (CNetRidgeStraps*)RoofNative.New(16ul);
      bool constructed = false;
      CNetRidgeStraps* pStraps;
      try {
        pStraps = pNew != null ? RoofNative.ConstructRidgeStraps(pNew) : null;
        constructed = true;
      }
      finally {
        // Deletes the raw block only when ConstructRidgeStraps threw; a null from New skips
        // construction and leaves the pointer null.
        if (!constructed)
        {
          RoofNative.Delete(pNew, 16ul);
        }
      }
      m_pStrapsPtr = pStraps;
      GC.KeepAlive(this);
    }
    /// <summary>
    /// Typ, Art and Position start at -1, doubles at 0.0 and flags at false; the parameterless
    /// constructor keeps these defaults rather than reading from the new native object.
    /// </summary>
    private void Init()
    {
      mTyp = -1;
      mArt = -1;
      mPosition = -1;
      mHeight = 0.0;
      mWidth = 0.0;
      mGroove = 0.0;
      mUpHeight = 0.0;
      mBackCut = 0.0;
      mRidgeBack = 0.0;
      mIsCreate = false;
      mDiameterRafter = 0.0;
      mDiameterPurlin = 0.0;
      mCheckRafter = false;
      mCheckPurlin = false;
      mCheckWithoutPurlin = false;
    }
    private double mHeight;
    public double Height
    {
      get
      {
        return this.mHeight;
      }
      set
      {
        this.mHeight = value;
        // Storing before TransData lets TransData see the new value; each assignment causes one
        // call.
        this.TransData();
      }
    }
    private double mWidth;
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
    private double mGroove;
    public double Groove
    {
      get
      {
        return this.mGroove;
      }
      set
      {
        this.mGroove = value;
        this.TransData();
      }
    }
    private double mUpHeight;
    public double UpHeight
    {
      get
      {
        return this.mUpHeight;
      }
      set
      {
        this.mUpHeight = value;
        this.TransData();
      }
    }
    private double mBackCut;
    public double BackCut
    {
      get
      {
        return this.mBackCut;
      }
      set
      {
        this.mBackCut = value;
        this.TransData();
      }
    }
    private double mRidgeBack;
    public double RidgeBack
    {
      get
      {
        return this.mRidgeBack;
      }
      set
      {
        this.mRidgeBack = value;
        this.TransData();
      }
    }
    private int mTyp;
    public int Typ
    {
      get
      {
        return this.mTyp;
      }
      set
      {
        this.mTyp = value;
        this.TransData();
      }
    }
    private int mArt;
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
    private int mPosition;
    public int Position
    {
      get
      {
        return this.mPosition;
      }
      set
      {
        this.mPosition = value;
        this.TransData();
      }
    }
    private bool mIsCreate;
    public bool IsCreate
    {
      // U1 marshals the bool as a single byte for the getter's return value and the setter's
      // parameter.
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
    private double mDiameterRafter;
    public double DiameterRafter
    {
      get
      {
        return this.mDiameterRafter;
      }
      set
      {
        this.mDiameterRafter = value;
        this.TransData();
      }
    }
    private double mDiameterPurlin;
    public double DiameterPurlin
    {
      get
      {
        return this.mDiameterPurlin;
      }
      set
      {
        this.mDiameterPurlin = value;
        this.TransData();
      }
    }
    private bool mCheckRafter;
    public bool CheckRafter
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mCheckRafter;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mCheckRafter = value;
        this.TransData();
      }
    }
    private bool mCheckPurlin;
    public bool CheckPurlin
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mCheckPurlin;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mCheckPurlin = value;
        this.TransData();
      }
    }
    private bool mCheckWithoutPurlin;
    public bool CheckWithoutPurlin
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mCheckWithoutPurlin;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mCheckWithoutPurlin = value;
        this.TransData();
      }
    }
    /// <summary>
    /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
    /// way, so a second call does nothing.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      CNetRidgeStraps* ptr = this.m_pStrapsPtr;
      if (ptr != null && this.mDoDisposeUnmanaged)
      {
        RoofNative.Delete(ptr, 16ul);
      }
      this.m_pStrapsPtr = null;
    }

    /// <summary>
    /// Only a true argument releases the native object; with false, nothing happens.
    /// </summary>
    protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool A_0 )
    {
      if (A_0)
      {
        this.ReleaseNative();
      }
    }
    public void Dispose()
    {
      // Releases via Dispose(true) and tells the GC not to run a finalizer for this object.
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

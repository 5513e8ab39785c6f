/*
 * Wraps a native projecting-edge object with length, top and bottom lengths and depths, width,
 * height, bolt dimensions and a create flag. The pointer constructor copies twelve values from the
 * native object and borrows the pointer. The parameterless constructor allocates and owns a native
 * object. Setters store their value and call TransData, and the static S methods return key
 * strings equal to the property names. Both branches of Dispose(bool) end in ReleaseNative, so the
 * native object is released whether the argument is true or false.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace MCppRoof
{
  public partial class RoofProjectingEdgeW : IDisposable
  {
    /// <summary>
    /// Set only by the parameterless constructor; ReleaseNative deletes the native object only when
    /// this is true.
    /// </summary>
    private bool mDoDisposeUnmanaged;
    private unsafe CNetProjectingEdge* m_pProjectingEdgePtr;

    /// <summary>
    /// Init runs first, then all twelve fields are overwritten from the native object; ownership
    /// stays with the caller.
    /// </summary>
    public unsafe RoofProjectingEdgeW ( CNetProjectingEdge* pEdgePtr ) {
      Init();
      mBoltDiameter = RoofNative.GetProjectingEdgeBoltDiameter(pEdgePtr);
      mBoltHead = RoofNative.GetProjectingEdgeBoltHead(pEdgePtr);
      mBoltMother = RoofNative.GetProjectingEdgeBoltMother(pEdgePtr);
      mBoltMotherHeadDiameter = RoofNative.GetProjectingEdgeBoltMotherHeadDiameter(pEdgePtr);
      mDepthBottom = RoofNative.GetProjectingEdgeDepthBottom(pEdgePtr);
      mDepthTop = RoofNative.GetProjectingEdgeDepthTop(pEdgePtr);
      mHeight = RoofNative.GetProjectingEdgeHeight(pEdgePtr);
      mLength = RoofNative.GetProjectingEdgeLength(pEdgePtr);
      mLengthBottom = RoofNative.GetProjectingEdgeLengthBottom(pEdgePtr);
      mLengthTop = RoofNative.GetProjectingEdgeLengthTop(pEdgePtr);
      mWidth = RoofNative.GetProjectingEdgeWidth(pEdgePtr);
      mIsCreate = RoofNative.GetProjectingEdgeIsCreate(pEdgePtr);
      mDoDisposeUnmanaged = false;
      m_pProjectingEdgePtr = pEdgePtr;
      // Keeps the wrapper reachable until construction is complete.
      GC.KeepAlive(this);
    }
    public unsafe RoofProjectingEdgeW() {
      Init();
      mDoDisposeUnmanaged = true;
      // The 16 bytes allocated here must match the size passed to RoofNative.Delete in the failure
      // path and in ReleaseNative.
      CNetProjectingEdge* pNew = (CNetProjectingEdge*)RoofNative.New(16ul);
      bool constructed = false;
      CNetProjectingEdge* pEdge;
      try {
        pEdge = pNew != null ? RoofNative.ConstructProjectingEdge(pNew) : null;
        constructed = true;
      }
      finally {
        // Runs its delete only when ConstructProjectingEdge threw, so the block is freed before
        // the exception leaves the constructor; a null from New leaves the pointer null.
        if (!constructed)
        {
          RoofNative.Delete(pNew, 16ul);
        }
      }
      m_pProjectingEdgePtr = pEdge;
      GC.KeepAlive(this);
    }
    /// <summary>
    /// Every double starts at 0.0 and IsCreate at false; the parameterless constructor keeps these
    /// values rather than reading them from the new native object.
    /// </summary>
    private void Init() {
      mBoltDiameter = 0.0;
      mBoltHead = 0.0;
      mBoltMother = 0.0;
      mBoltMotherHeadDiameter = 0.0;
      mDepthBottom = 0.0;
      mDepthTop = 0.0;
      mHeight = 0.0;
      mLength = 0.0;
      mLengthBottom = 0.0;
      mLengthTop = 0.0;
      mWidth = 0.0;
      mIsCreate = false;
    }
    private double mLength;
    public double Length
    {
      get
      {
        return this.mLength;
      }
      set
      {
        this.mLength = value;
        // Each setter stores its value first, so TransData sees it; a run of assignments calls
        // TransData once per assignment.
        this.TransData();
      }
    }
    private double mLengthTop;
    public double LengthTop
    {
      get
      {
        return this.mLengthTop;
      }
      set
      {
        this.mLengthTop = value;
        this.TransData();
      }
    }
    private double mLengthBottom;
    public double LengthBottom
    {
      get
      {
        return this.mLengthBottom;
      }
      set
      {
        this.mLengthBottom = value;
        this.TransData();
      }
    }
    private double mDepthTop;
    public double DepthTop
    {
      get
      {
        return this.mDepthTop;
      }
      set
      {
        this.mDepthTop = value;
        this.TransData();
      }
    }
    private double mDepthBottom;
    public double DepthBottom
    {
      get
      {
        return this.mDepthBottom;
      }
      set
      {
        this.mDepthBottom = value;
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
        this.TransData();
      }
    }
    private double mBoltMother;
    public double BoltMother
    {
      get
      {
        return this.mBoltMother;
      }
      set
      {
        this.mBoltMother = value;
        this.TransData();
      }
    }
    private double mBoltHead;
    public double BoltHead
    {
      get
      {
        return this.mBoltHead;
      }
      set
      {
        this.mBoltHead = value;
        this.TransData();
      }
    }
    private double mBoltDiameter;
    public double BoltDiameter
    {
      get
      {
        return this.mBoltDiameter;
      }
      set
      {
        this.mBoltDiameter = value;
        this.TransData();
      }
    }
    private double mBoltMotherHeadDiameter;
    public double BoltMotherHeadDiameter
    {
      get
      {
        return this.mBoltMotherHeadDiameter;
      }
      set
      {
        this.mBoltMotherHeadDiameter = value;
        this.TransData();
      }
    }
    private bool mIsCreate;
    public bool IsCreate
    {
      // U1 marshals IsCreate as one byte in both directions.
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
    /// Each returned key matches its property name exactly, including SIsCreate for IsCreate.
    /// </summary>
    public static string SLength()
    {
      return "Length";
    }

    public static string SLengthTop()
    {
      return "LengthTop";
    }

    public static string SLengthBottom()
    {
      return "LengthBottom";
    }

    public static string SDepthTop()
    {
      return "DepthTop";
    }

    public static string SDepthBottom()
    {
      return "DepthBottom";
    }

    public static string SWidth()
    {
      return "Width";
    }

    public static string SHeight()
    {
      return "Height";
    }

    public static string SBoltMother()
    {
      return "BoltMother";
    }

    public static string SBoltHead()
    {
      return "BoltHead";
    }

    public static string SBoltDiameter()
    {
      return "BoltDiameter";
    }

    public static string SBoltMotherHeadDiameter()
    {
      return "BoltMotherHeadDiameter";
    }

    public static string SIsCreate()
    {
      return "IsCreate";
    }

    /// <summary>
    /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
    /// way, so a second call does nothing.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      CNetProjectingEdge* ptr = this.m_pProjectingEdgePtr;
      if (ptr != null && this.mDoDisposeUnmanaged)
      {
        RoofNative.Delete(ptr, 16ul);
      }
      this.m_pProjectingEdgePtr = null;
    }

    /// <summary>
    /// Forwards to ReleaseNative, so the false branch of Dispose also frees an owned native object
    /// and clears the pointer.
    /// </summary>
    private void FinalizeNative()
    {
      this.ReleaseNative();
    }

    /// <summary>
    /// A true argument and a false argument both end in ReleaseNative; because that method clears
    /// the pointer, repeated calls free nothing further.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0 )
    {
      if (A_0)
      {
        this.ReleaseNative();
      }
      else
      {
        this.FinalizeNative();
      }
    }
    public void Dispose()
    {
      // Passes true, then tells the GC not to run a finalizer for this object.
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}

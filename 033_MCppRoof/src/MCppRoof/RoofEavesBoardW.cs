/*
 * Wraps a native eaves-board object behind managed properties for width, height, top measure, roof
 * distance and a create flag. One constructor copies the values out of an existing native object
 * and leaves that object with the caller. The parameterless constructor allocates and constructs
 * its own native object, which Dispose later frees. Each property setter stores the value in its
 * field and then calls TransData.
 */
using System;
using System.Runtime.InteropServices;

namespace MCppRoof
{
  public partial class RoofEavesBoardW : IDisposable {
    /// <summary>
    /// True only when this wrapper allocated the native object itself; ReleaseNative checks it, so
    /// a pointer handed in from outside is never deleted here.
    /// </summary>
    private bool mDoDisposeUnmanaged;
    private unsafe CNetEavesBoard* m_pCRoofEavesBoardPtr;

    /// <summary>
    /// Init runs first, then every field is overwritten from the native object, so the wrapper
    /// starts as a copy of it; the pointer is stored with ownership off.
    /// </summary>
    public unsafe RoofEavesBoardW ( CNetEavesBoard* pEavesBoardPtr ) {
      Init();
      mdWidth = RoofNative.GetEavesBoardWidth(pEavesBoardPtr);
      mdHeight = RoofNative.GetEavesBoardHeight(pEavesBoardPtr);
      mdTopMeasure = RoofNative.GetEavesBoardTopMeasure(pEavesBoardPtr);
      mdRoofDistance = RoofNative.GetEavesBoardRoofDistance(pEavesBoardPtr);
      mIsEavesBoardCreate = RoofNative.GetEavesBoardIsCreate(pEavesBoardPtr);
      mDoDisposeUnmanaged = false;
      m_pCRoofEavesBoardPtr = pEavesBoardPtr;
      // Keeps the wrapper reachable until the constructor has finished working with the native
      // pointer.
      GC.KeepAlive(this);
    }
    public unsafe RoofEavesBoardW() {
      Init();
      mDoDisposeUnmanaged = true;
      // Allocates 16 bytes; the same size is passed to RoofNative.Delete in the failure path below
      // and in ReleaseNative, so all three must stay equal.
      CNetEavesBoard* pNew = (CNetEavesBoard*)RoofNative.New(16ul);
      bool constructed = false;
      CNetEavesBoard* pBoard;
      try {
        pBoard = pNew != null ? RoofNative.ConstructEavesBoard(pNew) : null;
        constructed = true;
      }
      finally {
        // Only an exception from ConstructEavesBoard leaves constructed false; the raw block is
        // then freed before the exception propagates. A null from New skips construction, does not
        // delete, and leaves the stored pointer null.
        if (!constructed)
        {
          RoofNative.Delete(pNew, 16ul);
        }
      }
      m_pCRoofEavesBoardPtr = pBoard;
      GC.KeepAlive(this);
    }
    private void Init() {
      mdWidth = 0.0;
      mdHeight = 0.0;
      mdTopMeasure = 0.0;
      mdRoofDistance = 0.0;
      mIsEavesBoardCreate = false;
    }
    private double mdWidth;
    public double dWidth
    {
      get
      {
        return this.mdWidth;
      }
      set
      {
        this.mdWidth = value;
        this.TransData();
      }
    }
    private double mdHeight;
    public double dHeight
    {
      get
      {
        return this.mdHeight;
      }
      set
      {
        this.mdHeight = value;
        this.TransData();
      }
    }
    private double mdTopMeasure;
    public double dTopMeasure
    {
      get
      {
        return this.mdTopMeasure;
      }
      set
      {
        this.mdTopMeasure = value;
        this.TransData();
      }
    }
    private double mdRoofDistance;
    public double dRoofDistance
    {
      get
      {
        return this.mdRoofDistance;
      }
      set
      {
        this.mdRoofDistance = value;
        this.TransData();
      }
    }
    private bool mIsEavesBoardCreate;
    public bool IsEavesBoardCreate
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return this.mIsEavesBoardCreate;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        this.mIsEavesBoardCreate = value;
        this.TransData();
      }
    }
    public static string SWidth() {
      return "Width";
    }

    public static string SHeight() {
      return "Height";
    }

    public static string STopMeasure() {
      return "TopMeasure";
    }

    public static string SRoofDistance() {
      return "RoofDistance";
    }

    /// <summary>
    /// Frees the native object only when this wrapper allocated it; the pointer is cleared either
    /// way, so a second call does nothing.
    /// </summary>
    private unsafe void ReleaseNative()
    {
      CNetEavesBoard* ptr = this.m_pCRoofEavesBoardPtr;
      if (ptr != null && this.mDoDisposeUnmanaged)
      {
        RoofNative.Delete(ptr, 16ul);
      }
      this.m_pCRoofEavesBoardPtr = null;
    }

    protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool A_0 ) {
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

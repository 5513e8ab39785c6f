/*
 * Keeps an ordered, index-addressed list of RoofStyleW wrappers in an ArrayList, with add, insert,
 * indexed read and guarded removal; Dispose empties the list and drops it.
 */
using System;
using System.Linq;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MCppRoof {
  public partial class RoofStyleArrayW : IDisposable {
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      if (A_0)
      {
        mList.Clear();
        mList = null;
      }
      else
      {
        mList.Clear();
        mList = null;
      }
    }
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    private ArrayList mList;
    public RoofStyleArrayW()
    {
      mList = new ArrayList();
    }
    public int Count //个数
    {
      get { return mList.Count; }
    }
    public RoofStyleW Item(int i)
    {
      // The cast holds for items stored through Add and Insert, which accept only RoofStyleW.
      return (RoofStyleW)mList[i];
    }
    public void Add(RoofStyleW roof)
    {
      mList.Add(roof);
    }
    public void Insert(int i, RoofStyleW roof)
    {
      mList.Insert(i, roof);
    }
    /// <summary>
    /// Ignores -1 and any index at or above Count; for example, with 3 items RemoveAt(3) does
    /// nothing.
    /// </summary>
    public void RemoveAt(int index)
    {
      if (index != -1 && index < mList.Count)
      {
        mList.RemoveAt(index);
      }
    }
  }
}

/*
 * Groups child 2D objects in one list and passes each operation on to every child. Transforms and
 * clones build a new group from the transformed children. The box and clip results are gathered
 * from the children, while the Z range comes from the first line child. Children can also sit in
 * mLines, and setting PartialGraphicsEx moves them into mLineList.
 */
using System;
using System.Drawing;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
  [Serializable]
  public class Obj2DGroup : Obj2D
  {
    #region Felder
    /// <summary>
    /// Read only by the PartialGraphicsEx setter, which moves its items into mLineList and then
    /// sets it to null.
    /// </summary>
    protected Obj2DCollection mLines;
    protected Obj2DList mLineList;
    #endregion

    #region Konstruktoren
    public Obj2DGroup()
    {
      mLineList = new Obj2DList();
    }
    #endregion

    #region Methoden
    public void Add(Obj2D o2d)
    {
      mLineList.Add(o2d);
    }
    #endregion

    #region Eigenschaften

    /// <summary>
    /// Hides the base indexer and passes the index straight to mLineList, so out-of-range indexes
    /// fail there.
    /// </summary>
    new public Obj2D this[int index]
    {
      get
      {
        return this.mLineList[index];
      }
      set
      {
        this.mLineList[index] = value;
      }
    }

    /// <summary>
    /// Returns the list instance itself, so adding or removing through it changes this group.
    /// </summary>
    public Obj2DList Lines
    {
      get
      {
        if (mLineList == null)
        {
          return null;
        }
        return (Obj2DList)mLineList;
      }
    }

    #endregion

    /// <summary>
    /// Sets only the direct children's edge color. A nested group gets its own field set, but its
    /// children keep their colors.
    /// </summary>
    public void SetColor(Color col)
    {
      foreach (Obj2D line in mLineList)
      {
        line.mEdgeColor = col;
      }
    }

    /// <summary>
    /// Each child's box is merged into one box. An empty group returns a freshly constructed
    /// RectangleXY.
    /// </summary>
    public override RectangleXY GetBox()
    {
      RectangleXY box = new RectangleXY();

      foreach (Obj2D line in mLineList)
      {
        box.Add(line.GetBox());
      }

      return box;
    }

    /// <summary>
    /// The children are transformed one by one into a new group. The partial is assigned only when
    /// it is non-null; otherwise the value copied by CopyBaseData stays.
    /// </summary>
    public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
    {
      Obj2DGroup o = new Obj2DGroup();
      o.CopyBaseData(this);

      foreach (Obj2D line in mLineList)
      {
        o.mLineList.Add(line.TransCoordinates(matrix, partial));
      }

      if (partial != null)
      {
        o.partialGraphics = partial;
      }

      return o;
    }

    public override Obj2D GetTransformedClone(VecXY u)
    {
      Obj2DGroup o = new Obj2DGroup();
      o.CopyBaseData(this);

      foreach (Obj2D line in mLineList)
      {
        o.mLineList.Add(line.GetTransformedClone(u));
      }

      return o;
    }

    public override void Draw(Device2D dev)
    {
      dev.pen.Dispose();
      dev.brush.Dispose();
      // The whole child list is handed to the device in one call instead of drawing each child
      // here.
      dev.Draw2dObjects(this.mLineList);
    }

    public override void DrawInactive(Device2D dev)
    {
      foreach (Obj2D line in mLineList)
      {
        line.DrawInactive(dev);
      }
    }

    public override void DrawWireframe(Device2D dev)
    {
      foreach (Obj2D line in mLineList)
      {
        line.DrawWireframe(dev);
      }
    }

    /// <summary>
    /// Each child's clip result is passed to tmp.Add. An exception stops the loop, is logged, and
    /// the list filled so far is returned.
    /// </summary>
    public override Obj2DList Clip(VecXY a, VecXY b)
    {
      Obj2DList tmp = new Obj2DList();

      try
      {
        foreach (Obj2D o in mLineList) //Alle Linien der Linienliste suchen
        {
          tmp.Add(o.Clip(a, b)); //Anhaengen an die  zurueckgelieferte Liste
        }
      }
      catch (System.Exception e)
      {
        Globals.AddError(e);
      }
      return tmp;
    }

    public override eObj2DTypes typ
    {
      get
      {
        return eObj2DTypes.symbol;
      }
    }

    /// <summary>
    /// Uses the first Obj2DLine child's start point Z plus 0.0001 and skips every later child. For
    /// example, Z = 2 gives 2.0001. A group without lines returns 1e-16.
    /// </summary>
    public override double maxZ
    {
      get
      {
        foreach (Obj2D o2d in mLineList)
        {
          if (o2d is Obj2DLine)
          {
            return ((Obj2DLine)o2d).mP1.Z + 0.0001;
          }
        }
        return 1e-16;
      }
    }

    /// <summary>
    /// Mirrors maxZ: with a first line at Z = 2 the result is 1.9999, and without lines it is also
    /// 1e-16.
    /// </summary>
    public override double minZ
    {
      get
      {
        foreach (Obj2D o2d in mLineList)
        {
          if (o2d is Obj2DLine)
          {
            return ((Obj2DLine)o2d).mP1.Z - 0.0001;
          }
        }
        return 1e-16;
      }
    }

    public override D2DPartialGraphics PartialGraphicsEx
    {
      set
      {
        // The group keeps the reference itself and also passes it to every child below.
        mPartialRef = value;

        if (mLines != null) //mLines parameter ist bereits initialisiert, aber mLineList nicht 
        {
          mLineList = new Obj2DList();

          foreach (Obj2D line in mLines)
          {
            line.mPartialRef = value;

            mLineList.Add(line);
          }

          mLines = null;    //Wird nicht mehr benoetigt
        }
        else               //mLineList wird verwendet
        {
          foreach (Obj2D line in mLineList)
          {
            line.mPartialRef = value;
          }
        }
      }
    }
  }
}

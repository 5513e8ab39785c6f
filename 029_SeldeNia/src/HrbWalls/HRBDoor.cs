/*
 * Defines the door variant of an opening and a typed collection of doors. Door sets its own size
 * defaults, adds a slab flag on top of the base copy, and reads its values from a tree.
 * DoorCollection stores Door objects in a CollectionBase list and exposes them through the
 * IApertureCollection interface.
 */
using System;
using System.Collections.Generic;
using MCppLink;
using VelveRix.IHrbWall;
using BeaverDll.Common;
using System.Collections;
using SeldeNia.CommonHRB;

namespace SeldeNia.HrbWalls
{
  [Serializable()]
  public class Door : Aperture
  {
    public bool mCreateDoorSlab = true;

    /// <summary>
    /// Defaults differ from a plain aperture: 201 high, 101 wide and a parapet of 0.
    /// </summary>
    public Door()
    {
      Name = "T";
      mApertureHeight = 201.0;
      mApertureWidth = 101.0;
      mParapet = 0.0;
    }

    public Door(Door d)
      : base(d)
    {
      if (d == null)
      { return; }

      mCreateDoorSlab = d.mCreateDoorSlab;
    }

    public Door Clone()
    {
      Door newDoor = new Door(this);
      return newDoor;
    }

    /// <summary>
    /// Builds a TimberFinderFromTree when none is passed, then reads the values and, if requested,
    /// the filler and trimmer measures. An exception at any step is logged and skips the rest,
    /// leaving the door partly updated.
    /// </summary>
    public override void SetApertureValuesFromTree(NCTreeStructW tree, int aperID, SeldeNia.CommonHRB.TimberFinderFromTree tf, Plugin plug, bool withTrimmerValues = true)
    {
      try
      {
        if (tf == null)
          tf = new TimberFinderFromTree(tree, plug);
        ReadValues(tree, aperID, tf);

        if (withTrimmerValues)
          tf.FindFillerAndTrimmerMeasure(tree, aperID, this);
      }
      catch (Exception exp)
      {
        Globals.AddError(exp);
      }
    }
  }
  //######################################################################################
  //######################################################################################

  [Serializable()]
  public class DoorCollection : System.Collections.CollectionBase, VelveRix.IHrbWall.IApertureCollection
  {
    //#####################################################

    public DoorCollection()
    { }

    //#####################################################

    public DoorCollection(DoorCollection doors)
    {
      if (doors == null)
      { new DoorCollection(); }
      else
      {
        // Each door is copied, so the new collection shares no Door objects with the source.
        for (int i = 0; i < doors.Count; i++)
        {
          Door door = new Door(doors[i]);
          AddAperture(door);
        }
      }
    }
    //########################################################################

    public int Add(Door door)
    {
      return List.Add(door);
    }
    //########################################################################

    public int AddAperture(Door door)
    {
      return List.Add(door);
    }
    //######################################################################
    public Door this[int index]
    {
      get { return (Door)List[index]; }
      set { List[index] = value; }
    }

    public int GetCount()
    {
      return Count;
    }

    public VelveRix.IHrbWall.IAperture GetItem(int i)
    {
      return this[i];
    }

    #region IApertureCollection Members


    /// <summary>
    /// The interface overload casts to Door, so passing any other IAperture implementation throws
    /// InvalidCastException.
    /// </summary>
    public int AddAperture(VelveRix.IHrbWall.IAperture door)
    {
      return List.Add((Door)door);
    }

    #endregion
  }
}

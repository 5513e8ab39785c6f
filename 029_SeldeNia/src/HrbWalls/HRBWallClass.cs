/*
 * Holds one wall: its end points, size, angle, layers, windows, doors, opens and surface outline,
 * along with a collection type for walls. NewStartAndEndPoint sets the end points and then derives
 * length and angle from them. MovePoint slides one end along the wall axis and shifts the
 * apertures when the start moves. The copy constructor copies the layers and aperture collections,
 * then runs each aperture's CheckLogcabinParam against the new wall. The collection factories
 * create a new collection and also replace the one the wall stores, while WallCollection fills
 * itself with copies of the walls it is given.
 */
using System;
using System.Collections.Generic;
using VelveRix.IHrbWall;
using BeaverDll.Common;
using SeldeNia.HrbWalls;
using SeldeNia.CommonHRB;
using MCppLink;

namespace SeldeNia.HrbWalls
{
  [Serializable()]
  public class HRBWall : VelveRix.IHrbWall.IHrbWall
  {
    private string mMatName;
    private string mWallName = "";
    public bool mbOutSide = true;
    /// <summary>
    /// Both points are left out of serialization, so a deserialized wall has null points until they
    /// are set again. The copy constructor handles a null start by creating fresh points.
    /// </summary>
    [NonSerialized()]
    private VecXYZ mStart = null;
    [NonSerialized()]
    private VecXYZ mEnde = null;
    private double mWallHight = 262;
    private double mWallWidth = 36.5;
    private bool mFixWallWidth = false;
    /// <summary>
    /// Read-only from outside; changed by ComputeWallLenght, MovePoint, SetWallLenght and the copy
    /// constructor.
    /// </summary>
    private double mWallLength = 250;
    /// <summary>
    /// Angle in degrees. The computing overloads keep it from 0 up to below 360, while SetWallAngle
    /// stores any value given.
    /// </summary>
    private double mWallAngle = 0;
    private bool mIsChanged = false;
    private bool mAperToCreate = false;
    public WindowCollection mWinCol = null;
    public DoorCollection mDoorCol = null;
    /// <summary>
    /// List of point lists; the opens property creates an empty one on first read.
    /// </summary>
    public List<List<VecXYZ>> mOpenCol = null;
    private List<VecXYZ> mSurface = null;
    private int mWallNr = 0;
    public int mLayerIndex = -1;
    public int mRaltaLiaWallID = -1;
    public int mParentID = -1;
    public LayerParamObjectCollection myLayers = null;


    public AttributeW[] mAttributs = null;

    //#########################################################
    public HRBWall()
    {
      myLayers = new LayerParamObjectCollection(false);
      InitStartAndEndCordinate();
    }

    //#########################################################

    public HRBWall(string WallName)
    {
      myLayers = new LayerParamObjectCollection(false);
      mWallName = WallName;

      InitStartAndEndCordinate();
    }

    //#########################################################

    public HRBWall(string WallName, string LayerName)
    {
      myLayers = new LayerParamObjectCollection(LayerName);
      mWallName = WallName;

      InitStartAndEndCordinate();
    }

    //#########################################################

    public HRBWall(HRBWall wall)
    {
      if (wall == null)
        new HRBWall();
      else
      {
        myLayers = new LayerParamObjectCollection(wall.myLayers);

        mWallAngle = wall.WallAngle;
        mWallLength = wall.WallLength;
        mWallHight = wall.WallHight;
        mWallWidth = wall.WallWidth;
        mWallName = wall.mWallName;
        mWallNr = wall.WallNumber;
        mLayerIndex = wall.mLayerIndex;
        IsChanged = wall.IsChanged;
        mAperToCreate = wall.ApertureToCreate;
        mParentID = wall.mParentID;
        mMatName = wall.mMatName;
        mRaltaLiaWallID = wall.mRaltaLiaWallID;
        mFixWallWidth = wall.FixWallWidth;
        mAttributs = wall.mAttributs;
        mWallName = wall.mWallName;
        // An empty source name is replaced by the fallback name.
        if (mWallName.Length < 1)
        {
          mWallName = "Wand";
        }
        mbOutSide = wall.mbOutSide;

        // When the source has a start point, both points are copied into new VecXYZ objects, so
        // moving points on the copy leaves the source unchanged.
        if (wall.StartCoordinate == null)
        {
          InitStartAndEndCordinate();
        }
        else
        {
          mStart = new VecXYZ(wall.StartCoordinate);
          mEnde = new VecXYZ(wall.EndCoordinate);
        }
        if (wall.mWinCol != null)
          mWinCol = new WindowCollection(wall.mWinCol);

        if (wall.mDoorCol != null)
          mDoorCol = new DoorCollection(wall.mDoorCol);

        if (wall.mOpenCol != null)
          mOpenCol = new List<List<VecXYZ>>(wall.mOpenCol);

        if (wall.mSurface != null)
          mSurface = new List<VecXYZ>(wall.mSurface);
        // Runs last so each copied window and door is checked against this new wall with its
        // copied size and points already in place.
        CheckLogcabinApertureParam();
      }
    }

    //####################################################################
    #region Properties

    public VecXYZ StartCoordinate
    {
      get
      { return mStart; }
      set
      { mStart = value; }
    }

    //####################################################################

    public VecXYZ EndCoordinate
    {
      get
      { return this.mEnde; }
      set
      { mEnde = value; }
    }

    //####################################################################

    public double WallHight
    {
      get
      { return this.mWallHight; }
      set
      { mWallHight = value; }
    }

    //####################################################################

    public double WallWidth
    {
      get
      { return mWallWidth; }
      set
      { mWallWidth = value; }
    }

    //####################################################################

    public double WallLength
    {
      get
      {
        return mWallLength;
      }
    }

    //#############################################################

    public double WallAngle
    {
      get
      {
        return mWallAngle;
      }
    }

    //############################################################

    public string WallName
    {
      get { return mWallName; }
      set { mWallName = value; }
    }

    //############################################################


    public bool FixWallWidth
    {
      get { return mFixWallWidth; }
      set { mFixWallWidth = value; }
    }

    //############################################################

    public bool IsChanged
    {
      get { return mIsChanged; }
      set { mIsChanged = value; }
    }

    //############################################################

    public bool ApertureToCreate
    {
      get { return mAperToCreate; }
      set { mAperToCreate = value; }
    }

    //#########################################################

    public int WallNumber
    {
      get { return mWallNr; }
      set { mWallNr = value; }
    }

    //#########################################################
    public string MatName
    {
      get { return mMatName; }
      set { mMatName = value; }
    }

    //#########################################################

    public bool OutsideWall
    {
      get { return mbOutSide; }
      set { mbOutSide = value; }
    }
    #endregion

    //########################################################################################

    private void CheckLogcabinApertureParam()
    {
      // Passes this wall to every window and door. An exception from one aperture is logged and
      // skips the remaining ones.
      try
      {
        if (mWinCol != null)
        {
          foreach (Window win in mWinCol)
            win.CheckLogcabinParam(this);
        }

        if (mDoorCol != null)
        {
          foreach (Door door in mDoorCol)
            door.CheckLogcabinParam(this);
        }
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }
    //########################################################################################

    private bool InitStartAndEndCordinate()
    {
      // Both points start as new default VecXYZ objects; an exception is logged and reported as
      // false.
      try
      {
        mStart = new VecXYZ();
        mEnde = new VecXYZ();
        return true;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
        return false;
      }
    }

    #region IHrbWall Members

    public IApertureCollection windows
    {
      get { return mWinCol; }
    }

    public IApertureCollection doors
    {
      get { return mDoorCol; }
    }

    public List<List<VecXYZ>> opens
    {
      get
      {
        // Creates the list on first read, so this getter never returns null.
        if (mOpenCol == null)
          mOpenCol = new List<List<VecXYZ>>();
        return mOpenCol;
      }
    }

    public List<VecXYZ> surface
    {
      get
      {
        // Same lazy creation as opens. The setter may still store null, which the next read
        // replaces with an empty list.
        if (mSurface == null)
          mSurface = new List<VecXYZ>();
        return mSurface;
      }
      set { mSurface = value; }
    }


    public ILayerParamObjCollection layers
    {
      get { return myLayers; }
    }


    #endregion

    public VecXYZ WallDirection
    {
      get
      {
        // Computed on each read from the current points, so it follows point moves immediately.
        return mEnde - mStart;
      }
    }


    public ILayerParamObj NewLayerParam()
    {
      return new LayerParamObject();
    }

    public ILayerParamObj NewLayerParam(ILayerParamObj lpo)
    {
      return new LayerParamObject((LayerParamObject)lpo);
    }

    //###############################################
    public ILayerParamObjCollection NewLayerCollection()
    {
      // Replaces the wall's layer collection with a new one and returns it, dropping the layers
      // held before.
      myLayers = new LayerParamObjectCollection(false);
      return myLayers;
    }

    //###############################################

    public IAperture NewWindow()
    {
      // Only creates the object; the caller must add it to a collection, such as one from
      // NewWindowCollection.
      return new Window();
    }
    //###############################################

    public IApertureCollection NewWindowCollection()
    {
      // Replaces any existing window collection, so windows added before are no longer reachable
      // through this wall.
      mWinCol = new WindowCollection();
      return mWinCol;
    }

    public IAperture NewDoor()
    {
      return new Door();
    }

    public IApertureCollection NewDoorCollection()
    {
      mDoorCol = new DoorCollection();
      return mDoorCol;
    }

    public void NewStartAndEndPoint(double startX, double startY, double startZ, double endX, double endY, double endZ)
    {
      // Sets both points and then derives length and angle; each compute call reads only the
      // points, so they do not depend on each other.
      mStart = new VecXYZ(startX, startY, startZ);
      mEnde = new VecXYZ(endX, endY, endZ);
      ComputeWallLenght();
      ComputeWallAngle();
    }
    //#####################################################################

    public double GetWallLayerWidth()
    {
      try
      {
        // Returns the outermost extent over all layers as the largest thickness plus offset.
        // Example: layers with thickness 10 at offset 0 and thickness 5 at offset 12 give max(10,
        // 17) = 17. A missing or empty collection gives 0.
        if (myLayers == null || myLayers.Count < 1)
          return 0;
        double maxWidth = 0.0;
        for (int ii = 0; ii < myLayers.Count; ii++)
        {
          maxWidth = Math.Max(maxWidth, myLayers[ii].LayerThick + myLayers[ii].LayerOffset);
        }
        return maxWidth;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
        return 0;
      }
    }

    //#####################################################################

    public void ComputeWallLenght()
    {
      if (mEnde == null || mStart == null)
        return;
      // Uses the XY distance only, so a height difference between the points is ignored. A length
      // of 0.001 or less, as for coinciding points, leaves the previous length in place.
      double len2 = VecXYZ.GetDistanceXY(mStart, mEnde);
      if (len2 > 0.001)
        mWallLength = len2;
    }

    #region IHrbWall Members
    //#####################################################################

    public void ComputeWallAngle()
    {
      try
      {
        // Axis-parallel walls get exact angles without trigonometry. Equal X gives 90 when Y grows
        // and 270 otherwise, so coinciding points give 270, and equal Y gives 0 or 180. All other
        // directions go through Atan2; null points throw and are logged.
        if (StaticHelperMethods.IsEqualTwo(mStart.X, mEnde.X))
        {
          if (mStart.Y < mEnde.Y) this.mWallAngle = 90;
          else this.mWallAngle = 270;
        }
        else if (StaticHelperMethods.IsEqualTwo(mStart.Y, mEnde.Y))
        {
          if (mStart.X < mEnde.X) this.mWallAngle = 0;
          else this.mWallAngle = 180;
        }
        else
        {
          this.mWallAngle = ComputeWallangleWithAngle();
        }
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }
    #endregion

    //#####################################################################
    public void ComputeWallAngle(int wallID, MCppLink.NCTreeStructW tree)
    {
      try
      {
        // Reads the axis from the tree node instead of the stored points. If the node cannot be
        // made current, the angle is left unchanged.
        if (!tree.NODE_SetAsCurrent(wallID))
          return;
        FormularCut fc = new FormularCut(tree, wallID, ePageTypes.eCPT);
        EqRay e1 = fc.GetAxis();
        // Example: an axis direction of (-1, -1) gives -135 degrees, which becomes 225. A value
        // that lands on 360 after the shift is snapped to 0.
        mWallAngle = Math.Atan2(e1.Dir.Y, e1.Dir.X) * 180.0 / Math.PI;
        if (mWallAngle < 0.0) mWallAngle += 360.0;
        if (StaticHelperMethods.IsEqual(mWallAngle, 360.0)) mWallAngle = 0.0;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
      }
    }
    //#####################################################################

    internal void SetWallAngle(double angle)
    {
      // Stores the value directly, with no range normalization and no check against the points;
      // SetWallLenght below does the same for the length.
      this.mWallAngle = angle;
    }
    internal void SetWallLenght(double lenght)
    {
      this.mWallLength = lenght;
    }

    //#####################################################################
    private double ComputeWallangleWithAngle()
    {
      try
      {
        double res = 0;
        double dx = mEnde.X - mStart.X;
        double dy = mEnde.Y - mStart.Y;
        // Atan2 covers all four quadrants, and negative results are shifted by 360, e.g. dx 1 and
        // dy -1 give -45 and then 315.
        double ang = Math.Atan2(dy, dx) * 180.0 / System.Math.PI;
        res = ang < 0.0 ? ang + 360.0 : ang;
        return res;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
        return 0;
      }
    }
    //#####################################################################

    public bool MovePoint(VecXYZ newPoint, bool start)
    {
      try
      {
        // Accepts the new point only if it lies on the line through the wall's points. It then
        // gives the point the moved end's Z and measures the new length from the fixed end. The
        // caller's point object itself is modified.
        if (newPoint == null) return false;
        bool res = IsPointOnAxisDirection(newPoint);
        if (!res) return false;
        double oldDis = this.mStart.GetDistanceTo(mEnde);
        newPoint.Z = mStart.Z;
        double newDis = mEnde.GetDistanceTo(newPoint);
        // The first two lines prepare the start case. For an end move, Z and the distance are
        // redone against the start point instead.
        if (!start)
        {
          newPoint.Z = this.mEnde.Z;
          newDis = mStart.GetDistanceTo(newPoint);
        }
        // A length equal to the old one within tolerance counts as success without moving
        // anything.
        if (StaticHelperMethods.IsEqualFour(newDis, oldDis)) return true;
        mWallLength = newDis;

        // Moving the start shifts all apertures by the length change, e.g. 250 to 270 adds 20 to
        // every PositionInWall. Moving the end leaves them in place. The existing vector is
        // updated through Copy rather than replaced.
        if (start)
        {
          this.mStart.Copy(newPoint);
          MoveApertures(newDis - oldDis);
        }
        else
          this.mEnde.Copy(newPoint);
        return true;
      }
      catch (Exception e)
      {
        Globals.AddError(e);
        return false;
      }
    }
    //#####################################################################
    private void MoveApertures(double dis)
    {
      if (this.mWinCol != null)
      {
        foreach (Window win in this.mWinCol)
          win.PositionInWall += dis;
      }
      if (this.mDoorCol != null)
      {
        foreach (Door door in this.mDoorCol)
          door.PositionInWall += dis;
      }
    }
    //#####################################################################
    private bool IsPointOnAxisDirection(VecXYZ p)
    {
      try
      {
        if (p == null) return false;
        double dx = mEnde.X - mStart.X;
        double dy = mEnde.Y - mStart.Y;

        // A vertical axis, with dx near zero, is tested by X alone and a horizontal one by Y
        // alone. This also keeps the division below from running with dx near zero.
        if (StaticHelperMethods.IsEqualFour(dx, 0.0))
          return (StaticHelperMethods.IsEqualFour(mEnde.X, p.X));

        if (StaticHelperMethods.IsEqualFour(dy, 0.0))
          return (StaticHelperMethods.IsEqualFour(mEnde.Y, p.Y));

        // Otherwise the line y = k x + c through the end point is used. For start (0,0) and end
        // (4,2), k is 0.5 and c is 0, so p (6,3) gives 3 and counts as on the axis; the point may
        // lie beyond either end.
        double kan = dy / dx;
        double c = mEnde.Y - kan * mEnde.X;
        double c2 = kan * p.X + c;
        return StaticHelperMethods.IsEqualTwo(c2, p.Y);
      }
      catch (Exception e)
      {
        Globals.AddError(e);
        return false;
      }
    }

    #region IHrbWall Members

    //####################################################################
    public VelveRix.IHrbWall.IHrbWall Clone()
    {
      // Returns a copy made by the copy constructor, typed as the interface.
      VelveRix.IHrbWall.IHrbWall newWall = new HRBWall(this);
      return newWall;
    }
    #endregion
  }

  //###########################################################################################
  //###########################################################################################

  public class WallCollection : System.Collections.CollectionBase
  {
    //#####################################################

    public WallCollection()
    {
    }


    public WallCollection(WallCollection walls)
    {
      if (walls == null)
      { new WallCollection(); }
      else
      {
        // Fills the collection with copies of each wall, so the two collections share no HRBWall
        // objects.
        foreach (HRBWall wall in walls)
        {
          HRBWall newWall = new HRBWall(wall);
          AddHRBWall(newWall);
        }
      }
    }
    //#####################################################

    public WallCollection(List<HRBWall> walls)
    {
      if (walls == null)
      { return; }

      foreach (HRBWall wall in walls)
      {
        HRBWall newWall = new HRBWall(wall);
        AddHRBWall(newWall);
      }
    }
    //#####################################################

    public WallCollection(List<VelveRix.IHrbWall.IHrbWall> walls)
    {
      if (walls == null)
      { return; }
      // The foreach casts each IHrbWall to HRBWall, so an element of another implementing type
      // throws InvalidCastException.
      foreach (HRBWall wall in walls)
      {
        HRBWall newWall = new HRBWall(wall);
        AddHRBWall(newWall);
      }
    }

    //########################################################################

    public int IndexOf(HRBWall wall)
    {
      return List.IndexOf(wall);
    }
    //########################################################################

    public int AddHRBWall(HRBWall wall)
    {
      // Adds the given instance without copying, unlike the constructors.
      return List.Add(wall);
    }
    //######################################################################

    public HRBWall this[int i]
    {
      get { return (HRBWall)List[i]; }
      set { List[i] = value; }
    }
  }
}

using System;
using System.Linq;
using System.Drawing;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverRes;
using VelveRix;
using MCppLink;
using WW.Cad.Model.Entities;
using System.Windows.Forms;
using Beaver.Forms;

namespace Beaver.Commands
{
  /// <summary>
  /// Shared state and placement math for the copy/insert steps: source plane and handle point,
  /// target plane and place point, copy count, and an animated rotation of the source plane.
  /// </summary>
  public class CmdHowCopyCompBase : CmdHowBase
  {
    /// <summary>
    /// selected ref plane of source object(s)
    /// ist defined in step 1 / 3
    /// </summary>
    protected EqPlane mRefPlane;

    /// <summary>
    /// first click in step 2
    /// </summary>
    protected VecXYZ mHandlePoint;

    /// <summary>
    /// second click in step 5
    /// distances are getted from this point
    /// </summary>
    protected VecXYZ mPlaceRefPoint;

    /// <summary>
    /// relative distance from mPlaceToPoint
    /// </summary>
    protected VecXYZ mPlacePoint;

    /// <summary>
    /// ID of source Tree
    /// </summary>
    protected int mSrcPlaneTreeID = -1;

    /// <summary>
    /// matrix of source tree
    /// </summary>
    protected Matrix43 mMatSrcPlane = Matrix43.Init();

    /// <summary>
    /// ID of target Tree
    /// </summary>
    protected int mTargetPlaneTreeID = -1;

    /// <summary>
    /// Matrix of target Tree
    /// </summary>
    protected Matrix43 mMatTargetPlane = Matrix43.Init();

    /// <summary>
    /// inverted Matrix of target Tree
    /// </summary>
    protected Matrix43 mMatTargetPlaneInv = Matrix43.Init();

    /// <summary>
    /// cnt of copies
    /// </summary>
    protected int mCntCopys = 1;

    /// <summary>
    /// Drives the animated rotation: each tick turns the source plane by mRotateAngle /
    /// mRotateCntStep, so with 9 steps and PI/2 every tick adds 10 degrees.
    /// </summary>
    private Timer mRotateTimer;
    // steps of rotation
    private int mRotateStep;
    // cnt of steps
    private int mRotateCntStep = 9;
    // axis of rotation
    protected int mRotateAxis = BeaverDll.Space.X;
    //angel to finish rotation after Tick cnt
    protected double mRotateAngle = Math.PI / 2;
    //save matrix of src Plane
    protected Matrix43 mRotateSaveMatrix = new Matrix43();

    public CmdHowCopyCompBase(CmdMdiBase parentCmd)
      : base(parentCmd)
    {
      // A 10 ms interval with 9 steps gives roughly 90 ms for a quarter turn, but ticks only
      // arrive while the message pump is idle, so the real time can be longer.
      mRotateTimer = new Timer();
      mRotateTimer.Interval = 10; // 10ms
      mRotateTimer.Tick += new EventHandler(timerRotate_Tick);

      // Decided once at construction; later changes to the selection do not switch between normal
      // and roof-style placement.
      mbIsRoofStyleSelected = CheckForRoofStyleInSelectedObjs();
    }

    public CmdHowCopyCompBase(MCppLink.NCTreeStructW tree, bool isCalledFromNemetschek, StringManager strMan, BeaverDll.View3D.D3DSolidModel model) : base(tree, isCalledFromNemetschek, strMan, model)
    {
      // When called from Nemetschek no timer is created, so RotateSrcPlaneAnymate would throw on
      // the null timer in that mode.
      if (!IsCalledFromNemetschek)
      {
        mRotateTimer = new Timer();
        mRotateTimer.Interval = 10; // 10ms
        mRotateTimer.Tick += new EventHandler(timerRotate_Tick);

        mbIsRoofStyleSelected = CheckForRoofStyleInSelectedObjs();
      }
    }

    #region RotateSrcPlane
    protected override void GoBack()
    {
      // For building sections and storeys the group buffer is cleared and selection restarts,
      // instead of stepping back within this command.
      if ((mParentCmd is CmdInsertGroup) &&
        (((CmdInsertGroup)mParentCmd) != null) &&
        (((((CmdInsertGroup)mParentCmd).insertTyp == eGroupTyp.buildSection) ||
        (((CmdInsertGroup)mParentCmd).insertTyp == eGroupTyp.storey))))
      {
        ((CmdInsertGroup)mParentCmd).ClearObjBuffer();
        mMdiParent.Call_BtnSelect(((CmdInsertGroup)mParentCmd));
      }
      else
      {
        base.GoBack();
      }
    }

    /// <summary>
    /// make a rotation in step 8 / 9
    /// the current matrix will be copied to the calceded matrix before calling this
    /// at mouse up is this function to call with a axis to do a final rotation
    /// </summary>
    /// <param name="axis"></param>
    protected void RotateSrcPlane(int axis)
    {
      try
      {
        switch (axis)
        {
          // NONE resets to identity, which drops any handle offset and earlier rotations.
          case BeaverDll.Space.NONE:
            mMatSrcPlane = Matrix43.Init(); //reset
            break;
          // The rotations come from the fixed unit axes, not from the current matrix, so the
          // result depends only on mHandlePoint plus the extra quarter turn about X.
          case BeaverDll.Space.SRC:
            VecXYZ startPoint = new VecXYZ(0, 0, 0);
            VecXYZ Pt1 = new VecXYZ(1, 0, 0);
            VecXYZ Pt2 = new VecXYZ(0, 1, 0);
            VecXYZ angles = VecXYZ.CalcRotations(startPoint, Pt1, Pt2, false);
            angles.X = angles.X + Math.PI / 2.0;
            mMatSrcPlane = 
              Matrix43.RotationX(Math.Cos(angles.X), Math.Sin(angles.X)) *
              Matrix43.RotationY(Math.Cos(angles.Y), Math.Sin(angles.Y)) *
              Matrix43.RotationZ(Math.Cos(angles.Z), Math.Sin(angles.Z)) *
              Matrix43.Translation(mHandlePoint.X, mHandlePoint.Y, mHandlePoint.Z);
            break;
          case BeaverDll.Space.X:
            // cos 0 and sin -1 give an exact -90 degree turn added after the current matrix, with
            // no rounding drift from Math.Cos.
            mMatSrcPlane = mMatSrcPlane * Matrix43.RotationX(0.0, -1.0);
            break;
          case BeaverDll.Space.Y:
            mMatSrcPlane = mMatSrcPlane * Matrix43.RotationY(0.0, -1.0);
            break;
          case BeaverDll.Space.Z:
            mMatSrcPlane = mMatSrcPlane * Matrix43.RotationZ(0.0, -1.0);
            break;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Only a copy-components parent supplies a selection; every other parent gets an empty
    /// collection.
    /// </summary>
    protected override MObjCollection GetSelObjRef()
    {
      if (mParentCmd is CmdCopyComponents)
        return ((CmdCopyComponents)mParentCmd).mSelObjs;
      else
        return new MObjCollection();
    }

    /// <summary>
    /// make a rotation in step 8 / 9
    /// the current matrix will be copied to the calceded matrix before calling this
    /// at mouse up is this function to call with a axis to do a final rotation
    /// </summary>
    /// <param name="axis"></param>
    private void RotateSrcPlane(int axis, double step)
    {
      // Any other axis value leaves the matrix unchanged.
      switch (axis)
      {
        case BeaverDll.Space.X:
          mMatSrcPlane = mMatSrcPlane * Matrix43.RotationX(Math.Cos(step), Math.Sin(step));
          break;
        case BeaverDll.Space.Y:
          mMatSrcPlane = mMatSrcPlane * Matrix43.RotationY(Math.Cos(step), Math.Sin(step));
          break;
        case BeaverDll.Space.Z:
          mMatSrcPlane = mMatSrcPlane * Matrix43.RotationZ(Math.Cos(step), Math.Sin(step));
          break;
      }
    }

    /// <summary>
    /// make a rotation in step 8 / 9
    /// the current matrix will be copied to the calceded matrix before calling this
    /// at mouse up is this function to call with a axis to do a final rotation
    /// </summary>
    /// <param name="axis"></param>
    protected void RotateSrcPlaneAnymate(int axis)
    {
      try
      {
        // Stores the start matrix so the final orientation is rebuilt from it on stop, whatever
        // rounding the per-tick steps built up.
        mRotateAxis = axis;
        mRotateStep = 0;
        mRotateSaveMatrix = Matrix43.Clone(mMatSrcPlane);
        mRotateTimer.Start();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        mRotateTimer.Stop();
      }
    }
    #endregion

    /// <summary>
    /// Replaces the matrix built tick by tick with the saved one turned once by the full angle, so
    /// repeated animations do not drift.
    /// </summary>
    public virtual void OnSendRotateTimerStop()
    {
      mMatSrcPlane = Matrix43.Clone(mRotateSaveMatrix);
      RotateSrcPlane(mRotateAxis, mRotateAngle);
    }

    /// <summary>
    /// Adds one fraction of the angle and redraws the preview; the step counter is checked by the
    /// caller.
    /// </summary>
    private void Tick87()
    {
      try
      {
        double step = mRotateAngle / mRotateCntStep;
        mRotateStep++;
        RotateSrcPlane(mRotateAxis, step);
        // show running objects
        Place_RunningObjects();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// call in autoplace timer every x msec to show moving running objects
    /// Because the C# Windows Forms application is mostly message driven, the Tick event will be raised only if your application's message pump is running 
    /// (for example, if the application is calling Application.Run) and is not busy executing another piece of code. 
    /// If your application is busy executing another piece of code, 
    /// the Tick event will not be raised until the message pump can run again (for example, from within the other code, 
    /// or after the other code finished executing).
    /// The Tick event is raised even if the value of the Interval property is set to zero. 
    /// Other Windows messages may process before Tick event is raised.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void timerRotate_Tick(object sender, EventArgs e)
    {
      try
      {
        // The boxes and running objects are cleared before each redraw so the preview never shows
        // several rotation stages at once.
        mMdiParent.view.ClearBoxes();
        mMdiParent.view.ClearRunningObjs();
        Tick87();
        mMdiParent.view.RefreshBoxes();

        // Stop comes before OnSendRotateTimerStop so no further tick runs on the rebuilt final
        // matrix.
        if (mRotateStep >= mRotateCntStep)
        {
          mRotateTimer.Stop();
          mRotateStep = 0;
          OnSendRotateTimerStop();
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    public VecXYZ newPlaceRefPoint 
    {
      set
      {
        mPlaceRefPoint = value;
      }

      // Returns a copy so callers cannot move the stored reference point; null while step 4 is not
      // done.
      get
      {
        if (mPlaceRefPoint != null)
          return new VecXYZ(mPlaceRefPoint);
        else 
          return null;
      }
    }
    public VecXYZ newPlacePoint 
    {
      set
      {
        mPlacePoint = value; //save new value
      }

      get
      {
        //get new absolute point
        if (mPlacePoint != null)
          return new VecXYZ(mPlacePoint);
        else
          return null;
      }
    }
    /// <summary>
    /// call before Show, if you want to place all selectet objekts in relative distance og keypoint
    /// </summary>
    public VecXYZ HandlePoint
    {
      set
      {
        mHandlePoint = value;
      }

      get
      {
        return mHandlePoint;
      }
    }
    /// <summary>
    /// return local distance XYZ from refPlanePoints
    /// </summary>
    /// <returns></returns>
    public VecXYZ placingDistanceLocal
    {
      get
      {
        try
        {
          // World offset from the reference point, brought into target-plane axes; both points
          // must be set or the error path returns a zero vector.
          VecXYZ distanceGiven = mPlacePoint - mPlaceRefPoint;
          return mMatTargetPlaneInv.MultNormalNotNormalize(distanceGiven);
        }
        catch (Exception ex)
        {
          Globals.AddError(ex);
          return new VecXYZ();
        }
      }
    }
    /// <summary>
    /// count x selected objects into last group
    /// these cpunt applies for autoplace an XYZ place
    /// </summary>
    public int cntCopys 
    {
      set
      {
        // Values below 1 are raised to 1, so at least one copy is always placed.
        mCntCopys = value;
        if (mCntCopys < 1)
          mCntCopys = 1;
      }
      get
      {
        return mCntCopys;
      }
    }

    /// <summary>
    /// step 8
    /// places the running objects in distances to current "place point" showing in XYZ coordinates
    /// </summary>
    /// <param name="localDistanceToRefPoint"></param>
    public void Place_RunningsToShowTargetDistanceXYZ(VecXYZ localDistanceToRefPoint)
    {
      try
      {
        if (localDistanceToRefPoint != null)
        {
          // A given local offset is turned back into world space and replaces the place point;
          // null keeps the point from the mouse.
          mPlacePoint = mPlaceRefPoint + mMatTargetPlane.MultNormalNotNormalize(localDistanceToRefPoint);
        }

        VecXYZ localDistance = mMatTargetPlaneInv.MultNormalNotNormalize(mPlacePoint - mPlaceRefPoint);
        VecXYZ distanceStart = new VecXYZ(mPlaceRefPoint);
        VecXYZ distanceEnd;

        // Draws the offset as a chain of three arrows along the target X, Y and Z axes, each
        // starting where the previous ends; parts under 0.0001 get no arrow.
        distanceEnd = distanceStart + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(localDistance.X, 0, 0));//endpoint new distance vector
        if (Math.Abs(localDistance.X) > 0.0001)
          AddRunningArrowObj(distanceStart, distanceEnd, Color.Blue);

        distanceStart = new VecXYZ(distanceEnd);//startpoint new distance vector x,y
        distanceEnd = distanceStart + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, localDistance.Y, 0));//endpoint new distance vector
        if (Math.Abs(localDistance.Y) > 0.0001)
          AddRunningArrowObj(distanceStart, distanceEnd, Color.Green);

        distanceStart = new VecXYZ(distanceEnd);//startpoint new distance vector x,y
        distanceEnd = distanceStart + mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 0, localDistance.Z));//endpoint new distance vector
        if (Math.Abs(localDistance.Z) > 0.0001)
          AddRunningArrowObj(distanceStart, distanceEnd, Color.Red);
      }
      finally
      {
        // Runs in finally so the preview objects are redrawn even when drawing the arrows throws.
        Place_RunningObjects();
      }
    }

    /// <summary>
    /// calc the translation in relative manner
    /// converting into locals and multip with the target
    /// </summary>
    protected Matrix43 relativTranslation
    {
      get
      {
        //start point as local of current plane
        Matrix43 mInvSrcPlane = Matrix43.Invert(mMatSrcPlane);//matrix source invertieren

        // Handle point in source-plane local coordinates; subtracting it below makes the handle
        // the origin of the moved objects.
        VecXYZ startPoint = mInvSrcPlane.MultPoint(mHandlePoint);

        //convert selected object to ortho
        Matrix43 relativTranslation = mInvSrcPlane * Matrix43.Translation(-startPoint.X, -startPoint.Y, -startPoint.Z);

        //define translation relative to target plane
        Matrix43 targetPlaneTranslation = Matrix43.Clone(mMatTargetPlaneInv);//src tree matrix inv

        VecXYZ targetTranslation;
        // Without a graphics context, as in scripted runs, the depth correction below is skipped.
        if (mChildView != null && mChildView.graphics2D != null) //Problem: if script to test wihout GraphicsContext, WinForm simulation
        {
          Matrix43 viewMatrix = mChildView.GetVisualAngles().GetViewMatrix();
          // In view space the place point takes the handle's depth so that dragging does not move
          // objects toward or away from the viewer; note this getter writes mPlacePoint.
          mPlacePoint = viewMatrix.MultPoint(mPlacePoint);
          startPoint = viewMatrix.MultPoint(startPoint);
          mPlacePoint.Z = startPoint.Z;
          mPlacePoint = viewMatrix.Invert().MultPoint(mPlacePoint);
          // Only the first near-zero coordinate is snapped, because of the else chain.
          if (Math.Abs(mPlacePoint.X) < 0.00001d)
            mPlacePoint.X = 0.0d;
          else if (Math.Abs(mPlacePoint.Y) < 0.00001d)
            mPlacePoint.Y = 0.0d;
          else if (Math.Abs(mPlacePoint.Z) < 0.00001d)
            mPlacePoint.Z = 0.0d;
        }
        targetTranslation = targetPlaneTranslation.MultPoint(mPlacePoint);

        targetPlaneTranslation = Matrix43.Translation(targetTranslation.X, targetTranslation.Y, targetTranslation.Z);
        // Full transform: into source local space, shift handle to origin, then move to the place
        // point on the target plane.
        targetPlaneTranslation = targetPlaneTranslation * mMatTargetPlane;

        //return nice result
        return relativTranslation * targetPlaneTranslation;
      }
    }

    /// <summary>
    /// make point of running objs relative to current action
    /// </summary>
    protected void Place_RunningObjects()
    {
      try
      {
        // Read once, because each read of the getter changes mPlacePoint.
        Matrix43 relativTranslationKopy = relativTranslation;
        Matrix43 resultingTransform = Matrix43.Init();

        for (Int64 i = 0; i < mCntCopys; i++)
        {
          // Copy i gets the relative transform applied i times, so copies repeat at an equal
          // spacing; for 3 copies: T, T*T, T*T*T.
          resultingTransform = resultingTransform * relativTranslationKopy;
          if (mParentCmd is CmdCopyComponents)
            ((CmdCopyComponents)mParentCmd).Place_SelectedComponentsIntoTheBoxcollection(resultingTransform);
          else if (mParentCmd is CmdInsertGroup)
            ((CmdInsertGroup)mParentCmd).Place_GroupComponentsIntoTheBoxcollection(resultingTransform);
          else if (mParentCmd is CmdInsertRoof)
            ((CmdInsertRoof)mParentCmd).Place_GroupComponentsIntoTheBoxcollection(resultingTransform);
        }
        
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// before doing actual place opperation, adgust the z value of the targetPane with the handle point
    /// uses method with same name and essential other changes in target plane
    /// </summary>
    /// <param name="turnPlane"></param>
    protected void Place_RunningObjects(bool turnPlane)
    {
      try
      {
        // For roof style the target becomes a pure translation at the place point, at the handle's
        // height, so plane rotation is dropped; the argument is not used.
        mPlacePoint.Z = mHandlePoint.Z; //make running objects on z level of handlepoint

        mMatTargetPlane = Matrix43.Translation(mPlacePoint.X, mPlacePoint.Y, mPlacePoint.Z);
        mMatTargetPlaneInv = Matrix43.Invert(mMatTargetPlane);

        Place_RunningObjects();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    protected virtual Matrix43 GetPlaneMatrix(int treeID, EqPlane InterPlane)
    {
      try
      {
        // Returns null on failure; callers invert the result without checking for that.
        return Common.TreeCNC.GetPlaneMatrix(mMdiParent.NcTree, treeID, InterPlane);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return null;
      }
    }

    /// <summary>
    /// retuns the (relative to origin) cutting point at the scanning of the current view ray with x,y or z axis of origin
    /// </summary>
    /// <param name="origin"></param>
    /// <returns></returns>
    protected VecXYZ Get_RunningCursorPointInKoorsys(VecXYZ origin)
    {
      try
      {
        EqRay viewRay = mChildView.viewRay;

        EqRay[] axesRays = new EqRay[3];
        // The three target-plane axes through origin; the cursor snaps to whichever one the view
        // ray passes nearest.
        axesRays[0] = new EqRay(false, origin, mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(1, 0, 0)));
        axesRays[1] = new EqRay(false, origin, mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 1, 0)));
        axesRays[2] = new EqRay(false, origin, mMatTargetPlane.MultNormalNotNormalize(new VecXYZ(0, 0, 1)));

        double minDistance = 1e16;
        int minAxesRay = -1;
        VecXYZ p = null;
        VecXYZ p1 = null;
        for (int i = 0; i < 3; i++)
        {
          if (EqRay.GetPlumbLine(viewRay, axesRays[i], ref p, ref p1))
          {
            double dis = p.GetDistanceTo(p1);
            if (dis < minDistance)
            {
              minAxesRay = i;
              minDistance = dis;
            }
          }
        }
        if (minAxesRay < 0)
          return null;

        // Repeated for the chosen axis because p and p1 hold the result of the last axis tried; p1
        // is the point on the axis.
        if (EqRay.GetPlumbLine(viewRay, axesRays[minAxesRay], ref p, ref p1))
        {
          return p1;
        }
        return null;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return null;
      }
    }

    /// <summary>
    /// make a rotation in step 8 / 9
    /// the current matrix will be copied to the calceded matrix before calling this
    /// at mouse up is this function to call with a axis to do a final rotation
    /// </summary>
    /// <param name="dAngle">rotateangle in degree</param>
    public void RotateSrcPlaneZ(double dAngle)
    {
      try
      {
        double winkel = dAngle * Math.PI / 180.0; //convert to radian

        // Sets an absolute Z rotation and discards the translation and any earlier rotation.
        mMatSrcPlane = Matrix43.RotationZ(Math.Cos(winkel), Math.Sin(winkel));

        Place_RunningObjects();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// calc current Rotationangle in Z-Axis
    /// after first calc user can update XYZ-Dialog with changed rotationangle, from manuell rotation
    /// </summary>
    /// <returns></returns>
    public double RotationZAngle()
    {
      // Reads the angle from the images of the unit axes, so translation does not affect it.
      VecXYZ startPoint = mMatSrcPlane.MultPoint(new VecXYZ());
      VecXYZ Pt1 = mMatSrcPlane.MultPoint(new VecXYZ(1, 0, 0));
      VecXYZ Pt2 = mMatSrcPlane.MultPoint(new VecXYZ(0, 1, 0));

      VecXYZ angles = VecXYZ.CalcRotations(startPoint, Pt1, Pt2, true);
      return angles.Z;
    }
  }
}

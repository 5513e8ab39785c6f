/*
 * Base for the free-pick boring commands that preview a guide line, or an offset from an edge, on
 * a picked reference plane. The constructors seed mLineDir from mDirection. SetLineDir re-aims it
 * from mRefPlane and the current tree node. The mouse-move previews read mLineDir, mRefPlane and
 * mRefEdge and add red or blue objects to the running collection.
 */
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using Beaver.Commands.Auxiliary;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common;

namespace Beaver.Commands.Borings
{
  public delegate void IsReadyToRefreshBorings(List<List<VecXYZ>> list);

  public class CmdHowFreeBoringsParaBase : CmdHowAuxLineBase
  {

    public event IsReadyToRefreshBorings IsReadyToRefresh;

    protected VecXYZ mLineDir;
    /// <summary>
    /// Vertical by default, so a new command starts with mLineDir = (0,0,1).
    /// </summary>
    protected eAuxLineDir mDirection = eAuxLineDir.vertical;

    /// <summary>
    /// Tree that SetLineDir uses when there is no MDI window; otherwise it uses the project's NC
    /// tree.
    /// </summary>
    protected NCTreeStructW mSelTree;

    public CmdHowFreeBoringsParaBase(MDIParent parent)
        : base(new CmdMdiBase(parent), eAuxLineTypes.LineTwoPoints)
    {
      InitLineDir();
    }

    public CmdHowFreeBoringsParaBase()
        : base(eAuxLineTypes.LineTwoPoints)
    {
      InitLineDir();
    }

    /// <summary>
    /// Without mMdiParent the method returns at once; otherwise the pick type and the unpick filter
    /// are set before the boxes are cleared.
    /// </summary>
    protected override void SetStepOne()
    {
      if (mMdiParent == null)
        return;
      mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PT_FREE;
      mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 600, 41000, 41010 });
      mMdiParent.view.ClearBoxes();
      mMdiParent.view.RefreshBoxes();
      mStep = 1;
      ShowCurrendStatus();
    }

    public void RefreshBoringsNEM(List<List<VecXYZ>> list)
    {
      // Raises IsReadyToRefresh directly with the caller's list.
      IsReadyToRefresh(list);
    }

    /// <summary>
    /// Sets the starting direction before any plane is picked: the Z axis for vertical, the X axis
    /// for any other value.
    /// </summary>
    protected virtual void InitLineDir()
    {
      try
      {
        if (mDirection == eAuxLineDir.vertical)
        {
          mLineDir = new VecXYZ(0, 0, 1);
        }
        else
        {
          mLineDir = new VecXYZ(1, 0, 0);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Does nothing until a plane has been picked. Both branches fall back to the node matrix of
    /// mCurrentTreeID when the plane normal has no XY part.
    /// </summary>
    protected virtual void SetLineDir()
    {
      try
      {
        if (mRefPlane == null)
          return;
        NCTreeStructW selTree;
        if (Mdi == null)
        {
          selTree = mSelTree;
        }
        else
        {
          selTree = Mdi.project.NcTree;
        }

        if (selTree.NODE_SetAsCurrent(mCurrentTreeID))
        {
          Matrix43 compoMatrix = new Matrix43(selTree.NODE_GetCurrentMatrix());
        }


        if (mDirection == eAuxLineDir.horizontal)
        {
          // (-Ny, Nx, 0) is perpendicular to the normal and lies in XY, so a normal of (1,0,0)
          // gives (0,1,0). Its length is near zero only for a normal parallel to Z.
          VecXYZ dx = new VecXYZ(-mRefPlane.N.Y, mRefPlane.N.X, 0);
          if (dx.Length() > 0.000001)
          {
            mLineDir = VecXYZ.Normalize(dx);
          }
          else
          {
            Matrix43 matrix = TreeCNC.GetNodeMatrix(selTree, mCurrentTreeID);
            if (matrix != null)
            {
              mLineDir = matrix.MultNormal(new VecXYZ(1, 0, 0));
            }
          }
        }
        else
        {
          VecXYZ dy = new VecXYZ(-mRefPlane.N.Y, mRefPlane.N.X, 0);
          if (dy.Length() > 0.000001)
          {
            Matrix43 md = EqPlane.GetMatrixInvers(mRefPlane);
            // Inverting the plane's inverse matrix maps local Y onto the plane, which gives an
            // in-plane direction.
            mLineDir = Matrix43.Invert(md).MultNormal(new VecXYZ(0, 1, 0));
          }
          else
          {
            Matrix43 matrix = TreeCNC.GetNodeMatrix(selTree, mCurrentTreeID);
            if (matrix != null)
            {
              mLineDir = matrix.MultNormal(new VecXYZ(0, 1, 0));
            }
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    protected virtual void Place_RunningLine()
    {
      try
      {
        MDIParent mdi = this.Mdi;
        if (mRefPlane == null)
          return;
        VecXYZ sp = null;
        VecXYZ rp = null;
        if (!Get_RunningCursorPointsOnPlane(ref rp, ref sp))
          return;

        if (rp != null)
        {
          AddRuningCursorObj(rp, Color.Red);
        }

        // The line reaches one mLineDir to each side of sp, so its length is twice the length of
        // mLineDir.
        VecXYZ al = (mLineDir) * 1;
        mStartPoint = sp - al;
        mEndPoint = sp + al;
        Line3DObj rl = new Line3DObj(mStartPoint, mEndPoint, Color.Red);
        if (rl != null)
        {
          Mdi.project.D3DModelCache.runningCollection.Add(rl);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    protected virtual void Place_RunningParaEdge(bool middle)
    {
      try
      {
        MDIParent mdi = this.Mdi;
        if (mRefPlane == null || mRefEdge == null)
          return;

        Line3DObj edge = new Line3DObj(mRefEdge, Color.Blue);
        mdi.project.D3DModelCache.runningCollection.Add(edge);

        VecXYZ rp = null;
        VecXYZ sp = null;
        if (!Get_RunningCursorPointsOnPlane(ref sp, ref rp))
          return;


        if (rp != null)
        {
          VecXYZ foot = EqRay.SounderPoint(mRefEdge, rp);

          VecXYZ vdr = rp - foot;

          // Normalizes the shared plane normal in place. plane2 contains both the edge and the
          // plane normal, so the distance from rp to plane2 is the distance to the edge measured
          // within the reference plane.
          mRefPlane.N.Normalize();
          VecXYZ dir2 = new VecXYZ(mRefEdge.Dir);
          dir2.Normalize();
          EqPlane plane2 = new EqPlane(foot, VecXYZ.Cross(mRefPlane.N, dir2));
          mDistanceToEdge = Math.Abs(plane2.DistanceToPoint(rp));

          // mRefDir is replaced only for a non-negligible offset, so a cursor on the edge keeps
          // the previous side.
          if (vdr.Length() > 0.0001)
          {
            mRefDir = new VecXYZ(vdr);
          }
          if (foot.GetDistanceTo(rp) > 0.02)
          {
            AddRunningArrowObj(mSounderOnEdge, mSounderOnEdge + vdr);
          }
        }
        if (sp != null)
        {
          AddRuningCursorObj(sp, Color.Red);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }
  }
}

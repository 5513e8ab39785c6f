/*
 * Places a rectangular grid of borings on one face of a component. BoringTemplateParam holds the
 * grid and turns it into preview lines or bore axes. CmdHowFreeBoringTemplate drives it: step 1
 * picks a face and reads its reference page, step 2 previews the grid at the cursor and stores the
 * clicked point, and step 3 runs the dialog and restarts. The NEM methods do the same lookup
 * without the MDI window. Tree data is at 100 times view scale, so points are scaled by 100 going
 * in and 0.01 coming out.
 */
using Beaver.Forms.Borings;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Beaver.Commands;
using Beaver.Commands.Auxiliary;
using Beaver.Common;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Borings
{
  /// <summary>
  /// Grid in page-local coordinates: mNx columns spaced mEx, the first one mEx1 from the place
  /// point, and mNy rows spaced mEy starting at mEyB. mDirPositiv mirrors X, and mRefMatrix maps
  /// page-local coordinates to global ones.
  /// </summary>
  public class BoringTemplateParam
  {
    public VecXYZ mPlacePoint;
    public eBoringTemplates mTyp = eBoringTemplates.displace_inline;
    public double mDs = 1.2;
    public double mTz = 4;
    public int mNx = 4;
    public double mEx = 6;
    public double mEx1 = 6;
    public int mNy = 3;
    public double mEy = 3;
    public double mEyT = 3;
    public double mEyB = 3;
    public Matrix43 mRefMatrix;
    public double mAlpha = 90;
    public bool mDirPositiv = true;

    public int mCompoID = -1;
    public double mPageWidth;

    public BoringTemplateParam()
    {
    }

    /// <summary>
    /// Copies every field; the place point and the matrix are built as new objects from the
    /// source's.
    /// </summary>
    public BoringTemplateParam(BoringTemplateParam t)
    {
      this.mTyp = t.mTyp;
      this.mTz = t.mTz;
      this.mDs = t.mDs;
      this.mNx = t.mNx;
      this.mEx = t.mEx;
      this.mEx1 = t.mEx1;
      this.mNy = t.mNy;
      this.mEy = t.mEy;
      this.mEyT = t.mEyT;
      this.mEyB = t.mEyB;
      this.mAlpha = t.mAlpha;
      this.mDirPositiv = t.mDirPositiv;
      this.mCompoID = t.mCompoID;
      this.mPageWidth = t.mPageWidth;

      if (t.mPlacePoint != null)
      {
        this.mPlacePoint = new VecXYZ(t.mPlacePoint);
      }

      if (t.mRefMatrix != null)
      {
        this.mRefMatrix = Matrix43.Clone(t.mRefMatrix);
      }
    }

    public BoringTemplateParam Clone()
    {
      BoringTemplateParam t1 = new BoringTemplateParam(this);
      return t1;
    }

    /// <summary>
    /// Only X is shifted by refPointLocal. Example: mEx1 6, mEx 6 and mNx 4 give x from 6 to 24.
    /// With mDirPositiv this becomes -6 to -24, and for a reference X of 100 the columns fall at
    /// 94, 88, 82 and 76, because bg = -1 steps backward. mEyB 3, mEy 3 and mNy 3 give rows at y 3,
    /// 6 and 9.
    /// </summary>
    public List<LineXYZ> GetLines(VecXYZ refPointLocal)
    {

      double bg = 1;
      double dx0 = mEx1;
      double dx1 = dx0 + mEx * (mNx - 1);

      double dy0 = mEyB;
      double dy1 = dy0 + mEy * (mNy - 1);

      if (mDirPositiv)
      {
        bg = -1;
        dx0 *= -1;
        dx1 *= -1;
      }


      dx0 += refPointLocal.X;
      dx1 += refPointLocal.X;

      List<LineXYZ> ll = new List<LineXYZ>();
      for (int iy = 0; iy < mNy; iy++)
      {
        double y = dy0 + iy * mEy;
        ll.Add(new LineXYZ(new VecXYZ(dx0, y, 0), new VecXYZ(dx1, y, 0)));
      }

      for (int ix = 0; ix < mNx; ix++)
      {
        double x = dx0 + ix * mEx * bg;
        ll.Add(new LineXYZ(new VecXYZ(x, dy0, 0), new VecXYZ(x, dy1, 0)));
      }

      return ll;
    }

    /// <summary>
    /// Same grid as GetLines, but anchored at mPlacePoint.X and mapped through mRefMatrix, so both
    /// must be set first.
    /// </summary>
    public List<LineXYZ> GetLinesGlobal()
    {

      double bg = 1;
      double dx0 = mEx1;
      double dx1 = dx0 + mEx * (mNx - 1);

      double dy0 = mEyB;
      double dy1 = dy0 + mEy * (mNy - 1);

      if (mDirPositiv)
      {
        bg = -1;
        dx0 *= -1;
        dx1 *= -1;
      }


      dx0 += mPlacePoint.X;
      dx1 += mPlacePoint.X;

      List<LineXYZ> ll = new List<LineXYZ>();
      for (int iy = 0; iy < mNy; iy++)
      {
        double y = dy0 + iy * mEy;

        VecXYZ p1 = mRefMatrix.MultPoint(new VecXYZ(dx0, y, 0));
        VecXYZ p2 = mRefMatrix.MultPoint(new VecXYZ(dx1, y, 0));
        ll.Add(new LineXYZ(p1, p2));
      }

      for (int ix = 0; ix < mNx; ix++)
      {
        var x = dx0 + ix * mEx * bg;

        VecXYZ p1 = mRefMatrix.MultPoint(new VecXYZ(x, dy0, 0));
        VecXYZ p2 = mRefMatrix.MultPoint(new VecXYZ(x, dy1, 0));
        ll.Add(new LineXYZ(p1, p2));
      }

      return ll;
    }

    /// <summary>
    /// Returns one bore axis per grid node, starting on the face and pointing along page Z by the
    /// depth. A dTz of 0 means mTz is used.
    /// </summary>
    public EqRayCollection GetBoreAxisGlobal(double dTz)
    {
      if (dTz == 0)
        dTz = mTz;

      double bg = 1;
      double dx0 = mEx1;
      double dx1 = dx0 + mEx * (mNx - 1);

      double dy0 = mEyB;
      double dy1 = dy0 + mEy * (mNy - 1);

      if (mDirPositiv)
      {
        bg = -1;
        dx0 *= -1;
        dx1 *= -1;
      }


      dx0 += mPlacePoint.X;
      dx1 += mPlacePoint.X;

      EqRayCollection el = new EqRayCollection();

      // Transformed without normalizing, so the length stays dTz scaled by the matrix.
      VecXYZ dd = mRefMatrix.MultNormalNotNormalize(new VecXYZ(0, 0, dTz));

      switch (mTyp)
      {
        case eBoringTemplates.inline:
        // Any type other than displace_inline gets the plain grid: mNx times mNy axes at the row
        // and column crossings.
        default:
          {
            for (int iy = 0; iy < mNy; iy++)
            {
              double y = dy0 + iy * mEy;

              for (int ix = 0; ix < mNx; ix++)
              {
                double x = dx0 + ix * mEx * bg;
                VecXYZ p = mRefMatrix.MultPoint(new VecXYZ(x, y, 0));
                el.Add(new EqRay(false, p, dd));
              }
            }
            break;
          }
        // Staggered pattern: each hole moves half of mDs in X and in Y. The X offset flips per
        // row; the Y offset restarts positive on each row and flips per hole. With mDs 1.2, row 0
        // gets x -0.6 and y +0.6, -0.6, +0.6, and so on; row 1 gets x +0.6 with y restarting at
        // +0.6.
        case eBoringTemplates.displace_inline:
          {
            double delx = -0.5 * mDs;
            for (int iy = 0; iy < mNy; iy++)
            {
              double dely = 0.5 * mDs;
              double y = dy0 + iy * mEy;
              for (int ix = 0; ix < mNx; ix++)
              {
                // The X offset passes through bg as well, so it mirrors along with the columns.
                double x = dx0 + (ix * mEx + delx) * bg;
                VecXYZ p = mRefMatrix.MultPoint(new VecXYZ(x, y + dely, 0));
                el.Add(new EqRay(false, p, dd));
                dely *= -1;
              }
              delx *= -1;
            }
            break;
          }
      }

      return el;
    }

  }

  public class CmdHowFreeBoringTemplate : CmdMdiBase
  {
    /// <summary>
    /// Reference page found in step 1; the preview, SetRefPoint and the NEM methods read its
    /// matrices and sizes.
    /// </summary>
    private FormularCut mFPage;
    /// <summary>
    /// Tree used by SetTemplateParameter87 when there is no MDI parent; it is set by the NEM
    /// methods.
    /// </summary>
    NCTreeStructW mSelTreeNEM;
    /// <summary>
    /// Face plane at view scale, filled by the step-1 plane preview and by SetTemplateParameter87.
    /// </summary>
    EqPlane mRefPlane = new EqPlane();
    private BoringTemplateParam mParam = new BoringTemplateParam();

    internal CmdHowFreeBoringTemplate(MDIParent parent)
        : base(parent)
    {
      mTextFunction = mMdiParent.StrMan.FindStringByKey("Bohrbild");
      mTextStep1 = mMdiParent.StrMan.FindStringByKey("Bautl-u-Seite-Sel");
      mTextStep2 = mMdiParent.StrMan.FindStringByKey("RefPt-Set");
      mTextStep3 = mMdiParent.StrMan.FindStringByKey("Dlg-Bohrbild");
      SetStep1();
    }

    public CmdHowFreeBoringTemplate()
    {
    }

    /// <summary>
    /// Returns to face picking: panels become pickable, boxes are cleared and the page is
    /// forgotten.
    /// </summary>
    private void SetStep1()
    {
      Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PT_PANEL;
      Mdi.view.ClearBoxes();
      Mdi.view.RefreshBoxes();
      if (mMdiParent == null)
        return;
      mStep = 1;
      mFPage = null;
      ShowCurrendStatus();
    }

    private void SetStep2()
    {
      if (mMdiParent == null)
        return;
      mStep = 2;
      mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PT_PLANE;
      ShowCurrendStatus();
    }

    /// <summary>
    /// Highlights the component and runs the template dialog modally on mParam. Unless the dialog
    /// is canceled, it refreshes the solid model. In both cases it restarts at step 1.
    /// </summary>
    private void SetStep3()
    {
      if (mMdiParent == null)
        return;
      mStep = 3;
      ShowCurrendStatus();

      mMdiParent.view.ClearBoxes();
      mMdiParent.view.ClearRunningObjs();
      mMdiParent.view.SetBoxElement(eBoxTypes.BOX_COMPONENT, mCurrentInterPoint.P, mParam.mCompoID);
      mMdiParent.view.RefreshBoxes();
      using (FreeBoringTemplateDlg ld = new FreeBoringTemplateDlg(mMdiParent, mChildView, mParam))
      {
        ld.ShowDialog();
        if (!ld.canceled)
        {
          mMdiParent.view.RefreshSolidModel(false);
        }
      }
      SetStep1();
    }
    /// <summary>
    /// Finds the reference page nearest the click point on mCurrentTreeID and derives the defaults
    /// from it. Returns false when no page is found or when an error is logged.
    /// </summary>
    private bool SetTemplateParameter87()
    {
      try
      {
        EqPlane pln = new EqPlane();
        NCTreeStructW NcTree0 = null;
        if (mMdiParent == null)
          NcTree0 = mSelTreeNEM;
        else
          NcTree0 = mMdiParent.NcTree;

        // The click point is scaled to tree units. A page index below 1 means no page was found.
        int iPage = TreeCNC.GetNearestRefPage(NcTree0, mCurrentTreeID, mCurrentInterPoint.P * 100, 0.1, ref pln);
        if (iPage < 1)
        {
          return false;
        }
        // The page plane comes back in tree units and is scaled down to view scale.
        mRefPlane = pln * 0.01;
        mFPage = new FormularCut(NcTree0, mCurrentTreeID, FormularCut.Page(iPage));
        // Spreads the rows evenly over the page width with equal margins: a sizeY of 40 and mNy of
        // 3 give an mEy of 10, with rows at 10, 20 and 30 and 10 left above the last row.
        mParam.mEy = mFPage.sizeY / (mParam.mNy + 1);
        mParam.mEyB = mParam.mEy;
        mParam.mEyT = mParam.mEy;

        mParam.mCompoID = mCurrentTreeID;
        mParam.mRefMatrix = Matrix43.Clone(mFPage.matrix);
        // The bore depth defaults to the page's Z size.
        mParam.mTz = mFPage.sizeZ;

        mParam.mPageWidth = mFPage.sizeY;
        double dm = 100;
        EqPlane rpln = mCurrentInterPoint;
        // Ray from the click point, in tree units, along the picked normal. A non-zero result from
        // NODE_ComponentIsPointOnBegin sets mDirPositiv, which mirrors the grid's X direction.
        EqRayW r = new EqRayW(rpln.P.X * dm, rpln.P.Y * dm, rpln.P.Z * dm, rpln.N.X, rpln.N.Y, rpln.N.Z);
        mParam.mDirPositiv = (NcTree0.NODE_ComponentIsPointOnBegin(mFPage.id, r) != 0);
        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }
    /// <summary>
    /// Stores the cursor's point on mRefPlane in page-local tree units as mParam.mPlacePoint;
    /// mFPage must already be set by step 1.
    /// </summary>
    private bool SetRefPoint()
    {
      try
      {
        VecXYZ sp = null;
        VecXYZ rp = null;
        if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref rp, ref sp))
          return false;

        if (sp != null)
        {
          mParam.mPlacePoint = mFPage.matrixInvers.MultPoint(sp * 100);
          return true;
        }
        return false;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }

    /// <summary>
    /// Step-2 preview: takes the cursor point into page-local tree units and builds the grid there.
    /// Each line is then mapped back through the page matrix and scaled by 0.01 for the view.
    /// </summary>
    private void Place_RunningTemplate87()
    {
      try
      {
        VecXYZ sp = null;
        VecXYZ rp = null;
        if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref rp, ref sp))
          return;

        if (rp == null)
          return;

        VecXYZ spl = mFPage.matrixInvers.MultPoint(rp * 100);
        List<LineXYZ> ll = mParam.GetLines(spl);
        if (ll == null)
          return;
        foreach (LineXYZ l in ll)
        {
          VecXYZ p1 = mFPage.matrix.MultPoint(l.mP1) * 0.01;
          VecXYZ p2 = mFPage.matrix.MultPoint(l.mP2) * 0.01;
          AddRunningLine(mMdiParent, p1, p2, Color.Red);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Preview without the MDI window. It uses the first child of selTree's root as the component,
    /// runs the step-1 page lookup, and returns the lines in global tree units. Returns null on any
    /// failure.
    /// </summary>
    public List<LineXYZ> ShowBoringLinesNEM(VecXYZ point, VecXYZ planeClickPoint,  EqPlane plane, NCTreeStructW selTree)
    {
      try
      {
        selTree.NODE_SetAsCurrent(0);
        int ID = selTree.NODE_ClientGetID(0);
        mCurrentTreeID = ID;
        mSelTreeNEM = selTree;
        if (mCurrentInterPoint == null)
          mCurrentInterPoint = new EqPlane();

        mCurrentInterPoint.P = planeClickPoint;

        if (!SetTemplateParameter87())
        {
          return null;
        }
        mRefPlane = plane;
        VecXYZ sp = mFPage.matrixInvers.MultPoint(point * 100);

        mParam.mPlacePoint = sp;
        // An mEx1 of 0 puts the first column exactly at the given point.
        mParam.mEx1 = 0;
        return mParam.GetLinesGlobal();
      }
      catch(Exception ex)
      {
        return null;
      }
    }

    /// <summary>
    /// Finds the node in tree that matches the selection, runs the page lookup, builds a solid
    /// preview and shows the dialog. Returns the dialog's component IDs, or null when the dialog is
    /// canceled, no page is found, or an exception occurs.
    /// </summary>
    public List<int> ShowBoringDlgNEM(VecXYZ point, VecXYZ planeClickPoint, EqPlane plane, int parSelId, int selIdx, NCTreeStructW tree,  NCTreeStructW selTree, NCTreeStructW secSelTree)
    {
      try
      {

        // Moves tree to the start node given by parSelId and selIdx; when selIdx is -1, the first
        // child is used.
        tree.NODE_SetAsCurrent(2);

        tree.NODE_SetAsCurrent(tree.NODE_ClientGetID(parSelId));
        if (selIdx != -1)
        {
          tree.NODE_SetAsCurrent(tree.NODE_ClientGetID(selIdx));
        }
        else
        {
          tree.NODE_SetAsCurrent(tree.NODE_ClientGetID(0));
        }

        selTree.NODE_SetAsCurrent(0);
        int ID = selTree.NODE_ClientGetID(0);

        var IDList = new List<int>();
        // Walks secSelTree upward from the selected node. At each level it records the node's
        // index among its parent's children, until the ID is 0 or -1. The list therefore runs from
        // the deepest level up.
        while (ID != 0 && ID != -1)
        {
          if (!secSelTree.NODE_SetAsCurrent(ID))
          {
            return null;
          }
          var parID = secSelTree.NODE_GetParentID();
          secSelTree.NODE_SetAsCurrent(parID);
          for (var i = 0; i < secSelTree.NODE_ClientGetCnt(); i++)
          {
            if (secSelTree.NODE_ClientGetID(i) == ID)
            {
              IDList.Add(i);
              break;
            }
          }
          ID = parID;
        }

        // Drops the top-most index and replays the rest from the top down in tree to reach the
        // matching node. An empty path makes RemoveAt throw, which leads to the catch and a null
        // result.
        IDList.RemoveAt(IDList.Count - 1);


        for (int i = 0; i < IDList.Count; i++)
        {
          var id = IDList[IDList.Count - (i + 1)];
          tree.NODE_SetAsCurrent(tree.NODE_ClientGetID(id));
        }
        var IDsingle = tree.NODE_GetCurrentID();

        if (mCurrentInterPoint == null)
          mCurrentInterPoint = new EqPlane();

        mCurrentTreeID = IDsingle;
        mCurrentInterPoint.P = planeClickPoint;
        mSelTreeNEM = tree;


        // If no face is found, null is returned.
        if (!SetTemplateParameter87())
        {
          return null;
        }
        mRefPlane = plane;
        VecXYZ sp = mFPage.matrixInvers.MultPoint(point * 100);

        mParam.mPlacePoint = sp;

        // The chosen component's solid is wrapped in a model for the dialog preview and tagged
        // with the picked plane.
        var doc = new D3DSolidModel();
        mParam.mCompoID = IDsingle;
        tree.SOLID_Compute(mParam.mCompoID);
        tree.SOLID_CollectionCreate(mParam.mCompoID);
        var root = MBaseObj.CreateFromSolid(tree,0);
        if (root != null)
        {
          root.mIdentPoint = plane;

          doc.boxCollection.Add(root);
        }
        using (FreeBoringTemplateDlg ld = new FreeBoringTemplateDlg(tree, doc, mParam))
        {
          ld.ShowDialog();
          if (!ld.canceled)
          {
            int avar1 = 400;
            int avar2 = 402;
            tree.BOUGH_SetGenLevel(0, 0, avar1, avar2);

            var l = ld.GetComponentsIDs();
            // The last ID is removed only when more than one ID is returned.
            if (l != null && l.Count > 1)
            {
              l.RemoveAt(l.Count - 1);
            }
            return l;
          }
        }
        return null;
      }
      catch(Exception ex)
      {
        return null;
      }
    }

    public override void ShowCurrendStatus()
    {
      // The to-do text is shown only when the current step has one, with mTextStepExt appended.
      mMdiParent.SetStatusBarText_Function(mTextFunction);
      String text = getStepText(mStep);
      if (text.Length > 0)
      {
        mMdiParent.SetStatusBarText_ToDo(text + mTextStepExt);
      }
    }

    public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      base.OnContainerMouseMove(sender, e);
      try
      {
        MDIParent mdi = Mdi;

        mChildView = (ChildViewBase)sender;
        if (mChildView == null)
          return;

        // Previews are skipped while dragging or while the right button is down. Otherwise they
        // are rebuilt on every move, and clearing first keeps old previews from piling up.
        if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
        {
          switch (mStep)
          {
            case 1:
              mdi.view.ClearBoxes();
              mdi.view.ClearRunningObjs();
              // Step 1 tracks the face under the cursor into mRefPlane, which step 2 uses for its
              // point and grid preview.
              Place_RunningPlane(ref mRefPlane);
              mdi.view.RefreshBoxes();
              break;
            case 2:
              mdi.view.ClearBoxes();
              mdi.view.ClearRunningObjs();
              Place_RunningPoint(mRefPlane);
              Place_RunningTemplate87();
              mdi.view.RefreshBoxes();
              break;
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    public override void OnContainerClick(object sender, EventArgs e)
    {
      MDIParent mdi = Mdi;
      mChildView = (ChildViewBase)sender;
      if (mChildView == null)
        return;

      // A right click goes back one step. Reaching 0 leaves the command, and going back from step
      // 3 lands on step 2.
      if (!mChildView.IsBeingDragged && mMouseButtonRigth)
      {
        mStep--;
        switch (mStep)
        {
          case 0:
            mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.PT_FREE;
            mdi.view.ClearBoxes();
            mdi.view.ClearRunningObjs();
            mdi.SetOneCommandBack(mChildView);
            return;
          case 1: SetStep1(); return;
          case 2: SetStep2(); return;
          case 3: SetStep2(); return;
        }
      }

      if (mChildView.IsBeingDragged) return;

      // On failure, step 1 restarts so that another face can be picked.
      if (mStep == 1)
      {
        if (SetTemplateParameter87())
        {
          SetStep2();
        }
        else
        {
          SetStep1();
        }
        return;
      }

      // On success, the place point is stored and SetStep3 opens the dialog.
      if (mStep == 2)
      {
        if (SetRefPoint())
        {
          SetStep3();
        }
        else
        {
          SetStep2();
        }
        return;
      }
    }

    public override void OnContainerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
    }
  }
}

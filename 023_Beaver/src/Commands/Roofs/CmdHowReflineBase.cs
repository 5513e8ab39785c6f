/*
 * Lets the user pick reference-line symbols in the 3D view and rebuild them in the NC tree, either
 * joining two lines at a corner or shifting one line sideways. The base class holds the state
 * shared by both commands: the picked edge, the nearer end, the cursor points and the target tree
 * ID. Mouse-move handlers highlight the hovered line and record its edge, and a click computes
 * mNewRefLine. CreateRefline then builds a replacement symbol into mTBufferRef, and ReplaceRefline
 * swaps it into mtree with undo and re-tessellation. mTreeID and mNewRefLine must be set before
 * CreateRefline, and CreateRefline must run before ReplaceRefline.
 */
namespace Beaver.Commands.Roofs
{
  using Beaver.Buttons;
  using Beaver.Common;
  using Beaver.Commands;
  using Beaver.Common.Roof;
  using Beaver.Undo;
  using BeaverDll;
  using BeaverDll.Common;
  using BeaverDll.View3D.XModel;
  using System;
  using MCppLink;

  public class CmdHowReflineBase : CmdHowBase
  {
    /// <summary>
    /// Tree ID of the refline that CreateRefline, ReplaceRefline and BoxingRefline act on; -1 until
    /// a line is clicked.
    /// </summary>
    public int mTreeID = -1;
    public NCTreeStructW mtree;
    public EqPlane mRefPlane;
    /// <summary>
    /// Edge taken from the first line of the picked symbol by FindStartOrEndPoint; overwritten on
    /// every successful call.
    /// </summary>
    public EqRay mRefEdge;
    public VecXYZ RealPoint;
    public VecXYZ mPoint2;
    public NCTreeStructW mTBufferRef;
    /// <summary>
    /// Geometry of the replacement line, read by CreateRefline; its Org and NewP2 become the
    /// symbol's endpoints.
    /// </summary>
    public EqRay mNewRefLine;
    /// <summary>
    /// True when the cursor point lies closer in XY to mRefEdge.Org than to mRefEdge.NewP2.
    /// </summary>
    public bool mIsStartPoint;
    protected int iNewRefID = -1;

    /// <summary>
    /// Evaluates to 1.0; scales the direction of the marker arrow in Place_Arrow.
    /// </summary>
    private double mdLen = 10000.0 / 10000.0;

    /// <summary>
    /// Reflines are made visible before anything else, so the user can pick them, and the reference
    /// plane is then taken from the cursor.
    /// </summary>
    public CmdHowReflineBase(CmdMdiBase parentCmd) : base(parentCmd)
    {
      ShowReflines(mMdiParent);
      // Calc the plane base on the cursor point
      mRefPlane = GetRefplaneGlobalInMeter87();
    } //CmdHowReflineBase()


    /// <summary>
    /// Makes sure the project filter has entry 1 with 80121 and shows it. Buttons and the solid
    /// model are refreshed only when one of these had to change, so an already visible state costs
    /// no rebuild. Returns at once when the project has no filter.
    /// </summary>
    public static void ShowReflines(MDIParent mdi)
    {
      if (mdi.mProject.mFilter == null)
        return;
      if (mdi.mProject.mFilter != null)
      {
        bool bNeedRefresh = false;
        if (!mdi.mProject.mFilter.Find(1, 80121))
        {
          mdi.mProject.mFilter.AddFilter(1, 80121);
          bNeedRefresh = true;
        }
        if (!mdi.mProject.mFilter.GetShow(1))
        {
          mdi.mProject.mFilter.SetShow(1, true, 80121);
          bNeedRefresh = true;
        }
        if (bNeedRefresh)
        {
          mdi.SetButtons();
          mdi.view.UpdateSolidModel(false);
        }
      }
    }

    /// <summary>
    /// The to-do text is written only when the current step has a non-empty text, with mTextStepExt
    /// appended.
    /// </summary>
    public override void ShowCurrendStatus()
    {
      mMdiParent.SetStatusBarText_Function(mTextFunction);
      string ToDoString = getStepText(mStep);
      if (ToDoString.Length > 0)
        mMdiParent.SetStatusBarText_ToDo(ToDoString + mTextStepExt);
    }

    /// <summary>
    /// Projects the cursor onto mRefPlane to get a base point and a second point. The second point
    /// is snapped via SetSecondPoint onto Ray and kept in mPoint2. Both points and an arrow between
    /// them are then drawn as running objects. RealPoint is cleared before the projection; if the
    /// projection fails, nothing is drawn and mPoint2 keeps its previous value.
    /// </summary>
    protected void Calc_RunningPoint(ref VecXYZ RealPoint, EqRay Ray)
    {
      try
      {
        VecXYZ Point2 = null;
        RealPoint = null;

        // Caculate the point1 and point2 with the refference plane
        if (!Get_RunningCursorPointsOnPlane(mRefPlane, ref RealPoint, ref Point2))
          return;

        #region point 2
        if (Point2 != null)
        {
          mPoint2 = SetSecondPoint(Point2, true, Ray);
          // point 1
          AddRuningCursorObj(RealPoint, System.Drawing.Color.Blue);
          // point 2
          AddRuningCursorObj(mPoint2, System.Drawing.Color.Red);
          // Arrow
          AddRunningArrowObj(RealPoint, mPoint2, System.Drawing.Color.Red);
        }
        #endregion
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }
    /// <summary>
    /// Returns null for a null Point2. When IsParaToEqRay is set and a Ray is given, the point is
    /// mapped through EqRay.SounderPoint; otherwise a new copy of Point2 is returned.
    /// </summary>
    public VecXYZ SetSecondPoint(VecXYZ Point2, bool IsParaToEqRay, EqRay Ray)
    {
      try
      {
        VecXYZ SesPoint = null;
        if (Point2 != null)
        {
          if (IsParaToEqRay && Ray != null)
          {
            SesPoint = EqRay.SounderPoint(Ray, Point2);
          }
          else
            SesPoint = new VecXYZ(Point2);
        }
        return SesPoint;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return null;
      }
    }
    /// <summary>
    /// Swaps the bough at mTreeID for RefTree. The undo object first stores a copy of the current
    /// bough, so the old state can be restored. RefTree's IDs are then moved above
    /// mtree.GetLastID() so the inserted nodes cannot collide with existing ones. Old tessellations
    /// are removed from the view before the replace, and new ones are added only if the solids
    /// compute. The result reports only whether an exception occurred.
    /// </summary>
    protected bool ReplaceRefline(NCTreeStructW RefTree)
    {
      try
      {
        UndoNcTreeObj undo = new UndoNcTreeObj(mtree, eUndoTyp.Replace);
        undo.text = mTextFunction;

        NCTreeStructW mReplaceObj = new NCTreeStructW(false);
        int newRefID = mReplaceObj.BOUGH_InsertNode(0, true, mtree, mTreeID);
        undo.AddPartialTree(mReplaceObj, mTreeID, mTreeID);

        // Walks down two levels of first clients from the root of RefTree to reach the node whose
        // IDs are renumbered.
        RefTree.NODE_SetAsCurrent(0);
        int Client_POI = RefTree.NODE_ClientSetAsCurrent(0);
        RefTree.NODE_SetAsCurrent(Client_POI);
        int Client_LoaclPOI = RefTree.NODE_ClientSetAsCurrent(0);
        RefTree.MoveIDs(Client_LoaclPOI, mtree.GetLastID());

        // The solid collection of the old bough lists the tessellated objects that must leave the
        // view before their tree nodes disappear.
        int cnt = mtree.SOLID_CollectionCreate(mTreeID);
        for (int i = 0; i < cnt; i++)
          mMdiParent.view.DeleteTesselObj(mtree.SOLID_GetTreeID(i));

        // Replace the old refline with the new one in the tree
        if (mtree.BOUGH_Replace(mTreeID, RefTree, mtree.GetLastID()))
        {
          if (mtree.SOLID_Compute(mTreeID))
          {
            cnt = mtree.SOLID_CollectionCreate(mTreeID);
            for (int i = 0; i < cnt; i++)
            {
              MBaseObj tview = MBaseObj.CreateFromSolid(mtree, i);
              if (tview != null)
              {
                mMdiParent.view.AddTesselObj(tview);
              }
            }
          }
        }

        // The undo is pushed only if it is still valid.
        if (!undo.disposed)
          mMdiParent.AddUndo(undo);

        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }
    /// <summary>
    /// Builds the replacement refline in a fresh buffer tree. A logical help node gets the matrix
    /// of the refline's parent, so the new symbol sits in the same frame. A copy of the old bough
    /// is inserted only to read its client IDs and is deleted again. Then the symbol is placed from
    /// mNewRefLine, given its length and arrow lines, and the old clients are copied back from
    /// mtree under it. Returns false if a node cannot be made current, FREE_SYMBOL cannot be
    /// selected, or the scaled endpoints are closer than 0.001.
    /// </summary>
    protected bool CreateRefline()
    {
      try
      {
        if (mMdiParent == null) { return false; }
        mTBufferRef = new NCTreeStructW();
        if (!mtree.NODE_SetAsCurrent(mTreeID))
          return false;
        int ProjectRoot = mtree.NODE_GetParentID();
        if (!mtree.NODE_SetAsCurrent(ProjectRoot))
          return false;
        int ID_NodeWM = mTBufferRef.NODE_CreateLogicalClient(0, "HelpNode", mtree.NODE_GetCurrentMatrix());
        int ID_HilfNode = mTBufferRef.BOUGH_InsertNode(ID_NodeWM, true, mtree, mTreeID, true);
        if (!mTBufferRef.NODE_SetAsCurrent(ID_HilfNode))
          return false;
        mTBufferRef.SetPlacingTyp(true);
        // Client IDs are collected before the copied bough is deleted; they are used after the new
        // symbol exists to re-insert those clients from mtree.
        int cnt = mTBufferRef.NODE_ClientGetCnt();
        intCollection ClientIDs = new intCollection();
        for (int i = 0; i < cnt; i++)
        {
          ClientIDs.Add(mTBufferRef.NODE_ClientGetID(i));
        }
        if (!mTBufferRef.BOUGH_Delete(mTreeID))
          return false;
        if (!mTBufferRef.NODE_SetAsCurrent(ID_NodeWM))
          return false;
        if (mTBufferRef.NODE_SelectComponent("FREE_SYMBOL"))
        {
          // Endpoints are scaled by 100 before placing, e.g. Org (1,2,0) and NewP2 (4,6,0) become
          // (100,200,0) and (400,600,0), giving d = 500.
          VecXYZ P1m = this.mNewRefLine.Org * 100;
          VecXYZ P2m = this.mNewRefLine.NewP2 * 100;
          double d = P1m.GetDistanceTo(P2m);
          if (d < 0.001) { return false; }
          mTBufferRef.SetPlacingTyp(false);

          string SymbolName = mMdiParent.StrMan.FindStringByKey("Refline");
          int ID_NullPoint = mTBufferRef.NODE_PlaceComponent(SymbolName, P1m.convertW(), P2m.convertW(), 0, 0, 0);
          if (mTBufferRef.NODE_SetAsCurrent(ID_NullPoint))
          {
            mTBufferRef.NODE_AttribSet("LX", d.ToString(), false);
            // With the arguments read as a start point and an offset, these lines draw the shaft
            // from 0 to d. Two head lines run back 25 and sideways 5 from the tip at d, and a
            // 10-long base closes the arrowhead at d - 25.
            mTBufferRef.NODE_Symbol3DAddLine(0, 0, d, 0); // x_axis
            double deep = 5;
            double high = 25;
            mTBufferRef.NODE_Symbol3DAddLine(d, 0, -high, -deep);
            mTBufferRef.NODE_Symbol3DAddLine(d, 0, -high, deep);
            mTBufferRef.NODE_Symbol3DAddLine(d - high, -deep, 0, 2 * deep);

            // 80121 is the same number used by the pick filters and ShowReflines, so the new
            // symbol stays visible and pickable.
            mTBufferRef.NODE_SetMachineNumber(80121);
            TreeCNC.SetComponentColor(mTBufferRef, ID_NullPoint, System.Drawing.Color.Blue, 0);
            for (int i = 0; i < ClientIDs.Count; i++)
              mTBufferRef.BOUGH_InsertNode(ID_NullPoint, true, mtree, ClientIDs[i].mVal, true);
          }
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
    /// With bStart the start moves to mPoint2 and NewP2 is kept; otherwise Org is kept and the end
    /// moves to mPoint2. For example, edge (0,0)-(10,0) with mPoint2 (12,0) and bStart false
    /// becomes (0,0)-(12,0).
    /// </summary>
    protected bool CreateNewRefline(bool bStart)
    {
      try
      {
        if (bStart)
          mNewRefLine = new EqRay(true, mPoint2, mRefEdge.NewP2);
        else
          mNewRefLine = new EqRay(true, mRefEdge.Org, mPoint2);

        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }
    /// <summary>
    /// Looks up the tessellated object under the cursor and derives a reference plane from it. If a
    /// surface lies within 1e-6 of the intersection point, its plane is used and tagged with the
    /// tree ID. A Line3DObj uses plane 0 of a surface box, and a SymbolObj uses plane 0 of a
    /// half-way box. Each box created is added to boxCollection for highlighting. When nothing
    /// matches, refPlane is left unchanged and null is returned.
    /// </summary>
    public MBaseObj Get_RunningPlaneAndBoxRefline(ref EqPlane refPlane)
    {
      try
      {
        MDIParent mdi = this.Mdi;

        // From refference plane is taken
        MBaseObj refView = mdi.project.D3DModelCache.FindTesselObj(mCurrentTreeID); // Surface, Line3D
        if (refView != null)
        {
          SolidTesselSurface surface = refView.FindSurfaceAboutPoint(mCurrentInterPoint.P, 0.000001);
          if (surface != null)
          {
            MBaseObj box = refView.CreateBoxElement(eBoxTypes.Surface, mCurrentInterPoint.P, mMdiParent.mProject.defaultValues.mBorderThickness);
            if (box != null)
            {
              box.mTreeID = refView.mTreeID;
              mdi.project.D3DModelCache.boxCollection.Add(box);
            }

            refPlane = surface.plane;
            // pay attension every solid have a unique treeID! 
            refPlane.Tag = new intObj(refView.mTreeID);
            return box;
          }
          else if (refView is Line3DObj)
          {
            MBaseObj box = refView.CreateBoxElement(eBoxTypes.Surface, mCurrentInterPoint.P, mMdiParent.mProject.defaultValues.mBorderThickness);
            if (box != null)
            {
              box.mTreeID = refView.mTreeID;
              mdi.project.D3DModelCache.boxCollection.Add(box);
              refPlane = box.GetSurfacePlane(0);
              return box;
            }
          }
          else if (refView is SymbolObj)
          {
            MBaseObj box = refView.CreateBoxElement(eBoxTypes.HalfWay, mCurrentInterPoint.P, mMdiParent.mProject.defaultValues.mBorderThickness);
            if (box != null)
            {
              box.mTreeID = refView.mTreeID;
              mdi.project.D3DModelCache.boxCollection.Add(box);
              refPlane = box.GetSurfacePlane(0);
              return box;
            }
          }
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
    /// Uses the hovered object and the current cursor intersection point.
    /// </summary>
    public bool FindStartOrEndPoint()
    {
      return FindStartOrEndPoint(mCurrentTreeID, mCurrentInterPoint.P);
    }
    /// <summary>
    /// Works only for a SymbolObj: its first line becomes mRefEdge and mIsStartPoint records the
    /// nearer end in XY. For example, with Org (0,0), NewP2 (10,0) and the mouse at (3,5), the
    /// distances are about 5.83 and 8.60, so the start is chosen. Equal distances choose the end.
    /// </summary>
    public bool FindStartOrEndPoint(int RefID, VecXYZ MousePoint)
    {
      try
      {
        if (RefID < 0)
          return false;

        if (MousePoint == null)
          return false;

        // 2.3- to find the start or the end point
        MBaseObj box = this.mMdiParent.D3DModelCache.FindTesselObj(RefID);
        if (box is SymbolObj)
        {
          SymbolObj box1 = (SymbolObj)box;
          mRefEdge = new EqRay(true, box1.mTheLines[0].Org, box1.mTheLines[0].NewP2);
          double dis1 = VecXYZ.GetDistanceXY(MousePoint, mRefEdge.Org);
          double dis2 = VecXYZ.GetDistanceXY(MousePoint, mRefEdge.NewP2);
          if (Math.Abs(dis1) < Math.Abs(dis2))
            mIsStartPoint = true;
          else
            mIsStartPoint = false;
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
    /// Turns a copy of mRefEdge by 90° about the Z axis through the origin, scales its unit
    /// direction by mdLen, and draws a red arrow from that offset to the chosen end.
    /// </summary>
    public void Place_Arrow()
    {
      try
      {
        if (mRefEdge != null)
        {
          double rad = Math.PI / 2;
          EqRay temp = EqRay.Clone(mRefEdge);
          temp.Dir.Normalize();
          temp = EqRay.turnAxis(new EqRay(true, 0, 0, 0, 0, 0, 1), temp, rad);
          VecXYZ Arrow = temp.Dir * this.mdLen;
          VecXYZ p1 = null;
          if (mIsStartPoint)
          {
            p1 = Arrow + mRefEdge.Org;
            AddRunningArrowObj(p1, mRefEdge.Org, System.Drawing.Color.Red);
          }
          else
          {
            p1 = Arrow + mRefEdge.NewP2;
            AddRunningArrowObj(p1, mRefEdge.NewP2, System.Drawing.Color.Red);
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }
    /// <summary>
    /// Keeps the refline at mTreeID highlighted with a half-way box at the cursor. Returns false
    /// only when that line is a symbol but there is no cursor intersection, or on an exception.
    /// </summary>
    protected bool BoxingRefline()
    {
      try
      {
        MBaseObj selectView = this.mMdiParent.D3DModelCache.FindTesselObj(mTreeID); // V,SymbolObj
        if (selectView != null && selectView is SymbolObj)
        {
          if (this.mCurrentInterPoint == null) { return false; }
          MBaseObj box = selectView.CreateBoxElement(eBoxTypes.HalfWay, this.mCurrentInterPoint.P, mMdiParent.mProject.defaultValues.mBorderThickness);
          if (box != null)
          {
            box.mTreeID = selectView.mTreeID;
            this.mMdiParent.D3DModelCache.boxCollection.Add(box);
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    } // BoxingRefline()

    /// <summary>
    /// Roof surface IDs plus 60003; the move command uses this as its unpick filter in step 2.
    /// </summary>
    protected intCollection UnPickCollection()
    {
      intCollection unPicks = new intCollection(this.mMdiParent.mProject.RoofSurfacesCol());
      unPicks.Add(60003);
      return unPicks;
    }
  } // class CmdHowReflineBase

  /// <summary>
  /// Two-click command: the first click picks one refline and the second click picks another. Both
  /// are then trimmed or extended to the point given by EqRay.PlumbLinePoint, and the roof section
  /// is recomputed.
  /// </summary>
  public class CmdHowReflineFormCorner : CmdHowReflineBase
  {
    /// <summary>
    /// Edges captured while hovering in steps 1 and 2; each click uses the value from the last
    /// hover before it.
    /// </summary>
    private EqRay mRefLine1;
    private EqRay mRefLine2;

    private int mRef1ID = -1;
    private int mRef2ID = -1;


    public CmdHowReflineFormCorner(CmdMdiBase parentCmd) : base(parentCmd)
    {
      mTextFunction = mMdiParent.StrMan.FindStringByKey("Ecke-Bilden");
      mTextStep1 = "1. " + mMdiParent.StrMan.FindStringByKey("Refline-Sel");
      mTextStep2 = "2. " + mMdiParent.StrMan.FindStringByKey("Refline-Sel");
      mtree = mMdiParent.NcTree;
      SetStep1();
    }

    /// <summary>
    /// Resets picking to reflines only, clears the how-buttons and highlight boxes, and returns to
    /// step 1.
    /// </summary>
    protected void SetStep1()
    {
      if (mMdiParent == null)
        return;
      this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnPick;
      this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
      this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { 80121 });
      this.mMdiParent.currentHowBtns = null; //HowRefLine
      this.mMdiParent.view.ClearBoxes();
      this.mMdiParent.view.RefreshBoxes();
      mStep = 1;
      ShowCurrendStatus();
    } // void SetStep1()
    /// <summary>
    /// Moves to step 2 only when a box is currently highlighted; otherwise the step stays as is and
    /// only the view and status are refreshed.
    /// </summary>
    protected void SetStep2()
    {
      if (mMdiParent == null)
        return;
      if (this.mMdiParent.D3DModelCache.boxCollection.Count > 0)
      {
        this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Pick;
        this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
        this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { 80121 });
        mStep = 2;
      }
      this.mMdiParent.view.ClearBoxes();
      this.mMdiParent.view.RefreshBoxes();
      ShowCurrendStatus();
    }// void SetStep2()

    public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      base.OnContainerMouseMove(sender, e);
      try
      {
        mChildView = (ChildViewBase)sender;

        // Hover feedback is skipped while the view is dragged or the right button is down.
        if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
        {
          switch (mStep)
          {
            case 1:
              {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();

                if (mCurrentTreeID > 0)
                {
                  #region get the reference plane & box & start point
                  MBaseObj meview = this.Get_RunningPlaneAndBoxRefline(ref mRefPlane);
                  if (FindStartOrEndPoint())
                  {
                    mRefLine1 = mRefEdge;
                  }
                  #endregion
                }
                mMdiParent.view.RefreshBoxes();
                break;
              }
            case 2:
              {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                // mTreeID is pointed at the first line so BoxingRefline keeps it highlighted while
                // the second is hovered.
                this.mTreeID = mRef1ID;
                if (this.BoxingRefline())
                {
                  // The mRefEdge is for line to be updated 
                  if (mCurrentTreeID > 0 && mCurrentTreeID != this.mRef1ID)
                  {
                    #region get the reference plane & box
                    MBaseObj meview = this.Get_RunningPlaneAndBoxRefline(ref mRefPlane);
                    if (FindStartOrEndPoint())
                    {
                      mRefLine2 = mRefEdge;
                    }
                    #endregion
                  }
                }
                mMdiParent.view.RefreshBoxes();
                break;
              }
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    } // OnContainerMouseMove()

    public override void OnContainerClick(object sender, EventArgs e)
    {
      try
      {
        mChildView = (ChildViewBase)sender;

        if (!mChildView.IsBeingDragged && mMouseButtonRigth)
        {
          // The step is decremented before branching: from step 1 GoBack runs, and from step 2 the
          // command returns to SetStep1.
          switch (--this.mStep)
          {
            case 0:
              GoBack();
              return;
            case 1:
              SetStep1();
              return;
            case 2:
              SetStep2();
              return;
          }
        }
        if (mChildView.IsBeingDragged)
        {
          return;
        }

        switch (mStep)
        {
          case 1:
            if (mCurrentTreeID > 0)
            {
              // The first line's ID is kept in mRef1ID because mTreeID is reused for every later
              // replacement.
              this.mTreeID = mRef1ID = mCurrentTreeID;
              if (!RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(mtree,
                  TreeCNC.FindParent(mtree, mTreeID, ProjectData.RoofStylesCol()), this.mMdiParent.StrMan))
                return; // No healfpoint for automatic generated roofs
              SetStep2();
            }
            else
              SetStep1();
            break;
          case 2:
            if (mCurrentTreeID > 0)
            {
              this.mTreeID = mRef2ID = mCurrentTreeID;
              // Picking the same line twice keeps the command in step 2.
              if (this.mRef1ID == mRef2ID)
              {
                SetStep2();
                return;
              }
              if (mRefLine1 != null && mRefLine2 != null)
              {
                if (FormCorner())
                {
                  // The section is recomputed for mTreeID, which FormCorner leaves on the last
                  // line it replaced; only on success is the view rebuilt and step 1 restored.
                  if (new CmdChangeRoofSection(this.mMdiParent, mtree, -1).SetChangeProfil(this.mTreeID, false) != -1)
                  {
                    this.mMdiParent.view.ClearBoxes();
                    this.mMdiParent.view.UpdateSolidModel();
                    SetStep1();
                  }
                }
              }
              SetStep2();
            }
            else
              SetStep2();
            break;
        }// switch
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    } // OnContainerClick()

    /// <summary>
    /// Keeps the XY length of mRefEdge and moves the chosen end to mPoint2, placing the other end
    /// along the edge direction. For example, edge (0,0)-(10,0) with mPoint2 (2,0) and the start
    /// chosen gives (2,0)-(12,0).
    /// </summary>
    private bool CreateEqRayRefline()
    {
      try
      {
        double d = mRefEdge.Dir.LengthXY();
        EqRay tr = EqRay.Clone(mRefEdge);
        tr.Dir.Normalize();
        if (mIsStartPoint)
        {
          VecXYZ startOld = mPoint2 + tr.Dir * d;
          mNewRefLine = new EqRay(true, mPoint2, startOld);
        }
        else
        {
          VecXYZ endOld = mPoint2 - tr.Dir * d;
          mNewRefLine = new EqRay(true, endOld, mPoint2);
        }
        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    } // CreateEqRayRefline();

    /// <summary>
    /// Computes the corner with PlumbLinePoint, then handles each line in turn. FindStartOrEndPoint
    /// re-reads the line's edge from the view cache and selects the end nearest the corner.
    /// CreateNewRefline moves that end to the corner, and CreateRefline and ReplaceRefline rebuild
    /// it. mTreeID is set before each CreateRefline, because CreateRefline reads it. The second
    /// line is handled only if the first line's lookup succeeded.
    /// </summary>
    private bool FormCorner()
    {
      try
      {
        mPoint2 = EqRay.PlumbLinePoint(this.mRefLine1, this.mRefLine2);
        if (mPoint2 == null)
          return false;

        if (FindStartOrEndPoint(this.mRef1ID, mPoint2))
        {
          // clac the new refline
          if (CreateNewRefline(mIsStartPoint))
          {
            mTreeID = mRef1ID;
            if (CreateRefline())
            {
              if (!ReplaceRefline(mTBufferRef))
                return false;
            }
          }
          // Refline2
          if (FindStartOrEndPoint(this.mRef2ID, mPoint2))
          {
            if (CreateNewRefline(mIsStartPoint))
            {
              mTreeID = mRef2ID;
              if (CreateRefline())
              {
                if (!ReplaceRefline(mTBufferRef))
                  return false;
              }
            }
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }//FormCorner();
  }  // class CmdHowReflineFormCorner : CmdHowReflineBase

  /// <summary>
  /// Two-step command that shifts one refline sideways to the cursor, keeping its direction and
  /// length, and then recomputes the roof section.
  /// </summary>
  public class CmdHowReflineMove : CmdHowReflineBase
  {
    public CmdHowReflineMove(CmdMdiBase parentCmd) : base(parentCmd)
    {
      mTextFunction = mMdiParent.StrMan.FindStringByKey("Refline-Versch");
      mTextStep1 = mMdiParent.StrMan.FindStringByKey("Refline-Sel");
      mTextStep2 = mMdiParent.StrMan.FindStringByKey("AnpassPt-Sel");
      mtree = mMdiParent.NcTree;
      SetStep1();
    }

    protected void SetStep1()
    {
      if (mMdiParent == null)
        return;
      this.Mdi.D3DModelCache.mParameter.mPickTyp = ePickTypes.Pick;
      this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
      this.mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(new int[] { 80121 });
      this.mMdiParent.currentHowBtns = null; //HowRefLine
      this.mMdiParent.view.ClearBoxes();
      this.mMdiParent.view.RefreshBoxes();
      mStep = 1;
      ShowCurrendStatus();
    } // void SetStep1()
    /// <summary>
    /// In step 2 picking switches to unpick with roof surfaces and 60003 excluded, so the cursor
    /// point used for the offset comes from other geometry.
    /// </summary>
    protected void SetStep2()
    {
      if (mMdiParent == null)
        return;
      if (this.mMdiParent.D3DModelCache.boxCollection.Count > 0)
      {
        this.mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.UnPick;
        this.mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
        this.mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(UnPickCollection());
        mStep = 2;
      }
      this.mMdiParent.view.ClearBoxes();
      this.mMdiParent.view.RefreshBoxes();
      ShowCurrendStatus();
    }// void SetStep2()

    public override void OnContainerMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      base.OnContainerMouseMove(sender, e);
      try
      {
        mChildView = (ChildViewBase)sender;

        if (!mChildView.IsBeingDragged && !mMouseButtonRigth)
        {
          switch (mStep)
          {
            case 1:
              {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();

                if (mCurrentTreeID > 0)
                {
                  #region get the reference plane & box & start point
                  MBaseObj meview = this.Get_RunningPlaneAndBoxRefline(ref mRefPlane);
                  FindStartOrEndPoint();                  
                  #endregion
                }
                mMdiParent.view.RefreshBoxes();
                break;
              }
            case 2:
              {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                // Keeps the chosen line highlighted, projects the cursor and snaps it onto
                // mRefEdge, then previews the shifted line in red.
                if (this.BoxingRefline())
                {
                  Calc_RunningPoint(ref RealPoint, mRefEdge);                  
                  if (CreateEqRayRefline())
                    AddRunningLine(this.mMdiParent, mNewRefLine, System.Drawing.Color.Red);
                }
                mMdiParent.view.RefreshBoxes();
                break;
              }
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
      try
      {
        mChildView = (ChildViewBase)sender;

        if (!mChildView.IsBeingDragged && mMouseButtonRigth)
        {
          switch (--this.mStep)
          {
            case 0:
              GoBack();
              return;
            case 1:
              SetStep1();
              return;
            case 2:
              SetStep2();
              return;
          }
        }
        if (mChildView.IsBeingDragged)
        {
          return;
        }

        switch (mStep)
        {
          case 1:
            if (mCurrentTreeID > 0)
            {
              this.mTreeID = mCurrentTreeID;
              if (!RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(mtree,
                  TreeCNC.FindParent(mtree, mTreeID, ProjectData.RoofStylesCol()), this.mMdiParent.StrMan))
                return; // No healfpoint for automatic generated roofs
              SetStep2();
            }
            else
              SetStep1();
            break;
          case 2:
            // A click commits only after a hover has produced both an edge and a cursor point.
            if (this.mRefEdge != null && this.mPoint2 != null)
            {
              if (mNewRefLine != null && CreateRefline())
              {
                if (!ReplaceRefline(mTBufferRef))
                  SetStep2();

                // After the replacement the roof section is recomputed for the moved line; success
                // rebuilds the view and returns to step 1.
                CmdChangeRoofSection cmdProfile = new CmdChangeRoofSection(this.mMdiParent, mtree, -1);
                if (cmdProfile.SetChangeProfil(this.mTreeID, false) != -1)
                {
                  this.mMdiParent.view.ClearBoxes();
                  this.mMdiParent.view.UpdateSolidModel();
                  SetStep1();
                }
              }
            }
            else
              SetStep2();
            break;
        }// switch
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    } // OnContainerClick()

    /// <summary>
    /// Builds the XY normal of the edge by turning its unit direction by 90°, then takes the signed
    /// distance of the cursor from Org along that normal and shifts both endpoints by it. For
    /// example, edge (0,0,0)-(10,0,0) gives normal (0,1,0); the cursor (4,3,z) gives distance 3 and
    /// the line (0,3,0)-(10,3,0). RealPoint's Z is set to 0 in place.
    /// </summary>
    private bool CreateEqRayRefline()
    {
      try
      {
        VecXYZ rn = VecXYZ.Normalize(this.mRefEdge.Dir);
        rn = new VecXYZ(-rn.Y, rn.X, 0);
        RealPoint.Z = 0;
        double dis1 = VecXYZ.Dot(rn, RealPoint - this.mRefEdge.Org);
        mNewRefLine = new EqRay(true, mRefEdge.Org + rn * dis1, mRefEdge.NewP2 + rn * dis1);
        return true;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
        return false;
      }
    }

  } // class CmdHowReflineMove : CmdHowReflineBase
}

/*
 * Three click-driven 2D line-editing commands, each stepping through the mStep counter and keeping
 * its picked objects in the TheBoxObjs list of the child view's D2DGraphics. CmdTrimLine_Along
 * selects one or more lines and a boundary object, then moves each line's chosen endpoint onto its
 * intersection with that boundary. CmdTrimLine_Corner moves the nearer endpoint of each of two
 * picked lines to their common intersection. CmdBreakLine cuts a picked line at two points into
 * two lines in the same layer. Every edit is recorded as a single undo entry through
 * mMdiParent.AddUndo before the view is refreshed.
 */
using System;

using d2D = BeaverDll.View2D;
using Beaver.Undo;

namespace Beaver.Commands.Auxiliary
{
  /// <summary>
  /// Trims several lines against one boundary; mTag on each selected Line2D is true when mP1 is the
  /// endpoint to move and false when mP2 is.
  /// </summary>
  public class CmdTrimLine_Along : CmdCreateObj2D
  {
    #region ######################## Constructors   (Public)

    public CmdTrimLine_Along( MDIParent parent )
      : base( parent )
    {
      mTextFunction = parent.StrMan.FindStringByKey( "Anschm" );
      mTextStep1 = parent.StrMan.FindStringByKey( "SelLine" );
      mTextStep2 = parent.StrMan.sel.Ziel_Sel;
      mTextStep3 = parent.StrMan.genRL.Ausw_Best;
      SetStep1();
      // Set after SetStep1, which has already installed the pick filter for plain lines.
      mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.LineOrTriangle;
    }

    #endregion

    #region ######################## Event Handler  (Public)

    public override void OnContainerClick( object sender, EventArgs e )
    {
      try
      {
        if ( mMouseButtonMiddle )
          return;

        if ( mMouseButtonRigth )
        {
          // A right click steps back one stage; mStep of -1 means the command was at step 0, so it
          // restarts at step 1.
          switch ( --mStep )
          {
            case 0:
              ResetCommand();
              break;
            case 1:
            case -1:
              SetStep1();
              break;
            case 2:
              ShowCurrendStatus();
              ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.RemoveAt( ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Count - 1 );
              mChildView.Repaint2D();
              break;
          }

          return;
        }

        switch ( ++mStep )
        {
          // Reached from step 0, after a rubber-band rectangle was drawn; on success the boundary
          // filter is widened to the filter numbers ReplaceLine2D can cut against.
          case 1:
            if ( BoxingLines() )
            {
              mStep = 2;
              BeaverDll.Common.Globals.mPickEnable = true;
              ShowCurrendStatus();

              mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81031 );
              mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81033 );
              mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81038 );
              mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81032 );
              mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81037 );
            }
            else
              SetStep1();
            break;
          // Picking a single line directly: its endpoint nearer the click becomes the trimmed one,
          // e.g. line (0,0)-(10,0) clicked at (2,1) gives mTag true, so mP1 moves.
          case 2:
            if ( mCurrentObj2D != null )
            {
              d2D.Line2D line = (d2D.Line2D)mCurrentObj2D;
              line.mTag = ( line.mP1 - mP1 ).Length() < ( line.mP2 - mP1 ).Length();
              ShowCurrendStatus();
              ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( line );
              mChildView.Repaint2D();
              // A null filter lets any object be picked as the boundary.
              mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            }
            else
            {
              // A click on empty space falls back to step 0, where mouse moves draw a selection
              // rectangle and the next click calls BoxingLines.
              mStep = 0;
              BeaverDll.Common.Globals.mPickEnable = false;
            }
            break;
          case 3:
            if ( mCurrentObj2D != null )
            {
              // A picked model edge is turned into a 2D line through mMatrix so it can serve as
              // the boundary like any other Line2D.
              if ( mCurrentModelEdge != null )
                ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( new d2D.Line2D(
                  mMatrix.MultPoint2( mCurrentModelEdge.Org ), mMatrix.MultPoint2( mCurrentModelEdge.NewP2 ) ) );
              else
                ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( mCurrentObj2D );
              ReplaceLine2D();
              SetStep1();
            }
            else
              mStep = 2;

            break;
        }
      }
      catch ( Exception ex )
      {
        BeaverDll.Common.Globals.AddError( ex );
      }
    }

    public override void OnContainerMouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
    {
      try
      {
        // Nothing is previewed past step 2, while dragging, or while the right button is held.
        if ( mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 2 )
          return;
        base.OnContainerMouseMove( sender, e );

        mChildView.ClearRunningObjs();
        switch ( mStep )
        {
          // mP1 and mP2 are the rectangle corners; the single Rect2D placed here is what
          // BoxingLines later reads.
          case 0:
            GetRunningPoint2();
            if ( mP1 != null && mP2 != null )
              ( (d2D.D2DGraphics)mChildView.graphics2D ).theRunningObjs.Add( new d2D.Rect2D( mP1, mP2 ) );
            break;
          case 1:
          case 2:
            // Keeps mP1 at the cursor; it decides which endpoint is trimmed and which boundary
            // side or circle hit is used.
            GetRunningPoint1();
            break;

        }
        mChildView.RefreshRunnings();
      }
      catch ( Exception ex )
      {
        BeaverDll.Common.Globals.AddError( ex );
      }
    }
    #endregion

    #region ######################## Event Handler (Protected)
    protected override void SetStep1()
    {
      try
      {
        base.SetStep1();
        BeaverDll.Common.Globals.mPickEnable = true;

        // A fresh filter holding only 81030, the number ReplaceLine2D handles as a Line2D;
        // exceptions here are swallowed.
        mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81030 );
      }
      catch ( Exception ) { }
    }
    #endregion

    #region ######################## Local Methods    (Private)

    /// <summary>
    /// Collects visible, unlocked lines that have an endpoint strictly inside the preview
    /// rectangle. If both endpoints are inside, mP1 wins and mTag is true. Example: rectangle Left
    /// 0, Right 10, Bottom 0, Top 5 and line (2,2)-(20,2) gives mTag true; a point exactly on an
    /// edge does not count.
    /// </summary>
    private bool BoxingLines()
    {
      // Without exactly one running object there is no rectangle to test against.
      if ( ( (d2D.D2DGraphics)mChildView.graphics2D ).theRunningObjs.Count != 1 )
        return false;

      BeaverDll.Common.RectangleXY rect = ( (d2D.D2DGraphics)mChildView.graphics2D ).theRunningObjs[0].GetBox();

      foreach ( d2D.LayerObjects lo in ( (d2D.D2DGraphics)mChildView.graphics2D ).thePartialObjs )
      {
        if ( !lo.Visible || lo.Locked )
          continue;

        foreach ( d2D.Obj2D co in lo )
        {
          d2D.Line2D line = co as d2D.Line2D;

          if ( line != null )
          {
            if ( line.mP1.X > rect.Left && line.mP1.X < rect.Right &&
                 line.mP1.Y > rect.Bottom && line.mP1.Y < rect.Top )
            {
              line.mTag = true;
              ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( line );
            }
            else if ( line.mP2.X > rect.Left && line.mP2.X < rect.Right &&
                      line.mP2.Y > rect.Bottom && line.mP2.Y < rect.Top )
            {
              line.mTag = false;
              ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( line );
            }
          }
        }
      }

      mChildView.Repaint2D();
      // True when the selection list is non-empty after the scan.
      return ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Count != 0;
    }

    /// <summary>
    /// The last TheBoxObjs entry is the boundary and all earlier entries are the lines to trim. The
    /// boundary is first reduced to a cutting line in mP1/mP2, except for circles, which are
    /// intersected per target below. Each target with an intersection gets its tagged endpoint
    /// moved, and all changes form one undo entry.
    /// </summary>
    private void ReplaceLine2D()
    {
      UndoBaseObj ubo = new UndoBaseObj();

      int cnt = ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Count - 1;
      d2D.Obj2D source = ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs[cnt];

      // The rectangle branch writes mP2's coordinates in place, so it must exist.
      if ( mP2 == null )
        mP2 = new BeaverDll.Common.VecXY();

      switch ( source.mFilterNumber )
      {
        case -1:
        case 81030:
        {
          d2D.Line2D sp = (d2D.Line2D)source;
          mP1 = sp.mP1;
          mP2 = sp.mP2;
          break;
        }

        case 81031:
        {
          d2D.Rect2D rect = (d2D.Rect2D)source;

          // Tolerance in drawing units scaled by mMasure, e.g. mMasure 0.01 gives 0.01.
          double minlen = 0.0001 / mGraphic.mMasure;
          // The side nearest the click is found by testing left, right and bottom in turn, with
          // top as the fallback. The side is replaced by two points two units apart on its
          // supporting line, e.g. left side at x=3 gives (3,-1) and (3,1).
          if ( Math.Abs( mP1.X - ( rect.mCenter.X - rect.mWidth * 0.5 ) ) < minlen )
          {
            mP1.X = mP2.X = rect.mCenter.X - rect.mWidth * 0.5;
            mP1.Y = -1.0;
            mP2.Y = 1.0;
          }
          else if ( Math.Abs( mP1.X - ( rect.mCenter.X + rect.mWidth * 0.5 ) ) < minlen )
          {
            mP1.X = mP2.X = rect.mCenter.X + rect.mWidth * 0.5;
            mP1.Y = -1.0;
            mP2.Y = 1.0;
          }
          else if ( Math.Abs( mP1.Y - ( rect.mCenter.Y - rect.mHeight * 0.5 ) ) < minlen )
          {
            mP1.Y = mP2.Y = rect.mCenter.Y - rect.mHeight * 0.5;
            mP1.X = -1.0;
            mP2.X = 1.0;
          }
          else
          {
            mP1.Y = mP2.Y = rect.mCenter.Y + rect.mHeight * 0.5;
            mP1.X = -1.0;
            mP2.X = 1.0;
          }

          break;
        }

        case 81033:
        case 81038:
        {
          d2D.Polygon2D polygon = (d2D.Polygon2D)source;
          double minlen = 0.0001 / mGraphic.mMasure;

          BeaverDll.Common.VecXY before = null;

          foreach ( BeaverDll.Common.VecXY p in polygon.mPoints )
          {
            if ( before == null )
              before = p;
            else
            {
              // The vector is the edge's unnormalised normal, so the test scales with edge length:
              // edge (0,0)-(2,0) has normal (0,2), and click (1,0.003) gives 0.006. The first
              // matching edge becomes the cutting line.
              if ( BeaverDll.Common.VecXY.DotAbs(
                new BeaverDll.Common.VecXY( before.Y - p.Y, p.X - before.X ), mP1 - before ) < minlen )
              {
                mP1 = before;
                mP2 = p;
                // Clearing before skips the closing-edge test below once an edge matched.
                before = null;
                break;
              }
              else
                before = p;
            }
          }

          // Tests the closing edge from the last vertex back to the first; if no edge matched,
          // mP1/mP2 keep their previous values.
          if ( before != null && BeaverDll.Common.VecXY.DotAbs(
            new BeaverDll.Common.VecXY(
              before.Y - polygon.mPoints[0].Y, polygon.mPoints[0].X - before.X ),
            mP1 - before ) < minlen )
          {
            mP1 = before;
            mP2 = polygon.mPoints[0];
          }

          break;
        }
      }

      for ( int c = 0; cnt != c; c++ )
      {
        var target = (d2D.Line2D)( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs[c];

        BeaverDll.Common.VecXY crossPoint;

        if ( source.mFilterNumber == 81032 || source.mFilterNumber == 81037 )
        {

          // The target is passed as start point plus direction; of two hits, the one nearer the
          // click point mP1 is used.
          var ipoints = BeaverDll.Common.VecXY.GetInterPoint_Circle_Line(
            ( (d2D.Circle2D)source ).mCenter, target.mP1, target.mP2-target.mP1, ( (d2D.Circle2D)source ).mRadius );

          if ( ipoints.Length == 0 )
            continue;
          else if ( ipoints.Length == 1 || ( ipoints[0] - mP1 ).Length() < ( ipoints[1] - mP1 ).Length() )
            crossPoint = ipoints[0];
          else
            crossPoint = ipoints[1];
        }
        else if ( !BeaverDll.Common.VecXY.IntersectionPoint( target.mP1, target.mP2, mP1, mP2, out crossPoint ) )
          continue;

        // The undo record, holding the target and its layer, is added before the endpoint changes;
        // targets that are not cut get no record.
        ubo.AddPartial( new UndoObj2D( target, eUndoTyp.Replace, target,
          ( (d2D.D2DGraphics)mChildView.graphics2D ).thePartialObjs[target] ) );

        if ( (bool)target.mTag )
          target.mP1 = crossPoint;
        else
          target.mP2 = crossPoint;
      }
      mMdiParent.AddUndo( ubo );
      mChildView.RefreshAll( false );
    }
    #endregion

  }

  /// <summary>
  /// Joins two picked lines at their intersection; mP1 and mP2 hold the cursor positions at the
  /// first and second pick and decide which end of each line moves.
  /// </summary>
  public class CmdTrimLine_Corner : CmdCreateObj2D
  {
    #region ######################## Constructors   (Public)
    public CmdTrimLine_Corner( MDIParent parent )
      : base( parent )
    {
      mTextFunction = parent.StrMan.FindStringByKey( "Ecke-Bilden" );
      mTextStep1 = parent.StrMan.FindStringByKey( "SelLine" );
      mTextStep2 = parent.StrMan.FindStringByKey( "SelLine2" );
      mTextStep3 = parent.StrMan.genRL.Ausw_Best;
      SetStep1();
      mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.LineOrTriangle;
      mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81030 );
    }
    #endregion

    /// <summary>
    /// The first and second picked lines, set by OnContainerClick before ReplaceLine2D runs.
    /// </summary>
    d2D.Line2D mLine1, mLine2;

    #region ######################## Event Handler  (Public)
    public override void OnContainerClick( object sender, EventArgs e )
    {
      try
      {
        if ( mMouseButtonMiddle )
          return;
        if ( mMouseButtonRigth )
        {
          switch ( --mStep )
          {
            case 0:
              ResetCommand();
              break;
            case 1:
            case 2:
              ShowCurrendStatus();
              ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.RemoveAt( mStep - 1 );
              mChildView.Repaint2D();
              break;
          }
        }
        else if ( mCurrentObj2D != null )
        {
          // Left clicks only count when a line is under the cursor: the click raising mStep to 2
          // stores the first line, the one raising it to 3 stores the second and applies the
          // corner.
          switch ( ++mStep )
          {
            case 2:
              ShowCurrendStatus();
              ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( mCurrentObj2D );
              mChildView.Repaint2D();
              mLine1 = (d2D.Line2D)mCurrentObj2D;
              break;
            case 3:
              mLine2 = (d2D.Line2D)mCurrentObj2D;
              ReplaceLine2D();
              SetStep1();
              break;
          }
        }
      }
      catch ( Exception ex )
      {
        BeaverDll.Common.Globals.AddError( ex );
      }
    }

    public override void OnContainerMouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
    {
      try
      {
        if ( mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 2 )
          return;
        base.OnContainerMouseMove( sender, e );
        mChildView.ClearRunningObjs();
        switch ( mStep )
        {
          // Step 1 tracks mP1 for the first line, step 2 tracks mP2 for the second.
          case 1:
            GetRunningPoint1();
            break;
          case 2:
            GetRunningPoint2();
            break;
        }
        mChildView.RefreshRunnings();
      }
      catch ( Exception ex )
      {
        BeaverDll.Common.Globals.AddError( ex );
      }
    }

    #endregion

    #region ######################## Local Methods    (Private)

    private void ReplaceLine2D()
    {
      BeaverDll.Common.VecXY crossPoint;
      // If the lines have no intersection, nothing changes and no undo is recorded.
      if ( !BeaverDll.Common.VecXY.IntersectionPoint( mLine1.mP1, mLine1.mP2, mLine2.mP1, mLine2.mP2, out crossPoint ) )
        return;

      UndoBaseObj ubo = new UndoBaseObj();

      ubo.AddPartial( new UndoObj2D( mLine1, eUndoTyp.Replace, mLine1, ( (d2D.D2DGraphics)mChildView.graphics2D ).thePartialObjs[mLine1] ) );
      // The end nearer the pick point moves. Example: line1 (0,0)-(4,0) picked at (3,0.2) and
      // line2 (6,-3)-(6,3) picked at (6,-2) cross at (6,0); line1's mP2 and line2's mP1 both
      // become (6,0).
      if ( ( mLine1.mP1 - mP1 ).Length() < ( mLine1.mP2 - mP1 ).Length() )
        mLine1.mP1 = crossPoint;
      else
        mLine1.mP2 = crossPoint;

      ubo.AddPartial( new UndoObj2D( mLine2, eUndoTyp.Replace, mLine2, ( (d2D.D2DGraphics)mChildView.graphics2D ).thePartialObjs[mLine2] ) );
      if ( ( mLine2.mP1 - mP2 ).Length() < ( mLine2.mP2 - mP2 ).Length() )
        mLine2.mP1 = crossPoint;
      else
        mLine2.mP2 = crossPoint;

      // Only mLine1 is cleared; mLine2 keeps the last line until the next pick overwrites it.
      mLine1 = null;

      mMdiParent.AddUndo( ubo );
      mChildView.RefreshAll( false );
    }
    #endregion

  }

  /// <summary>
  /// Splits one picked line at two picked points, keeping the outer pieces as two lines in the
  /// original layer.
  /// </summary>
  public class CmdBreakLine : CmdCreateObj2D
  {
    #region ######################## Constructors   (Public)


    public CmdBreakLine( MDIParent parent )
      : base( parent )
    {
      mTextFunction = parent.StrMan.FindStringByKey( "BreakLine" );
      mTextStep1 = parent.StrMan.FindStringByKey( "SelLine" );
      mTextStep2 = parent.StrMan.FindStringByKey( "Pt1-Bereich-Sel" );
      mTextStep3 = parent.StrMan.FindStringByKey( "Pt2-Bereich-Sel" );
      SetStep1();
    }

    #endregion




    #region ######################## Event Handler  (Public)

    public override void OnContainerClick( object sender, EventArgs e )
    {
      // Right-click step back: 0 ends via ResetRaltaliaSurface, 1 restarts, otherwise the red
      // cross at index 1 is removed and the first point is chosen again.
      if ( mMouseButtonRigth )
      {
        if ( --mStep == 0 )
          mMdiParent.ResetRaltaliaSurface();
        else if ( mStep == 1 )
          SetStep1();
        else
        {
          ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.RemoveAt( 1 );
          mChildView.Repaint2D();
          SetStep2();
        }
        return;
      }

      if ( mStep == 1 )
      {
        if ( mCurrentObj2D != null )
        {
          ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( mCurrentObj2D );
          mChildView.Repaint2D();
          SetStep2();
        }
        return;
      }

      if ( mStep == 2 )
      {
        // The first break point mP1 is fixed and marked with a red cross, which becomes
        // TheBoxObjs[1].
        mStep = 3;
        ShowCurrendStatus();
        ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs.Add( new d2D.Cross2D( System.Drawing.Color.Red, mP1, 8 ) );
        mChildView.Repaint2D();
        return;
      }

      if ( mP2 != null )
      {
        ReplaceLine2D();
        SetStep1();
      }
    }

    /// <summary>
    /// A double click at step 3 sets both break points to mP1, so the line is split at a single
    /// point with no gap.
    /// </summary>
    public override void OnContainerDoubleClick( object sender, EventArgs e )
    {
      if ( mStep == 3 )
      {
        mP2 = mP1;
        ReplaceLine2D();
        SetStep1();
      }
    }

    public override void OnContainerMouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
    {
      base.OnContainerMouseMove( sender, e );

      if ( mStep == 1 )
        return;

      mChildView.ClearRunningObjs();
      switch ( mStep )
      {
        case 2:
          GetRunningPoint1();
          break;
        case 3:
          GetRunningPoint2();
          break;
      }
      mChildView.RefreshRunnings();
    }
    #endregion

    #region ######################## Event Handler (Protected)
    protected override void SetStep1()
    {
      base.SetStep1();
      mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Edge;
      mMdiParent.D3DModelCache.mParameter.mPickFilter = new BeaverDll.Common.intCollection();
      mMdiParent.D3DModelCache.mParameter.mPickFilter.Add( 81030 );
    }
    #endregion

    #region ######################## Local Methods    (Private)

    /// <summary>
    /// Break points may be picked on any plane, not just on lines, because the filter is cleared.
    /// </summary>
    private void SetStep2()
    {
      mStep = 2;
      ShowCurrendStatus();
      mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.AllPlanes;
      mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
    }

    /// <summary>
    /// Works on clones of TheBoxObjs[0], so the selected line stays unchanged until the layer's
    /// Replace swaps the first piece in. Both points are mapped with SounderPoint against the line;
    /// if either fails IsIPointOnLine, nothing is edited.
    /// </summary>
    private void ReplaceLine2D()
    {
      d2D.Line2D org = (d2D.Line2D)( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs[0].Clone();
      mP1 = BeaverDll.Common.VecXY.SounderPoint( mP1, org.mP1, org.mP2 );
      mP2 = BeaverDll.Common.VecXY.SounderPoint( mP2, org.mP1, org.mP2 );

      double minlen = -0.0007 / mGraphic.mMasure;

      if ( !BeaverDll.Common.VecXY.IsIPointOnLine( mP1, org.mP1, org.mP2, minlen ) ||
           !BeaverDll.Common.VecXY.IsIPointOnLine( mP2, org.mP1, org.mP2, minlen ) )
        return;

      // reverse is true when mP2 lies nearer the line's start. Example: (0,0)-(10,0) with mP1
      // (3,0) and mP2 (7,0) gives dot 40, not reversed, so the pieces are (0,0)-(3,0) and
      // (7,0)-(10,0); picking the points the other way round gives the same pieces.
      bool reverse = BeaverDll.Common.VecXY.Dot( org.mP2 - org.mP1, mP2 - mP1 ) < 0.0;

      if ( reverse )
        org.mP2 = mP2;
      else
        org.mP2 = mP1;

      // Replace returns the layer holding the line, used both for the undo records and for adding
      // the second piece.
      d2D.LayerObjects lo = ( (d2D.D2DGraphics)mChildView.graphics2D ).thePartialObjs.
        Replace( ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs[0], org );


      UndoBaseObj ubo = new UndoBaseObj();
      ubo.AddPartial( new UndoObj2D( ( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs[0], eUndoTyp.Replace, org, lo ) );

      // A fresh clone of the unchanged original supplies the second piece's far endpoint.
      org = (d2D.Line2D)( (d2D.D2DGraphics)mChildView.graphics2D ).TheBoxObjs[0].Clone();
      if ( reverse )
        org.mP1 = mP1;
      else
        org.mP1 = mP2;
      lo.Add( org );

      // The new piece is recorded as a Place with no previous object, so both edits undo together.
      ubo.AddPartial( new UndoObj2D( null, eUndoTyp.Place, org, lo ) );
      mMdiParent.AddUndo( ubo );

      mChildView.Repaint2D();
    }
    #endregion

  }
}

/*
 * Builds one or more polylines from clicked cursor points and passes them to the curved-face
 * dialog. Mouse moves store the running cursor point and redraw a rubber-band preview through
 * DrawPoints, and left clicks append that point to mPoints. Right clicks open a context menu whose
 * handlers step back, close the current polyline into mLines, or finish. Finishing hands mLines to
 * CreateCurvedFaceDlg and resets both lists. mStep, mPoints, mLines and mWorldPoint are shared
 * with the derived command, which replaces the click handling and supplies plane-projected points
 * through mSelPoint1.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;

using static BeaverDll.Common.Globals;
using System.Collections.Generic;
using System.Drawing;
using BeaverDll.View3D.XModel;

namespace Beaver.Commands.Generell
{
    class CmdCreateCurvedFace : CmdMdiBase
    {
        /// <summary>
        /// Points of the polyline being drawn; null until the first click after SetStepOne, which
        /// drops it without touching finished polylines.
        /// </summary>
        protected List<VecXYZ> mPoints;
        /// <summary>
        /// Finished polylines collected by the New line and Finish menu items; each entry is the
        /// point list object itself, so mPoints is replaced rather than cleared afterwards.
        /// </summary>
        protected List<List<VecXYZ>> mLines;
        /// <summary>
        /// Cursor point from the latest mouse move; clicks are ignored while it is null.
        /// </summary>
        protected VecXYZ mWorldPoint;
        internal CmdCreateCurvedFace(MDIParent parent, string cmdText) : base(parent)
        {
            mTextFunction = cmdText;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("CreateCurvedFace");
            // Sets the pick type the model cache uses, before the first mouse move reads a cursor
            // point.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickFaceObjPoint;
            // Virtual call: for the derived command this already runs its override, before that
            // constructor has set its own texts.
            SetStepOne();
        }
        protected virtual void SetStepOne()
        {
            mMdiParent.ContextMenuStrip = null;
            mStep = 1;
            ShowCurrendStatus();
            mWorldPoint = null;
            // Only the polyline in progress is dropped; mLines keeps earlier polylines, which is
            // how New line starts another one.
            mPoints = null;
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                // In the derived command this return only ends the base part, since that override
                // carries on after calling this method.
                if (mStep != 1)
                    return;

                if (mChildView.IsBeingDragged == true)
                    return;

                mWorldPoint = new VecXYZ();
                Get_RunningCursorPoint(ref mWorldPoint);
                DrawPoints();                
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                base.OnContainerClick(sender, e);
                // The derived command calls this method first and then handles clicks itself, so
                // without this return each of its clicks would also be handled here.
                if (mStep != 1 || this is CmdCreateCurvedFaceWithLines)
                    return;               

                if (mMouseButtonRigth == true)
                {
                    // With points present the menu offers going back and finishing; with none, the
                    // preview is cleared and the command is left.
                    if (mPoints != null && mPoints.Count != 0)
                    {
                        ShowContextMenu();
                    }
                    else
                    {
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.ClearRunningObjs();
                        mMdiParent.view.RefreshRunnings();
                        mMdiParent.view.RefreshBoxes();
                        mMdiParent.SetOneCommandBack(mChildView);
                    }
                    return;
                }
                if (mWorldPoint == null)
                    return;
                if (mPoints == null)
                    mPoints = new List<VecXYZ>();
                if (mPoints.Count == 0)
                {
                    mPoints.Add(mWorldPoint);
                    return;
                }
                // Stores the same object as mWorldPoint; a new VecXYZ is made on each mouse move,
                // so later moves do not change stored points.
                mPoints.Add(mWorldPoint);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        protected void DrawPoints()
        {
            try
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                // The rubber band ends at the cursor point, or at mSelPoint1 when the derived
                // command has projected the cursor onto its plane; that point is drawn blue.
                VecXYZ nextLine = mWorldPoint;
                if (mWorldPoint != null)
                    AddRuningCursorObj(mWorldPoint, Color.Red);
                if (mSelPoint1 != null)
                {
                    nextLine = mSelPoint1;
                    AddRuningCursorObj(mSelPoint1, Color.Blue);
                }
                if (mPoints != null)
                {
                    for (int i = 0; i < mPoints.Count; i++)
                    {
                        VecXYZ theSecond = null;
                        // Each point joins the next and the last joins the rubber-band end, so
                        // three points give the segments 0–1, 1–2 and 2–cursor.
                        if (i == mPoints.Count - 1)
                            theSecond = nextLine;
                        else
                            theSecond = mPoints[i + 1];
                        if (theSecond != null)
                            CmdMdiBase.AddRunningLine(mMdiParent, mPoints[i], theSecond, Color.Red);
                    }
                    // A closing segment back to the first point previews the outline, only while
                    // no polyline is finished and the end lies more than 0.01 from the first
                    // point.
                    if (nextLine != null && mPoints.Count > 0 && mPoints[0].GetDistanceTo(nextLine) > 0.01)
                    {
                        if (mLines == null || mLines.Count == 0)
                            CmdMdiBase.AddRunningLine(mMdiParent, mPoints[0], nextLine, Color.Red);
                    }
                }
                if (mLines != null)
                {
                    // Finished polylines are drawn open, without a closing segment.
                    for (int i = 0; i < mLines.Count; i++)
                        for (int j = 0; j < mLines[i].Count - 1; j++)
                            CmdMdiBase.AddRunningLine(mMdiParent, mLines[i][j], mLines[i][j + 1], Color.Red);
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        /// <summary>
        /// A fresh menu is built on each call and handlers are attached by position: with
        /// withNewLine the items are Back, New line, Finish at indices 0–2, otherwise Back and
        /// Finish at 0–1.
        /// </summary>
        protected void ShowContextMenu(bool withNewLine = false)
        {
            mMdiParent.ContextMenuStrip = new ContextMenuStrip();
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Zurueck"));
            if (withNewLine == true)
                mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("NewLine"));
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Fertig"));
            ((ToolStripMenuItem)mMdiParent.ContextMenuStrip.Items[0]).Click += new EventHandler(mnuGoBack_Click);
            if (withNewLine == true)
            {
                ((ToolStripMenuItem)mMdiParent.ContextMenuStrip.Items[1]).Click += new EventHandler(mnuNewLine_Click);
                ((ToolStripMenuItem)mMdiParent.ContextMenuStrip.Items[2]).Click += new EventHandler(mnuFinish_Click);
            }
            else
                ((ToolStripMenuItem)mMdiParent.ContextMenuStrip.Items[1]).Click += new EventHandler(mnuFinish_Click);
            // Converts the mouse position to client and back to screen coordinates, so the menu
            // opens at the cursor.
            mMdiParent.ContextMenuStrip.Show(mChildView.PointToScreen(mChildView.PointToClient(Control.MousePosition)));
            mMdiParent.ContextMenuStrip.Refresh();
            // The menu stays open after Show; clearing the property detaches it from the parent
            // again.
            mMdiParent.ContextMenuStrip = null;
        }
        private void mnuNewLine_Click(object sender, EventArgs e)
        {
            try
            {
                if (mLines == null)
                    mLines = new List<List<VecXYZ>>();
                // mLines is created even when the list is too short to store; a polyline needs at
                // least two points here.
                if (mPoints == null || mPoints.Count < 2)
                    return;
                mLines.Add(mPoints);
                // Starts a new list for the next polyline; in the derived command this also drops
                // the reference plane, so a new height is asked for.
                SetStepOne();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        protected void mnuGoBack_Click(object sender, EventArgs e)
        {
            try
            {
                // With no points left, going back in step two returns to step one, otherwise the
                // command ends.
                if (mPoints == null || mPoints.Count == 0)
                {
                    if (mStep == 2)
                    {
                        SetStepOne();
                        return;
                    }
                    mMdiParent.CommandsClear();
                    return;
                }
                // Removes only the most recent point; the next DrawPoints shows the shorter
                // polyline.
                mPoints.RemoveAt(mPoints.Count - 1);
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        protected void mnuFinish_Click(object sender, EventArgs e)
        {
            try
            {
                if (mPoints == null || mPoints.Count == 0)
                {
                    if (mLines == null || mLines.Count == 0)
                    {
                        mMdiParent.CommandsClear();
                        return;
                    }                    
                }
                // The current polyline needs at least three points to finish; with fewer, the
                // click does nothing and drawing continues.
                if (mPoints.Count < 3)
                    return;
                if (mLines == null)
                    mLines = new List<List<VecXYZ>>();
                if (mPoints.Count > 2)
                    mLines.Add(mPoints);
                if (mLines.Count == 0)
                {
                    mMdiParent.CommandsClear();
                    return;
                }
                // Step three while the modal dialog is open keeps the step-one mouse handling from
                // drawing.
                mStep = 3;
                Beaver.Forms.Generell.CreateCurvedFaceDlg dlg = new Forms.Generell.CreateCurvedFaceDlg(mMdiParent, mLines);
                dlg.ShowDialog();               
                // After the dialog both lists are dropped, so the next click starts a new set of
                // polylines in step one.
                mLines = null;
                mPoints = null;
                mStep = 1;
            }          
            catch (Exception ex) { Globals.AddError(ex); }
            finally
            {
                // Clears the menu from the parent on every exit path, including errors and early
                // returns.
                mMdiParent.ContextMenuStrip = null;
            }
        }
    }
}

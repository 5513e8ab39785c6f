/*
 * Builds a 2D polygon, polyline or curve from clicked points. The first left click starts the
 * point list, and each later click goes through AddPoint. Every mouse move rebuilds a preview
 * object from the collected points plus the cursor point. A right click steps back; with more than
 * one point it opens a small menu whose finish entry turns the last preview object into the final
 * object and records a Place undo. When the parameter dialog is on, AddPoint opens it modally, and
 * its preview hooks move the cursor point through RefreshPolygon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DoubleEdit;

using BeaverDll.Common;
using BeaverDll.View2D;

using Beaver;
using Beaver.Undo;
using Beaver.Commands;
using Beaver.Forms;

namespace Beaver.Commands
{
    public class CmdCreatePolygon2D : CmdCreateObj2D
    {
        /// <summary>
        /// Set while AddPoint holds the parameter dialog; RefreshPolygon reads the entered length
        /// and angle from it, so it only works while this field is set.
        /// </summary>
        private AuxLineParaDlg mParams;
        /// <summary>
        /// Fixed vertices so far, without the cursor point; both the preview and the final object
        /// copy from this list.
        /// </summary>
        private List<VecXY> mPoints;
        private bool mbClosed;
        private bool mbCurved;

        public CmdCreatePolygon2D(MDIParent parent, bool bClosed, bool bCurved) : base(parent)
        {
            // A closed shape takes the polygon caption even when bCurved is set; only open shapes
            // choose between the polyline and curve captions.
            if (bClosed)
            {
                mTextFunction = parent.menuItemPolygon2D.Text;
            }
            else if (bCurved == false)
            {
                mTextFunction = parent.menuItemPolyline2D.Text;
            }
            else
            {
                mTextFunction = parent.menuItemCurve2D.Text;
            }
            // Both steps prompt for a point.
            mTextStep1 = mTextStep2 = parent.StrMan.sel.Pt_Sel;
            mPoints = new List<VecXY>();
            this.mbClosed = bClosed;
            mbCurved = bCurved;
            SetStep1();
        }

        /// <summary>
        /// Ein ContextMenu an der Mausposition anzeigen
        /// </summary>
        private void ShowContextMenu()
        {

            // A fresh strip is built each time, so handlers from an earlier menu stay on the old
            // strip; Items[0] must remain the back entry and Items[1] the finish entry to match
            // the handlers wired below.
            mMdiParent.ContextMenuStrip=(new ContextMenuStrip());
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Zurueck"));
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Fertig"));

            mMdiParent.ContextMenuStrip.Items[0].Click += new System.EventHandler(mnuGoBack_Click);
            mMdiParent.ContextMenuStrip.Items[1].Click += new System.EventHandler(mnuFinish_Click);

            // Converting the mouse position to client coordinates and back yields the cursor's
            // current screen position.
            mMdiParent.ContextMenuStrip.Show(mChildView.PointToScreen(mChildView.PointToClient(Control.MousePosition)));
            mMdiParent.ContextMenuStrip.Refresh();
        }

        private void mnuGoBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The menu is only offered with at least two points, so at least one point remains
                // after the removal. The right click that opened the menu lowered mStep from 2 to
                // 1, and incrementing it returns to point entry.
                mPoints.RemoveAt(mPoints.Count - 1);
                mMdiParent.ContextMenuStrip=(null);
                mStep++;

            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        private void mnuFinish_Click(object sender, EventArgs e)
        {
            try
            {
                // The last running object is the preview built in OnContainerMouseMove and is
                // reused as the final object; the cast holds for all variants, because Polyline2D
                // and Curve2D derive from Polygon2D.
                Polygon2D obj = (Polygon2D)mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
                // The geometry comes from the point list and not from the preview's own array, so
                // the cursor point that the preview carried as its extra last vertex is dropped.
                obj.partialGraphics=(mGraphic);
                obj.mPoints = new VecXY[mPoints.Count];
                mPoints.CopyTo(obj.mPoints);
                
                if (mbClosed)
                {
                    // Only closed polygons get a width and a rotation; the angle is taken from the
                    // first edge and stored as 360 minus it.
                    obj.mWidth = VecXY.ComputePolygonWidth(ref obj.mPoints);
                    obj.mAngle = 360 - (float)VecXY.ComputeLineAngle(obj.mPoints[0], obj.mPoints[1], true);
                }
                mChildView.graphics2D.theExtObjs.Add(obj); //Objekt hinzufügen

                // One undo entry with a single Place partial, so the new object can be taken out
                // again in one step.
                UndoBaseObj undo = new UndoBaseObj();
                UndoObj2D undoObj2d = new UndoObj2D(obj, eUndoTyp.Place, obj, mChildView.graphics2D.theExtObjs);
                undo.AddPartial(undoObj2d); //Undo Stack
                mMdiParent.AddUndo(undo); //Undo in StatusBar anzeigen

                
                mMdiParent.ContextMenuStrip=(null);
                mChildView.RefreshAll(false);

                // Clearing the points and calling SetStep1 leaves the command active for the next
                // shape.
                mPoints.Clear();
                SetStep1();
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            try
            {
                if (mMouseButtonMiddle == true)
                {
                    return; //damit eine Polygon beendet wird!
                }
                if (mMouseButtonRigth == true)
                {
                    // A right click lowers the step first. From 1 it reaches 0 and the command is
                    // reset. From 2 it reaches 1: with two or more points the back/finish menu
                    // opens, and a single point is discarded.
                    switch (--mStep)
                    {
                        case 0:
                            ResetCommand();
                            break;
                        case 1:
                            if (mPoints.Count > 1)
                            {
                                ShowContextMenu();
                            }
                            else
                            {
                                mPoints.Clear();
                            }
                            break;
                    }
                }
                else
                {
                    if (mStep == 1)
                    {
                        // The first left click only seeds the list with the snapped point; later
                        // clicks pass through AddPoint's distance, dialog and duplicate checks.
                        mStep = 2;
                        ShowCurrendStatus();
                        mPoints.Add(mP1);
                    }
                    else
                    {
                        AddPoint();
                    }
                }
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);

                // No preview is drawn while panning, while the right button is down, or past the
                // point-entry steps.
                if (mChildView.IsBeingDragged || mMouseButtonRigth || mStep > 2)
                    return; //kein RunningObj anzeigen

                mChildView.ClearRunningObjs();
                switch (mStep)
                {
                    case 1: GetRunningPoint1(); break;
                    case 2:
                        GetRunningPoint1();
                        if (mP1 != null) //Schritt 2 ohne Punkt ist möglich bei Polylinie!
                        {
                            // Example: with three fixed points the preview gets four. The fourth
                            // is mP1 itself, which RefreshPolygon later moves in place.
                            VecXY[] pts = new VecXY[mPoints.Count + 1];
                            mPoints.CopyTo(pts);
                            pts[mPoints.Count] = mP1;

                            // Closed shapes use draw format 2 and open ones format 0. Whatever
                            // object is added last here is the one that mnuFinish_Click and
                            // RefreshPolygon cast back.
                            if (mbClosed)
                                mChildView.graphics2D.theRunningObjs.Add(new Polygon2D(null, mChildView.graphics2D.mDrawFormats.mList[2], pts));
                            else if (!mbCurved)
                                mChildView.graphics2D.theRunningObjs.Add(new Polyline2D(null, mChildView.graphics2D.mDrawFormats.mList[0], pts));
                            else
                                mChildView.graphics2D.theRunningObjs.Add(new Curve2D(null, mChildView.graphics2D.mDrawFormats.mList[0], pts));
                        }
                        break;
                }
                mChildView.RefreshRunnings();
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        public override void ShowCurrendStatus()
        {
            // The F4 on/off suffix is only appended for straight-edged shapes; the else below
            // holds that whole on/off branch.
            if (mbCurved) //Parameter Dlg nicht möglich!
            {
                mMdiParent.SetStatusBarText_Function(mTextFunction);
            }
            else
                if (mbShowDlg == true)
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-on"));
                }
                else
                {
                    mMdiParent.SetStatusBarText_Function(mTextFunction + " - " + mMdiParent.StrMan.FindStringByKey("F4-off"));
                }

            // The optional extra hint is shown in parentheses after the step text.
            if (mTextStepExt != null && mTextStepExt.Length > 0)
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep) + " ( " + mTextStepExt + " )");
            }
            else
            {
                mMdiParent.SetStatusBarText_ToDo(getStepText(mStep));
            }
        }

        /// <summary>
        /// Both preview hooks do the same thing: they place the cursor point from the dialog's
        /// current length and angle.
        /// </summary>
        public override void RefreshPreview1(double disInMeter)
        {
            RefreshPolygon();
        }
        public override void RefreshPreview2(double disInMeter)
        {
            RefreshPolygon();
        }

        //Punkt zu der Polylinie oder Polygon "einfügen"
        private void AddPoint()
        {
            try
            {
                // mPoints holds at least the first point here, because AddPoint is only reached
                // after step 1 has added it.
                VecXY ptLast = mPoints[mPoints.Count - 1];
                double dis = (mP1 - ptLast).Length();
                // Points closer than 0.00005 to the last one are ignored, which also keeps the
                // division below away from zero.
                if (dis < 0.00005)
                    return;

                // Acos only yields 0 to pi, so a downward segment is mirrored into the range pi to
                // 2 pi. Example: dx = 0 and dy = -1 give acos(0) = pi/2, then 2 pi - pi/2 = 3
                // pi/2, which is passed on as 270 degrees.
                double angle = Math.Acos((mP1.X - ptLast.X) / dis);
                if (mP1.Y - ptLast.Y < 0)
                    angle = (Math.PI * 2) - angle;

                if (mbShowDlg)
                {
                    // The length goes to the dialog as dis * mMasure * 100 and the angle in
                    // degrees, and RefreshPolygon applies the inverse conversion. ShowDialog
                    // blocks until the dialog closes; the using disposes it but leaves the field
                    // set for the isOK check below.
                    using (mParams = new AuxLineParaDlg(this, dis * mGraphic.mMasure * 100, angle / Math.PI * 180.0, mMdiParent.StrMan.FindStringByKey("Laenge"), mMdiParent.StrMan.FindStringByKey("Angles"), eMeasureTyp.Distance))
                    {
                        mParams.ShowDialog(mMdiParent.ActiveChild);
                    }
                }

                //hier kann auch mParams null sein bei abschalten des Dlg - F4 !!
                if (mParams == null || mParams.isOK)
                {
                    //Poylgone dürfen nicht mehrfach gleiche Punkte haben!
                    if (mbClosed)
                    {
                        // The check covers every earlier vertex, with a tolerance of 0.0001 on
                        // each axis.
                        foreach (VecXY vec in mPoints)
                        {
                            if (Math.Abs(mP1.X - vec.X) < 0.0001 &&
                                Math.Abs(mP1.Y - vec.Y) < 0.0001)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Open shapes only compare against the last vertex, so a polyline may
                        // revisit earlier points.
                        VecXY vec = mPoints[mPoints.Count - 1];
                        if (Math.Abs(mP1.X - vec.X) < 0.0001 &&
                            Math.Abs(mP1.Y - vec.Y) < 0.0001)
                        {
                            return;
                        }
                    }

                    // RefreshPolygon may already have moved mP1 while the dialog was open, so the
                    // stored point reflects the entered values.
                    mPoints.Add(mP1);
                }
                if (mParams != null)
                {
                    mParams.Dispose();
                    // Resetting the field to null makes the next call with the dialog switched off
                    // take the mParams == null path, instead of reading an old isOK.
                    mParams = null;
                }
            }
            catch (Exception err)
            {
                BeaverDll.Common.Globals.AddError(err);
            }
        }

        private void RefreshPolygon()
        {
            // The last running object is the preview. Its second-to-last vertex is the last fixed
            // point, and its last vertex is the cursor point.
            Polygon2D polygon = (Polygon2D)mChildView.graphics2D.theRunningObjs[mChildView.graphics2D.theRunningObjs.Count - 1];
            VecXY vec = polygon.mPoints[polygon.mPoints.Length - 2];
            // This inverts AddPoint's conversion: with mMasure = 1, a distance of 250 becomes 2.5
            // units. The angle is converted from degrees to radians.
            double dis = (double)mParams.mDistance / mGraphic.mMasure * 0.01;
            double angle = mParams.mDistance2 * Math.PI / 180;

            // Example: last point (1, 1) and 2.5 units at 90 degrees give mP1 = (1, 3.5).
            mP1.X = vec.X + dis * Math.Cos(angle);
            mP1.Y = vec.Y + dis * Math.Sin(angle);

            // The preview's last vertex is overwritten in place, then only the running objects are
            // redrawn.
            vec = polygon.mPoints[polygon.mPoints.Length - 1];
            vec.X = mP1.X;
            vec.Y = mP1.Y;

            mChildView.RefreshRunnings();
        }
    }
}

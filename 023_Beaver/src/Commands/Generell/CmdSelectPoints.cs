/*
 * Lets the user snap to points in the 3D view and collects them in a list. CmdSelectPoints gathers
 * a set number of distinct points on left clicks. It then pops its command entry and passes the
 * list to CmdFinished subscribers. Right clicks undo the last point or, on an empty list, cancel.
 * CmdSelectPointToExport gathers any number of points and offers back and finish through a context
 * menu; finishing writes them to a text file, places them as point components in the NC tree and
 * fires its CmdFinished action. Both redraw a preview of the picked points on every mouse move.
 */
using Beaver;
using Beaver.Commands;
using Beaver.Common;
using Beaver.Forms.Dxf_Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Beaver.Commands.Generell
{
    public class CmdSelectPoints : CmdMdiBase
    {
        /// <summary>
        /// Picked points in click order. The preview draws them as a polyline, and CmdFinished
        /// receives this same list instance.
        /// </summary>
        internal List<VecXYZ> mPts;
        private Form mParentForm;
        protected D3DSolidModel mModel;
        public event CmdFinishedSelectHandler CmdFinished;
        /// <summary>
        /// Number of points after which picking finishes; set by the constructors from pCnt.
        /// </summary>
        private int mPntCnt = 1;
        public CmdSelectPoints(MDIParent parent, String commandText, int pCnt) : base(parent)
        {
            mTextFunction = commandText;
            mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
            mPntCnt = pCnt;
            mPts = new List<VecXYZ>();
            // Switches the pick type held in the shared model cache to model nets before any point
            // is snapped.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ModelNets;
            mStep = 1;
            ShowCurrendStatus();
        }
        /// <summary>
        /// Same as the other constructor, but also keeps a parent form that is brought back to the
        /// front when the command is cancelled with no points.
        /// </summary>
        public CmdSelectPoints(MDIParent parent, String commandText,Form parentForm, int pCnt) : base(parent)
        {
            this.mParentForm = parentForm;
            mTextFunction = commandText;
            mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
            mPntCnt = pCnt;
            mPts = new List<VecXYZ>();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ModelNets;
            mStep = 1;
            ShowCurrendStatus();
        }

        //Event"Container.MouseMove"
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                // No preview is built while the view is being dragged.
                if (mChildView.IsBeingDragged)
                {
                    return;
                }
                
                //Clear Runnings
                mMdiParent.view.ClearRunningObjs();
                //Runnings snappen auf die nächsten Welt-Punkte.
                VecXYZ pt = null;
                // The previous preview has just been cleared, so the whole preview is rebuilt from
                // scratch on every move: the snapped cursor point in red, then the picked points.
                Get_RunningCursorPoint(ref pt);
                if (pt != null)
                {
                    AddRuningCursorObj(pt,Color.Red);
                }
                if (mPts.Count > 0)
                {
                    // Red segments join consecutive points and each point gets a blue cross. With
                    // three points the loop draws segments 0-1 and 1-2 and crosses 0 and 1, and
                    // the cross for point 2 is added after the loop.
                    for (int n = 0; n < mPts.Count - 1; n++)
                    {
                        AddRunningLine(mMdiParent, mPts[n], mPts[n + 1], Color.Red);
                        AddRunningCross(mMdiParent, mPts[n],Color.Blue);
                    }
                    AddRunningCross(mMdiParent, mPts[mPts.Count - 1],Color.Blue);
                }
                //RunningBoxen anzeigen
                mMdiParent.view.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        public override void OnContainerMouseUp(object sender, MouseEventArgs e)
        {
            // A button release that ends a drag is ignored.
            if (mChildView.IsBeingDragged)
            {
                return;
            }
		    switch (e.Button)
            {
                case MouseButtons.Right:
                    // Right click with no points cancels: mnuGoBack_Click removes the command, and
                    // CmdFinished receives the empty list.
                    if (mPts.Count < 1)
                    {
                        mMdiParent.view.ClearRunningObjs();
                        mnuGoBack_Click();
                        if (CmdFinished != null)
                        {
                            CmdFinished(mPts);
                        }
                        return;
                    }
                    // Otherwise a right click undoes the last point. If the target count had been
                    // reached, it drops back to step 1 so the next left click adds a point again.
                    mPts.RemoveAt(mPts.Count - 1);
                    if (mStep == 2) { mStep = 1; }
                    break;
			    case MouseButtons.Left:
                    switch (mStep)
                    {
                        case 1:
                            SetFirstStep();
                            break;
                        case 2:
                            SetSecondStep();
                            break;
                        // Any step other than 1 or 2 ends the command like a cancel and reports
                        // the current list.
                        default:
                            mnuGoBack_Click();
                            if (CmdFinished != null)
                            {
                                CmdFinished(mPts);
                            }
                            break;
                    }
			        break;
                // Other buttons return early, so the status text is not refreshed.
                default:
                    return;
		    }
            ShowCurrendStatus();
        }
        private void mnuGoBack_Click()
        {
            try
            {
                // With no points, the last entry of mCommands is popped and the main window goes
                // fully transparent while any parent form is made visible and top-most. Otherwise
                // only the last point is removed.
                if (mPts.Count < 1)
                {
                    mMdiParent.mCommands.RemoveAt(mMdiParent.mCommands.Count - 1);
                    mMdiParent.ContextMenuStrip = null;
                    if (mParentForm != null)
                    {
                        mMdiParent.Opacity = 0.0;
                        mParentForm.Opacity = 100.0;
                        mParentForm.TopMost = true;
                    }
                    return;
                }
                mPts.RemoveAt(mPts.Count - 1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void SetFirstStep()
        {
            try
            {
                VecXYZ pt = null;
                Get_RunningCursorPoint(ref pt);
                if (pt == null)
                {
                    return;
                }
                // A point that Contains reports as already picked is not added again, so clicking
                // the same snap point twice does not count toward mPntCnt.
                if (!mPts.Contains(pt))
                {
                    mPts.Add(pt);
                }
                // Finishing happens on the click that adds the last point. With pCnt 2, the first
                // click stores one point; the second makes Count equal 2, moves to step 2 and
                // calls SetSecondStep at once.
                if (mPts.Count == mPntCnt)
                {
                    mStep++;
                    SetSecondStep();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void SetSecondStep()
        {
            try
            {
                mMdiParent.view.ClearRunningObjs();
                // Pops the last commandList entry, but only while more than one remains.
                if (mMdiParent.commandList.Count > 1)
                {
                    mMdiParent.commandList.RemoveAt(mMdiParent.commandList.Count - 1);
                }
                // mStep stays 2 afterwards, so a further left click reaches this method again and
                // raises CmdFinished with the same list.
                if (CmdFinished != null)
                {
                    CmdFinished(mPts);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }

    /// <summary>
    /// Collects any number of snapped points for export. Unlike CmdSelectPoints it accepts
    /// duplicates and finishes only through the context menu.
    /// </summary>
    class CmdSelectPointToExport : CmdMdiBase
    {
        internal List<VecXYZ> mPts;
        private Form mParentForm;
        /// <summary>
        /// Invoked without arguments from the finally block of mnuFinish_Click, so it fires on
        /// every finish attempt, including empty or cancelled ones.
        /// </summary>
        internal Action CmdFinished;
        /// <summary>
        /// Chooses the default file name, field separator and decimal handling in mnuFinish_Click,
        /// and whether each pick opens the coordinate dialog.
        /// </summary>
        private eExportType mExportTyp;
        public CmdSelectPointToExport(MDIParent parent, String commandText, eExportType typ) : base(parent)
        {
            mExportTyp = typ;
            mTextFunction = commandText;
            mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
            mPts = new List<VecXYZ>();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ModelNets;
            mStep = 1;
        }
        /// <summary>
        /// Overload that keeps a parent form. With that form set, mnuFinish_Click writes nothing,
        /// and going back with no points brings the form forward again.
        /// </summary>
        public CmdSelectPointToExport(MDIParent parent, String commandText, Form parentForm, eExportType typ) : base(parent)
        {
            mExportTyp = typ;
            this.mParentForm = parentForm;
            mTextFunction = commandText;
            mTextStep1 = mMdiParent.StrMan.sel.Pt_Sel;
            mPts = new List<VecXYZ>();
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ModelNets;
            mStep = 1;
            ShowCurrendStatus();
        }
        //Event"Container.Click
        public override void OnContainerClick(object sender, EventArgs e)
        {
            if (mChildView.IsBeingDragged)
            {
                return;
            }
            // A right click opens the back/finish menu instead of picking.
            if (isMouseButtonRigth)
            {
                ShowContextMenu();
                return;
            }

            VecXYZ pt = null;
            Get_RunningCursorPoint(ref pt);
            // Every snapped point is appended, even if already in the list. For one export type
            // the coordinates are also shown in a modal XYZDlg before the click returns.
            if (pt != null)
            {
                mPts.Add(pt);
                if (mExportTyp == eExportType.TosCad)
                {
                    XYZDlg dlg = new XYZDlg(pt.X, pt.Y, pt.Z);
                    dlg.ShowDialog();
                }
            }
        }

        //Event"Container.MouseMove"
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnContainerMouseMove(sender, e);
                if (mChildView.IsBeingDragged)
                {
                    return;
                }
                
                //Clear Runnings
                mMdiParent.view.ClearRunningObjs();
                //Runnings snappen auf die nächsten Welt-Punkte.
                VecXYZ pt = null;
                Get_RunningCursorPoint(ref pt);
                if (pt != null)
                {
                    AddRuningCursorObj(pt, Color.Red);
                }
                if (mPts.Count > 0)
                {
                    // Same preview as in CmdSelectPoints: red segments between consecutive points
                    // and a blue cross on each.
                    for (int n = 0; n < mPts.Count - 1; n++)
                    {
                        AddRunningLine(mMdiParent, mPts[n], mPts[n + 1], Color.Red);
                        AddRunningCross(mMdiParent, mPts[n], Color.Blue);
                    }
                    AddRunningCross(mMdiParent, mPts[mPts.Count - 1], Color.Blue);
                }
                //RunningBoxen anzeigen
                mMdiParent.view.RefreshRunnings();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void CreatePointsInRaltalia()
        {
            try
            {
                // Nothing is created for a null or empty list.
                if (mPts == null || mPts.Count == 0)
                {
                    return;
                }
                // Creates a logical node, named by the Punkte string, under the current build
                // section and gives it machine number 20001. Every point is placed below it.
                mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.project.CurrentBuildSectionID);
                int logicID = mMdiParent.NcTree.NODE_CreateLogicalClient(mMdiParent.StrMan.FindStringByKey("Punkte"));
                mMdiParent.NcTree.NODE_SetAsCurrent(logicID);
                mMdiParent.NcTree.NODE_SetMachineNumber(20001);
                int cnt = 0;
                foreach (var pt in mPts)
                {
                    cnt++;
                    // The logical node is made current again before each placement, so every point
                    // is placed under it whatever the previous iteration left current.
                    mMdiParent.NcTree.NODE_SetAsCurrent(logicID);
                    mMdiParent.NcTree.SetPlacingTyp(false);
                    if (mMdiParent.NcTree.NODE_SelectComponent("POINT"))
                    {
                        // Coordinates are multiplied by 100, and the second position lies 10 units
                        // higher in Z. A point at (1.5, 2, 0.3) is placed from (150, 200, 30) to
                        // (150, 200, 40). Names are the Punkt string followed by 1, 2, ... in list
                        // order.
                        int id = mMdiParent.NcTree.NODE_PlaceComponent(mMdiParent.StrMan.FindStringByKey("Punkt") + cnt.ToString(),
                            new MCppLink.XYZW(pt.X * 100, pt.Y * 100, pt.Z * 100),
                            new MCppLink.XYZW(pt.X * 100, pt.Y * 100, pt.Z * 100 + 10),
                            0, 0, 0);
                        if (id > 0)
                        {
                            TreeCNC.SetComponentColor(mMdiParent.NcTree, id, Color.DarkGreen, 0);
                        }
                        // When the solid computes, each solid in the collection it creates is
                        // wrapped as an MBaseObj and added to the view; null objects are skipped.
                        if (mMdiParent.NcTree.SOLID_Compute(id))
                        {
                            int collectedSolids = mMdiParent.NcTree.SOLID_CollectionCreate(id);
                            if (collectedSolids > 0)
                            {
                                for (int i = 0; i < collectedSolids; ++i)
                                {
                                    MBaseObj obj = MBaseObj.CreateFromSolid(mMdiParent.NcTree, i);
                                    if (obj != null && mMdiParent != null)
                                    {
                                        mMdiParent.view.AddTesselObj(obj);
                                    }
                                }
                            }
                        }
                    }
                }
                // The view is refreshed once after all points are placed, then display filter
                // entry 70022 is switched on.
                mChildView.RefreshAll(false);
                mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(2, true, 70022);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void ShowContextMenu()
        {
            // A fresh menu is built on every right click; item 0 goes back and item 1 finishes.
            mMdiParent.ContextMenuStrip = new ContextMenuStrip();
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Zurueck"));
            mMdiParent.ContextMenuStrip.Items.Add(mMdiParent.StrMan.FindStringByKey("Fertig"));

            mMdiParent.ContextMenuStrip.Items[0].Click += new EventHandler(this.mnuGoBack_Click);
            mMdiParent.ContextMenuStrip.Items[1].Click += new EventHandler(this.mnuFinish_Click);

            // Converting the mouse position to client coordinates and back yields its screen
            // position, where the menu opens.
            mMdiParent.ContextMenuStrip.Show(mChildView.PointToScreen(mChildView.PointToClient(Control.MousePosition)));
            mMdiParent.ContextMenuStrip.Refresh();
        }

        private void mnuGoBack_Click(object sender, EventArgs e)
        {
            try
            {
                // With no points, going back clears the whole command stack, drops the menu and
                // restores any parent form. Otherwise it removes only the last point.
                if (mPts.Count < 1)
                {
                    mMdiParent.CommandsClear();
                    mMdiParent.ContextMenuStrip = null;
                    if (mParentForm != null)
                    {
                        mMdiParent.Opacity = 0.0;
                        mParentForm.Opacity = 100.0;
                        mParentForm.TopMost = true;
                    }
                    return;
                }
                mPts.RemoveAt(mPts.Count - 1);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected virtual void mnuFinish_Click(object sender, EventArgs e)
        {
            StreamWriter writer = null;
            try
            {
                // An empty list or a set parent form returns at once, but the finally block still
                // runs. The command is torn down and CmdFinished fires without a file being
                // written.
                if (mPts.Count < 1
                    || mParentForm != null)
                {
                    return;
                }

                // The default file name lies in the temp folder and depends on the export type;
                // the last name covers every type not tested before it.
                string path = System.IO.Path.GetTempPath();
                if (mExportTyp == eExportType.Hilti)
                {
                    path += "SendtoHilti.txt";
                }
                else if (mExportTyp == eExportType.Leica)
                {
                    path += "SendtoLeica.txt";
                }
                else
                {
                    path += "SendtoGeoMax.txt";
                }

                SaveFileDialog file = new SaveFileDialog();
                file.ShowHelp = true;
                file.FileName = path;
                file.InitialDirectory = Globals.mProgramPath;
                file.Filter = "(*.txt)|*.txt";

                // Cancelling the dialog also passes through finally, ending the command without
                // export.
                if (file.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                path = file.FileName;

                writer = new StreamWriter(path);
                int point = 0;
                string sep;
                // One export type separates fields with three spaces; all others use a semicolon.
                if (mExportTyp == eExportType.Leica)
                {
                    sep = "   ";
                }
                else
                {
                    sep = ";";
                }
                foreach (var pt in mPts)
                {
                    point++;
                    // Each line holds a 1-based running number followed by X, Y and Z, formatted
                    // by the current culture.
                    string line = point.ToString()
                        + sep
                        + pt.X.ToString()
                        + sep
                        + pt.Y.ToString()
                        + sep
                        + pt.Z.ToString();
                    // For one type, commas become periods. Under a culture with decimal commas,
                    // point 1 at (1.5, 2, 0.3) gives 1;1,5;2;0,3 and is written as 1;1.5;2;0.3.
                    // The separator here is a semicolon, so only decimal marks change.
                    if (mExportTyp == eExportType.GeoMax)
                    {
                        line = line.Replace(',', '.');
                    }
                    writer.WriteLine(line);
                }
                // After the lines are written, the points are also created in the tree, and the
                // preview is cleared.
                CreatePointsInRaltalia();
                mMdiParent.view.ClearRunningObjs();
                mMdiParent.view.RefreshRunnings();
                mMdiParent.view.UpdateSolidModel(true);
                return;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Whether the export succeeded, failed or returned early, the writer is closed,
                // commands and menu are cleared, boxes are removed and CmdFinished is invoked.
                if (writer != null)
                {
                    writer.Close();
                }
                mMdiParent.CommandsClear();
                mMdiParent.ContextMenuStrip = null;
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();
                if (CmdFinished != null)
                {
                    CmdFinished();
                }
            }
        }
    }
}

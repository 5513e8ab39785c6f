/*
 * Base for 3D object-editing commands and their extension tools. It holds the project tree, the
 * string manager, the solid model and a list of selected tree IDs whose selection boxes appear in
 * the MDI view. Its helpers build a horizontal reference plane at the current build section and
 * project a picked model edge into it, deriving a perpendicular reference direction shown as
 * running lines. They also cut a short segment from the current edge and look for roof-style
 * objects in a selection. One constructor attaches the tool to a parent command; another works
 * without a parent and creates a new StringManager or D3DSolidModel when null is passed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

using BeaverRes;
using BeaverDll;
using BeaverDll.View3D;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverDll.View2D;
using Beaver.Forms;
using Beaver.Undo;


namespace Beaver.Commands
{
    /*
     * Basisklasse für Kommandos und Hauswerkzeuge der 3D-Objektbehandlung
     * ---------------------------------------------------------------------
     * meldet sich im Container des Kommandos an, wodurch OnContainerMouse Down, Up, Move 
     * und OnKey Up,Down und OnClick geteilt werden (shared)
     * ---------------------------------------------------------------------
     * Kommandos (hier im Namensraum) sind wie folgt abgeleitet: CmdMdiBase/BaseCmd/CmdHowBase/CmdXXX
     * ---------------------------------------------------------------------
     * Hauswerkzeuge (in BeaverHow.dll) sind wie folgt abgeleitet: CmdMdiBase/BaseCmd/CmdHowBase/CmdExtensionYYY
     * ---------------------------------------------------------------------
     */


    public class CmdHowBase : CmdMdiBase
    {
        protected bool mbIsRoofStyleSelected;
        protected NCTreeStructW mProjectTree;
        bool mIsCalledFromNemetschek = false;

        protected StringManager mStrMan;

        /// <summary>
        /// Tree IDs of the currently selected objects. The selectedIDs property hands out a clone,
        /// so callers cannot change this list.
        /// </summary>
        protected intCollection mSelectIDs = new intCollection();

        /// <summary>
        /// Stays -1 until CheckForRoofStyleInSelectedObjs finds a roof-style object.
        /// </summary>
        protected int mRoofStyleIDToMove = -1;

        D3DSolidModel mModel;

        internal CmdHowBase(CmdMdiBase parentCmd)
            : base(parentCmd.Mdi)
        {
            mParentCmd = parentCmd;
            if (mParentCmd != null)
            {
                // Hands the new tool to the parent through OnCmdCreateHowBotton before the shared
                // references are copied from it.
                mParentCmd.OnCmdCreateHowBotton(this);
                mProjectTree = mParentCmd.Mdi.NcTree;
                mStrMan = mParentCmd.Mdi.StrMan;
                mModel = mParentCmd.Mdi.D3DModelCache;
            }
        }

        internal CmdHowBase()
        {
        }

        public CmdHowBase(NCTreeStructW tree, bool isCalledFromNemetschek, StringManager strMan, D3DSolidModel model)
        {
            mProjectTree = tree;
            if (strMan == null)
                mStrMan = new StringManager();
            else
                mStrMan = strMan;
            mIsCalledFromNemetschek = isCalledFromNemetschek;
            if (model == null)
                mModel = new D3DSolidModel();
            else
                mModel = model;
        }

        protected bool IsCalledFromNemetschek
        {
            get { return mIsCalledFromNemetschek; }
        }


        public D3DSolidModel Model { get { return mModel; } }

        /// <summary>
        /// Picking returns to edges, boxes and running objects are cleared and redrawn, and only
        /// then does the MDI parent step back one command.
        /// </summary>
        protected virtual void GoBack()
        {
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.Line;
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// Deletes the boxes for the stored IDs, refreshes the view only if any IDs were stored,
        /// and then empties the list.
        /// </summary>
        protected void ClearCurrentSelections()
        {
            ClearSelectedBoxes(Mdi, mSelectIDs);
            if (mSelectIDs.Count > 0)
                Mdi.view.RefreshBoxes();
            mSelectIDs.Clear();
        }

        /// <summary>
        /// Returns a segment 3 units long, 1.5 on each side of the point EqRay.SounderPoint gives
        /// for InterPoint on the current edge. Without a current edge it returns null.
        /// </summary>
        protected virtual EqRay ClippEdge(BeaverDll.Common.VecXYZ InterPoint)
        {
            if (mCurrentModelEdge == null)
                return null;

            VecXYZ dirToP1 = VecXYZ.Normalize(mCurrentModelEdge.Dir) * 1.5;
            VecXYZ anchorOnEdge = EqRay.SounderPoint(mCurrentModelEdge, InterPoint);
            return new EqRay(anchorOnEdge - dirToP1, anchorOnEdge + dirToP1);
        }

        /// <summary>
        /// Starts as a plane through the origin with normal +Z. If the current build section's node
        /// can be selected, the plane is moved to the point its matrix gives for MultPointX(0.0).
        /// It returns null after a logged exception.
        /// </summary>
        protected EqPlane GetRefplaneGlobal87()
        {
            try
            {
                EqPlane refPlane = new EqPlane(new VecXYZ(), new VecXYZ(0.0, 0.0, 1.0));
                int ID = mMdiParent.project.CurrentBuildSectionID;
                if (mMdiParent.NcTree.NODE_SetAsCurrent(ID))
                {
                    /* Matrix */
                    Matrix43 bsMat = new Matrix43(mMdiParent.NcTree.NODE_GetMatrix(ID));
                    refPlane.P = bsMat.MultPointX(0.0);
                }
                return refPlane;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        protected EqPlane GetRefplaneGlobalInMeter87()
        {
            try
            {
                EqPlane refPlane = new EqPlane(new VecXYZ(), new VecXYZ(0.0, 0.0, 1.0));
                int ID = mMdiParent.project.CurrentBuildSectionID;
                if (mMdiParent.NcTree.NODE_SetAsCurrent(ID))
                {
                    /* Matrix */
                    Matrix43 bsMat = new Matrix43(mMdiParent.NcTree.NODE_GetMatrix(ID));
                    refPlane.P = bsMat.MultPointX(0.0);
                }
                // Same plane as GetRefplaneGlobal87, scaled by 0.01 through EqPlane's
                // multiplication operator.
                return refPlane * 0.01;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return null;
            }
        }

        /// <summary>
        /// Builds a reference edge from the picked model edge, projects it and the picked point
        /// into refPlane, and returns the edge, a unit direction from the edge toward the point,
        /// and the point on the edge. It returns true even when no object or edge was found; in
        /// that case the ref arguments are left unchanged. It returns false only if a projection
        /// fails or an exception occurs.
        /// </summary>
        protected virtual bool Set_RunningReferenceEdgeInPlane(bool showArrow, EqPlane refPlane, ref EqRay theEdge, ref VecXYZ RefDir, ref VecXYZ SounderOnEdge)
        {
            try
            {
                MDIParent mParent = Mdi;
                MBaseObj obj = mParent.project.D3DModelCache.FindTesselObj(mCurrentTreeID);
                if (obj != null)
                {
                    EqRay ray = null;
                    if (mCurrentModelEdge != null)
                    {
                        if (obj.mFilterNumber != 70001)
                        {
                            ray = new EqRay(false, mCurrentModelEdge.Org, mCurrentModelEdge.Dir);
                        }
                        else
                        {   // bei den Flächen von Dachteilen ist die Richtung des Stahls wichtig
                            // For filter 70001 the ray runs from 2 units past the picked point
                            // back to 2 units before it, so its direction is opposite to the edge
                            // direction.
                            VecXYZ dirToP1 = VecXYZ.Normalize(mCurrentModelEdge.Dir) * 2.0;
                            ray = new EqRay(mCurrentInterPoint.P + dirToP1, mCurrentInterPoint.P - dirToP1);
                        }
                    }

                    if (ray != null)
                    {
                        // die gebildete Kantenline wird im Pickfenster in Blau angezeigt 
                        bool bTransformed = false;
                        // An edge with either end more than 0.001 off the plane is shown in blue
                        // in its original position and replaced by its projection.
                        if (refPlane.DistanceToPointAbs(ray.Org) > 0.001 || refPlane.DistanceToPointAbs(ray.NewP2) > 0.001)
                        {
                            Line3DObj line3d = new Line3DObj(ray, Color.Blue);
                            mParent.project.D3DModelCache.runningCollection.Add(line3d);
                            // Die Kantenline wird in die gewünschte Ebene projiziert
                            ray = EqPlane.GetRayProjection(refPlane, ray);
                            if (ray == null)
                            {
                                return false;
                            }
                            bTransformed = true;
                        }
                        VecXYZ projectedPoint = EqPlane.GetPointProjection(refPlane, mCurrentInterPoint.P);
                        if (projectedPoint == null)
                        {
                            return false;
                        }

                        // dirToProj runs from the edge to the projected picked point. Its length
                        // is near zero when the point lies on the edge line.
                        VecXYZ rEdgetP1 = EqRay.SounderPoint(ray, projectedPoint);
                        VecXYZ dirToProj = projectedPoint - rEdgetP1;
                        double len = dirToProj.Length();

                        if (ray.Dir.Length() > 0.001 || bTransformed)
                        {   // Zeigt die neue Kante an
                            if (len < 0.001) // die Fläche ist senkrecht zum Refplane (z.B Wände, Stützen)
                            {
                                VecXYZ kDir = new VecXYZ(ray.Dir); kDir.Normalize();
                                // The cross product of the plane normal and the edge direction
                                // lies in the plane and is perpendicular to the edge.
                                dirToProj = VecXYZ.Cross(refPlane.N, kDir);
                            }
                            dirToProj.Normalize();

                            Line3DObj line3d = new Line3DObj(ray, Color.Red);
                            mParent.project.D3DModelCache.runningCollection.Add(line3d);
                            if (showArrow)
                            {
                                // The arrow is 0.1 long and starts on the edge.
                                VecXYZ pAbs = rEdgetP1 + dirToProj * 0.1;
                                this.AddRunningArrowObj(rEdgetP1, pAbs);
                            }
                            theEdge = EqRay.Clone(ray);
                            RefDir = new VecXYZ(dirToProj);
                            SounderOnEdge = new VecXYZ(rEdgetP1);
                        }
                    }
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// The default returns null, which makes CheckForRoofStyleInSelectedObjs report false.
        /// Derived tools supply their selection here.
        /// </summary>
        protected virtual MObjCollection GetSelObjRef() { return null; }

        #region statische Hilfsfunktionen
        /// <summary>
        /// Returns true if at least one of the given IDs still had a box in the view and that box
        /// was deleted.
        /// </summary>
        public static bool ClearSelectedBoxes(MDIParent MDI, intCollection selectedIDs)
        {
            bool ret = false;
            foreach (intObj val in selectedIDs)
                if (MDI.view.FindBoxElement(val.mVal))
                {
                    MDI.view.DeleteBoxElement(val.mVal);
                    ret = true;
                }
            return ret;
        }

        /// <summary>
        /// Removes only the first matching entry and returns at once.
        /// </summary>
        protected void RemoveSelectionID(int treeID)
        {
            foreach (intObj ID in mSelectIDs)
            {
                if (ID.mVal == treeID)
                {
                    mSelectIDs.Remove(ID);
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing when the tool has no parent command.
        /// </summary>
        protected void SendStep(CmdHowBase sender)
        {
            if (mParentCmd != null)
                mParentCmd.OnSendStepTextExtension(sender);
        }

        public override intCollection selectedIDs
        {
            get { return mSelectIDs.Clone(); }
        }
        #endregion

        /// <summary>
        /// Wraps Get_RunningCursorPointsOnPlane, turning an exception into a logged error and a
        /// false result.
        /// </summary>
        protected bool GetPlacePoints(EqPlane refPlane, ref VecXYZ cursorWourld, ref VecXYZ planePoint)
        {
            try
            {
                return Get_RunningCursorPointsOnPlane(refPlane, ref cursorWourld, ref planePoint);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// The first object with filter 80101 or 80102 wins, and its tree ID is kept in
        /// mRoofStyleIDToMove.
        /// </summary>
        protected bool CheckForRoofStyleInSelectedObjs()
        {
            try
            {
                MObjCollection objs = GetSelObjRef();
                if (objs == null)
                    return false;
                foreach (MBaseObj obj in objs)
                    if (obj.filterNumber == 80101 || obj.filterNumber == 80102)
                    {
                        mRoofStyleIDToMove = obj.mTreeID;
                        return true;
                    }
                return false;
            }
            catch (System.Exception e)
            {
                Globals.AddError(e.Message);
                return false;
            }
        }
    }
}

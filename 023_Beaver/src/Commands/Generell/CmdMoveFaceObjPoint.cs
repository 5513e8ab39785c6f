/*
 * Moves one vertex of a face object by an offset confirmed in a dialog, with undo. Step one
 * highlights and selects a face object; InitPointObjs then loads its vertices into mObjPoints and
 * puts an X marker for each into the shared collision collection. Step two picks against those
 * markers, limited to the object's machine number, and step three tracks a target with a line from
 * the picked vertex. The step-three click finds the vertex index, asks for the offset, stores an
 * undo snapshot, moves the vertex in the NC tree, rebuilds the object and returns to step two.
 * Right clicks step back one stage, and from step one leave the command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Undo;
using BeaverDll.View3D.XModel;
using System.Drawing;

using static BeaverDll.Common.Globals;
using BeaverDll.View3D;

namespace Beaver.Commands.Generell
{
    class CmdMoveFaceObjPoint : CmdMdiBase
    {
        /// <summary>
        /// Vertices after the node matrix, in model units, which are 100 times the world units used
        /// for drawing; the index into this list is the vertex index given to
        /// NODE_MoveFaceObjPoint.
        /// </summary>
        private List<VecXYZ> mObjPoints;
        ~CmdMoveFaceObjPoint()
        {
            // The point markers live in the shared collision collection, so it is cleared when
            // step one starts, not when the command is collected.
            mMdiParent.D3DModelCache.ClearCollisionObjs();
        }
        /// <summary>
        /// Tree ID of the selected face object, -1 while none is selected.
        /// </summary>
        private int mSelFaceObjID = -1;

        //---------------------------------------------------------------------------
        internal CmdMoveFaceObjPoint(MDIParent parent, string cmdText) : base(parent)
        {
            mTextFunction = cmdText;
            GC.SuppressFinalize(this);
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea3d");
            mTextStep2 = "1. " + mMdiParent.StrMan.FindStringByKey("Pt-Sel");
            mTextStep3 = "2. " + mMdiParent.StrMan.FindStringByKey("Pt-Move");
            SetStepOne();
        }
        //---------------------------------------------------------------------------
        private void SetStepOne()
        {
            mSelFaceObjID = -1;
            mObjPoints = null;
            mStep = 1;
            // Drops the filter and markers of a previous object so step one can pick any face
            // object.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickFaceObjPoint;
            mMdiParent.D3DModelCache.ClearCollisionObjs();
            ShowCurrendStatus();
        }
        //---------------------------------------------------------------------------
        private void SetStepTwo()
        {
            mSelPoint1 = mSelPoint2 = null;
            // Limits picking to the selected node's machine number, which the markers carry as
            // filterNumber.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(mMdiParent.NcTree.NODE_GetMachineNumber(mSelFaceObjID));
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickFaceObjPoint;
            mStep = 2;
            ShowCurrendStatus();
        }
        //---------------------------------------------------------------------------
        private void SetStepThree()
        {
            // The filter is removed so the target in step three can be any point.
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
            mSelPoint2 = null;
            mStep = 3;
            ShowCurrendStatus();
        }
        //---------------------------------------------------------------------------
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // In step two the base handling is skipped, because picking runs here against the
            // marker collection instead.
            if (mStep != 2)
            {
                base.OnContainerMouseMove(sender, e);
            }
            try
            {
                if (mChildView.IsBeingDragged == true)
                    return;
                if (mStep == 2)
                    mChildView.Pick(ref mCurrentInterPoint, ref mCurrentModelPoint, ref mCurrentModelEdge,
                                    ref mCurrentObj2D, mMdiParent.D3DModelCache.collisionObjCollection);
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();

                // Step one only highlights a hovered node when it is a face object.
                if (mStep == 1)
                {
                    if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID) == true)
                        mMdiParent.view.SetBoxElement(mCurrentTreeID);
                }
                else if (mStep == 2)
                {
                    mSelPoint1 = null;
                    Get_RunningCursorPoint(ref mSelPoint1);
                    if (mSelPoint1 != null)
                        AddRuningCursorObj(mSelPoint1, Color.Red);
                }
                else if (mStep == 3)
                {
                    mSelPoint2 = null;
                    Get_RunningCursorPoint(ref mSelPoint2);
                    if (mSelPoint2 != null)
                    {
                        AddRuningCursorObj(mSelPoint2, Color.Red);
                        // Rubber band from the picked vertex to the target.
                        CmdMdiBase.AddRunningLine(mMdiParent, mSelPoint1, mSelPoint2, Color.Red);
                    }
                }
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        //---------------------------------------------------------------------------
        public override void OnContainerClick(object sender, EventArgs e)
        {
            base.OnContainerClick(sender, e);
            try
            {
                if (mMouseButtonRigth == true)
                {
                    // Right click: step one leaves the command, step two returns to object
                    // selection, step three returns to vertex picking.
                    if (mStep == 1)
                    {
                        mMdiParent.CommandsClear();
                        return;
                    }
                    if (mStep == 2)
                    {
                        SetStepOne();
                        return;
                    }
                    if (mStep == 3)
                    {
                        SetStepTwo();
                        return;
                    }
                }

                if (mStep == 1 && mCurrentTreeID == -1)
                    return;

                if (mStep == 1)
                {
                    if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID) == true)
                    {
                        mSelFaceObjID = mCurrentTreeID;
                        InitPointObjs();
                        SetStepTwo();
                    }
                }
                else if (mStep == 2)
                {
                    if (mSelPoint1 == null)
                        return;
                    SetStepThree();
                }
                else if (mStep == 3)
                {
                    if (mSelPoint2 == null)
                        return;
                    // mSelPoint1 is in world units, so it is scaled by 100 to match mObjPoints.
                    int idx = GetPointIdxFromList(mSelPoint1 * 100);
                    // The offset runs from the stored vertex, not the clicked point: vertex (250,
                    // 100, 0) is world (2.5, 1, 0), and target (2.7, 1, 0.3) gives (0.2, 0, 0.3),
                    // or (20, 0, 30) in model units after the next scaling.
                    VecXYZ delta = mSelPoint2 - (mObjPoints[idx] * 0.01);
                    // A world-unit copy goes to mSelPoint2 for the dialog previews, which draw it
                    // as an offset from mSelPoint1.
                    mSelPoint2 = new VecXYZ(delta);
                    delta = delta * 100;

                    Beaver.Forms.CopyComponentPlacingXYZDlg dlg = new Forms.CopyComponentPlacingXYZDlg(this, delta.X, delta.Y, delta.Z, false)
                    {
                        mDeltaCM = delta
                    };
                    dlg.ShowDialog();
                    // Cancelling keeps step three, so another target can be clicked.
                    if (dlg.canceled == true)
                        return;                   

                    UndoBaseObj mUB = new UndoBaseObj();
                    mUB.text = mTextFunction;
                    // The node is copied into the undo object before it is changed, so undo can
                    // replace it with the old state.
                    UndoNcTreeObj mUo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                    NCTreeStructW undoTree = new NCTreeStructW(false);
                    undoTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mSelFaceObjID);
                    mUo.AddPartialTree(undoTree, mSelFaceObjID, mSelFaceObjID);

                    // The offset is passed in model units, the same values the dialog showed.
                    mMdiParent.NcTree.NODE_MoveFaceObjPoint(mSelFaceObjID, idx, delta.X, delta.Y, delta.Z);

                    if (!mUo.disposed)
                        mUB.AddPartial(mUo);
                    if (!mUB.disposed)
                        mMdiParent.AddUndo(mUB);

                    // The tessellation is rebuilt from the changed node, and InitPointObjs then
                    // places markers at the moved positions before the next vertex is picked.
                    mMdiParent.view.DeleteTesselObj(mSelFaceObjID);
                    mMdiParent.view.CreateBoughObjects87(mSelFaceObjID);
                    mMdiParent.view.RefreshSolidModel(true);
                    InitPointObjs();
                    SetStepTwo();
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        //---------------------------------------------------------------------------
        private void InitPointObjs()
        {
            // Clears the collision collection first, so no markers of an earlier state remain,
            // then rebuilds the vertex list and one marker per vertex of mSelFaceObjID.
            try
            {
                List<XYZW> points = new List<XYZW>();
                List<XYZW> lines = new List<XYZW>();
                List<Face> faces = new List<Face>();

                mMdiParent.D3DModelCache.collisionObjCollection.Clear();
                int filterNumber = mMdiParent.NcTree.NODE_GetMachineNumber(mSelFaceObjID);
                if (mMdiParent.NcTree.NODE_GetFaceObj(mSelFaceObjID, points, lines, faces) == true)
                {
                    Matrix43 transMatrix = new Matrix43(mMdiParent.NcTree.NODE_GetMatrix(mSelFaceObjID));
                    mObjPoints = new List<VecXYZ>();
                    foreach (XYZW point in points)
                    {
                        // Vertex in model units; the marker below uses the same point scaled by
                        // 0.01 into world units.
                        mObjPoints.Add(transMatrix.MultPoint(point));
                        SymbolObj face = new SymbolObj();
                        VecXYZ realWorldpoint = transMatrix.MultPoint(point);
                        realWorldpoint *= 0.01;
                        // Two rays cross at the point, each spanning ±0.05 in Y and Z, forming an
                        // X marker.
                        face.mTheLines.Add(new EqRay(true, realWorldpoint.X, realWorldpoint.Y - 0.05, realWorldpoint.Z - 0.05, realWorldpoint.X, realWorldpoint.Y + 0.05, realWorldpoint.Z + 0.05));
                        face.mTheLines.Add(new EqRay(true, realWorldpoint.X, realWorldpoint.Y + 0.05, realWorldpoint.Z - 0.05, realWorldpoint.X, realWorldpoint.Y - 0.05, realWorldpoint.Z + 0.05));
                        face.filterNumber = filterNumber;
                        // Every marker carries the object's tree ID, not a vertex index; the
                        // vertex is found later by distance in GetPointIdxFromList.
                        face.mTreeID = mSelFaceObjID;
                        face.mMatrix = new Matrix43(0, 0, 1, 0, 1, 0, -1, 0, 0, realWorldpoint.X, realWorldpoint.Y, realWorldpoint.Z);

                        mMdiParent.D3DModelCache.collisionObjCollection.Add(face);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        //---------------------------------------------------------------------------
        public override void RefreshPreview1(double dParameter1)
        {
            // Dialog preview callbacks replace one component of the offset and redraw from
            // mSelPoint1.
            mSelPoint2.X = dParameter1;
            DrawLineAndPoint();
        }
        //---------------------------------------------------------------------------
        public override void RefreshPreview2(double dParameter2)
        {
            mSelPoint2.Y = dParameter2;
            DrawLineAndPoint();
        }
        //---------------------------------------------------------------------------
        public override void RefreshPreview3(double dParameter3)
        {
            mSelPoint2.Z = dParameter3;
            DrawLineAndPoint();
        }
        //---------------------------------------------------------------------------
        private void DrawLineAndPoint()
        {
            try
            {
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();
                AddRuningCursorObj(mSelPoint1, Color.Red);
                // Blue marks where the vertex lands after the offset.
                AddRuningCursorObj(mSelPoint1 + mSelPoint2, Color.Blue);
                CmdMdiBase.AddRunningLine(mMdiParent, mSelPoint1, mSelPoint1 + mSelPoint2, Color.Red);

                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        //---------------------------------------------------------------------------
        private int GetPointIdxFromList(VecXYZ pt)
        {
            try
            {
                // Returns the first vertex within 7.08 model units, not necessarily the nearest;
                // with no list, no point or no match the result is -1.
                if (mObjPoints != null && mObjPoints.Count > 0 && pt != null)
                {
                    for (int i = 0; i < mObjPoints.Count; i++)
                    {
                        if (pt.GetDistanceTo(mObjPoints[i]) < 7.08)
                            return i;
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
            return -1;
        }
    }
}

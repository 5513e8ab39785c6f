/*
 * Removes a face from a face object, together with its reversed twin when one sits next to it,
 * with undo. Step one highlights and selects a face object; InitCollisionCollection then fills the
 * shared collision collection with one triangle per face, tagged with its 1-based face index, and
 * picking is limited to the object's machine number. In step two moving the mouse highlights the
 * nearest triangle as a selected copy in the box collection. A click removes that face and its
 * twin, rebuilds the object and refills the triangles, staying in step two for further removals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Undo;
using BeaverDll.View3D.XModel;

using static BeaverDll.Common.Globals;

namespace Beaver.Commands.Generell
{
    class CmdRemoveFaceObjFace : CmdMdiBase
    {
        /// <summary>
        /// Tree ID of the selected face object, -1 while none is selected.
        /// </summary>
        private int mSelFaceObjID = -1;

        //---------------------------------------------------------------------------
        internal CmdRemoveFaceObjFace(MDIParent parent, string cmdText) : base(parent)
        {
            mTextFunction = cmdText;
            GC.SuppressFinalize(this);
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("SelArea3d");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("SelArea");
            SetStepOne();
        }
        //---------------------------------------------------------------------------
        ~CmdRemoveFaceObjFace()
        {
            // Collision objects are filled by this command for face picking; they are refilled
            // for each picked face object, not cleared when the command is collected.
            mMdiParent.D3DModelCache.ClearCollisionObjs();
        }
        //---------------------------------------------------------------------------
        private void SetStepOne()
        {
            mSelPoint1 = null;
            mSelFaceObjID = -1;
            mStep = 1;
            ShowCurrendStatus();
        }
        //---------------------------------------------------------------------------
        private void SetStepTwo()
        {
            mStep = 2;
            ShowCurrendStatus();
        }
        //---------------------------------------------------------------------------
        public override void OnContainerMouseMove(object sender, MouseEventArgs e)
        {
            // Base cursor handling runs only in step one; in step two picking is done here against
            // the face triangles.
            if (mStep == 1)
            {
                base.OnContainerMouseMove(sender, e);
            }

            try
            {
                if (mChildView.IsBeingDragged == true)
                    return;

                int nearestID = -1;
                if (mStep != 1)
                    nearestID = mChildView.Pick(ref mCurrentInterPoint, ref mCurrentModelPoint, ref mCurrentModelEdge,
                                                ref mCurrentObj2D, mMdiParent.D3DModelCache.collisionObjCollection);
                mMdiParent.view.ClearBoxes();
                mMdiParent.view.ClearRunningObjs();

                if (mStep == 1)
                {
                    if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID) == true)
                        mMdiParent.view.SetBoxElement(mCurrentTreeID);
                }
                else if (mStep == 2 && nearestID != -1)
                {
                    MBaseObj theObj = mMdiParent.D3DModelCache.collisionObjCollection.FindAboutTreeID(nearestID);
                    if (theObj != null)
                    {
                        // A clone is highlighted so the triangle in the collision collection keeps
                        // its own box type and material.
                        MBaseObj newObj = theObj.Clone() as MBaseObj;
                        newObj.mBoxTyp = eBoxTypes.eSelected;
                        newObj.mMaterialItem = 0;
                        mMdiParent.D3DModelCache.boxCollection.Add(newObj);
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
                // Right click leaves the command in step one and returns to object selection in
                // step two.
                if (mMouseButtonRigth == true)
                {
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
                }

                if (mStep == 1 && mCurrentTreeID == -1)
                    return;

                if (mStep == 1)
                {
                    if (mMdiParent.view.IsFaceObjSelected(mMdiParent.NcTree, mCurrentTreeID) == true)
                    {
                        mSelFaceObjID = mCurrentTreeID;

                        InitCollisionCollection();
                        mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
                        mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(mMdiParent.NcTree.NODE_GetMachineNumber(mSelFaceObjID));
                        mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.ePickFace;
                        SetStepTwo();
                    }
                }
                else if (mStep == 2)
                {
                    // Nothing is removed unless a face is highlighted under the cursor.
                    if (mMdiParent.D3DModelCache.boxCollection.Count == 0)
                        return;
                    UndoBaseObj mUB = new UndoBaseObj();
                    mUB.text = mTextFunction;
                    UndoNcTreeObj mUo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                    // The node is copied into the undo object before faces are removed, so undo
                    // restores it.
                    NCTreeStructW undoTree = new NCTreeStructW(false);
                    undoTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mSelFaceObjID);
                    mUo.AddPartialTree(undoTree, mSelFaceObjID, mSelFaceObjID);

                    // 1-based index of the highlighted face; faces[startFaceIdx - 1] is the face
                    // itself.
                    int startFaceIdx = mMdiParent.D3DModelCache.boxCollection[0].mTreeID;
                    int upperFaceIdx = -1;
            
                    // The first face is paired with the second without a check.
                    if (startFaceIdx == 1)
                    {
                        upperFaceIdx = 2;
                    }
                    else
                    {
                        List<XYZW> points = new List<XYZW>();
                        List<XYZW> lines = new List<XYZW>();
                        List<Face> faces = new List<Face>();
                        if (mMdiParent.NcTree.NODE_GetFaceObj(mSelFaceObjID, points, lines, faces) == true)
                        {
                            Face faceOne = faces[startFaceIdx - 1];
                            Face faceTwo = faces[startFaceIdx - 2];
                            // A twin has the same vertex indices in reverse order; the face before
                            // is tested first. Example: picked face 5 with (9, 8, 7) and face 4
                            // with (7, 8, 9) gives upper 5 and start 4.
                            if (faceOne.m_Pts[0] != faceTwo.m_Pts[2] || faceOne.m_Pts[1] != faceTwo.m_Pts[1] || faceOne.m_Pts[2] != faceTwo.m_Pts[0])
                            {
                                // Otherwise the face after is tested, when one exists, and a match
                                // makes it the upper face.
                                if (startFaceIdx < faces.Count)
                                {
                                    faceTwo = faces[startFaceIdx];
                                    if (faceOne.m_Pts[0] == faceTwo.m_Pts[2] && faceOne.m_Pts[1] == faceTwo.m_Pts[1] && faceOne.m_Pts[2] == faceTwo.m_Pts[0])
                                    {
                                        upperFaceIdx = startFaceIdx + 1;
                                    }
                                }
                            }
                            else
                            {
                                upperFaceIdx = startFaceIdx;
                                startFaceIdx--;
                            }
                        }
                    }
                    // upperFaceIdx is always the higher index of the pair, so removing it first
                    // keeps startFaceIdx pointing at the same face; in the example zero-based 4
                    // goes, then 3.
                    if (upperFaceIdx != -1)
                    {
                        mMdiParent.NcTree.NODE_RemoveFaceObjFace(mSelFaceObjID, upperFaceIdx - 1);
                    }
                    // Without a twin only the picked face is removed.
                    mMdiParent.NcTree.NODE_RemoveFaceObjFace(mSelFaceObjID, startFaceIdx - 1);
                    
                    if (!mUo.disposed)
                        mUB.AddPartial(mUo);
                    if (!mUB.disposed)
                        mMdiParent.AddUndo(mUB);

                    mMdiParent.view.DeleteTesselObj(mSelFaceObjID);
                    mMdiParent.view.CreateBoughObjects87(mSelFaceObjID);
                    mMdiParent.view.RefreshSolidModel(true);
                    // Face indices shift after removal, so the triangles and their indices are
                    // rebuilt before the next pick.
                    InitCollisionCollection();
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
        //---------------------------------------------------------------------------
        private void InitCollisionCollection()
        {
            try
            {
                List<XYZW> points = new List<XYZW>();
                List<XYZW> lines = new List<XYZW>();
                List<Face> faces = new List<Face>();

                mMdiParent.D3DModelCache.collisionObjCollection.Clear();

                // Every triangle gets the filter number of the node's tessellation object in the
                // model cache.
                int filterNumber = mMdiParent.D3DModelCache.FindTesselObj(mSelFaceObjID).mFilterNumber;
                
                Matrix43 planeMatrix = new Matrix43(mMdiParent.NcTree.NODE_GetMatrix(mSelFaceObjID));

                if (mMdiParent.NcTree.NODE_GetFaceObj(mSelFaceObjID, points, lines, faces) == true)
                {
                    int faceIdx = 1;
                    foreach (Face theFace in faces)
                    {
                        // Each face holds three indices into points; its corners go through the
                        // node matrix and are scaled by 0.01 into world units.
                        SolidTesselObj face = new SolidTesselObj(planeMatrix.MultPoint(points[theFace.m_Pts[0]])*0.01,
                                                                 planeMatrix.MultPoint(points[theFace.m_Pts[1]])*0.01,
                                                                 planeMatrix.MultPoint(points[theFace.m_Pts[2]])*0.01);
                        face.filterNumber = filterNumber;
                        // Indices start at 1 and follow the order of faces, matching the index
                        // arithmetic in OnContainerClick.
                        face.mTreeID = faceIdx++;

                        mMdiParent.D3DModelCache.collisionObjCollection.Add(face);
                    }
                }
            }
            catch (Exception ex) { Globals.AddError(ex); }
        }
    }
}

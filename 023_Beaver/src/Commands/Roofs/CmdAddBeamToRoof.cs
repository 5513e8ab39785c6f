/*
 * Runs a two-step interactive command that reassigns selected beams in the NC tree to a picked
 * roof surface. Step 1 collects beams, step 2 restricts picking to roof surfaces, and a left click
 * in step 2 runs SetObjectToRoof. Depending on mTyp, beams either become purlin-style RAFTER nodes
 * moved under a ROOF_RAFTERS or Purlins group, with measured values written by SetData, or become
 * PLANE nodes moved under a RAFTERS group. Tree edits are paired with subtree snapshots collected
 * into one UndoBaseObj that is registered at the end, after which the roof group is recomputed.
 * The steps share state through mBeamIDs, mSurfaceDestID and mSurPlane.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevComponents.DotNetBar;
using System.Timers;

using MCppLink;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Model.Objects;
using WW.Math;
using Beaver.Common;
using BeaverDll.Common;
using BeaverDll;
using Beaver.Buttons;
using Beaver.Undo;
using Beaver.Common.Roof;


namespace Beaver.Commands.Roofs
{
   /// <summary>
   /// The step machine runs on base-class members mStep, mMouseButtonRigth and mCurrentTreeID. This
   /// class supplies the step setup, the apply routine and the container event handlers.
   /// </summary>
   class CmdAddBeamToRoof : Beaver.Commands.CmdMdiBase
   {
      #region ATTRIBUTE DEFINITION

      /// <summary>
      /// Tree ID of the picked roof surface, read from box 0 in SetObjectToRoof. isUnderRoof
      /// compares beams against it, so it is only meaningful once SetObjectToRoof has set it. A
      /// negative value stops the apply before any change.
      /// </summary>
      private int mSurfaceDestID;
      /// <summary>
      /// Plane of the picked surface, filled by Place_RunningPlane on each step-2 click.
      /// SetObjectToRoof scales its P term by 100 in place and then intersects vertical lines with
      /// it to get surface heights.
      /// </summary>
      protected EqPlane mSurPlane = null;
      protected EqPlane mSurPlanePartRoof = null;
      /// <summary>
      /// Tree IDs of the beams to reassign. SetStep2 appends the current box selection to it,
      /// SetStep1 and the end of SetObjectToRoof clear it, and SetObjectToRoof processes it in list
      /// order.
      /// </summary>
      List<int> mBeamIDs = new List<int>();

      /// <summary>
      /// Copy of the project's roof-surface collection taken at construction. When it is null or
      /// empty, SetStep2 shows all surfaces instead.
      /// </summary>
      protected intCollection mShowQuantitys;
      /// <summary>
      /// Selects the branch in SetObjectToRoof. Beam and Purlin share the purlin logic, and Rafter
      /// moves beams under a RAFTERS group. Any other value only runs the common tail of undo
      /// registration and recompute.
      /// </summary>
      private eBeamTyp mTyp;
      /// <summary>
      /// Machine numbers accepted before a node is retyped and moved. In the Rafter branch, a node
      /// whose machine number is not listed is left in place. The Beam branch tests it only after
      /// already setting RAFTER.
      /// </summary>
      intCollection pFilter;
      #endregion

      #region CONSTRUCTOR AND DESTRUCTOR

      /// <summary>
      /// commandText becomes mTextFunction, which is later passed to ComputeAndReplaceRoofGroup. If
      /// elements are already boxed when the command starts, beam selection is skipped and the
      /// command opens at step 2 with those boxes as the beams.
      /// </summary>
      public CmdAddBeamToRoof(MDIParent parent, string commandText,eBeamTyp typ)
         : base(parent)
      {
         mTextFunction = commandText;

         // Prompt texts for the two steps are looked up by key. SetStep1 and SetStep2 call
         // ShowCurrendStatus after setting mStep.
         mTextStep1 = mMdiParent.StrMan.FindStringByKey("Balk-Sel");
         mTextStep2 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel");

         mShowQuantitys = new intCollection(mMdiParent.mProject.RoofSurfacesCol());
         mTyp = typ;
         if (mMdiParent.countBoxElements > 0)
            SetStep2();
         else
            SetStep1();


          // pFilter is built after the step setup. This order works because only SetObjectToRoof
          // reads it, and that runs on a later click.
          pFilter = new intCollection();
         pFilter.Add((int)eMachineNumber.BEAM);
         pFilter.Add((int)eMachineNumber.PLANE);
         pFilter.Add((int)eMachineNumber.WALLPLANE);
         pFilter.Add((int)eMachineNumber.RAFTER);
         pFilter.Add((int)eMachineNumber.POINTSET_4_POINTS);//RoofTopPointset 
         pFilter.Add((int)eMachineNumber.POINTSET_5_POINTS);//RoofTopPointset 
         pFilter.Add((int)eMachineNumber.POINTSET_5_POINTS_SIDE2);//RoofTopPointset 
         pFilter.Add((int)eMachineNumber.POINTSET_5_POINTS_SIDE1);//RoofTopPointset 
         pFilter.Add((int)eMachineNumber.INCLINED_SUPPORT_LIST);
      }

      #endregion

      #region FUNCTIONS
      /// <summary>
      /// Resets the command to beam selection. It installs a multi-change HowSelect for beam boxes
      /// and removes both pick filters so any element can be picked. It then empties the boxes and
      /// the gathered beam IDs and updates the status for step 1.
      /// </summary>
      protected void SetStep1()
      {
         if (mMdiParent == null) return;
         mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.multyChange, eBoxTypes.Beam);
         mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
         mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
         // The boxes are cleared and repainted so no earlier selection carries into the new beam
         // pick.
         mMdiParent.view.ClearBoxes();
         mMdiParent.view.RefreshBoxes();

         mStep = 1;
         mBeamIDs.Clear();

         ShowCurrendStatus();
      }

      /// <summary>
      /// Moves the command to surface selection. The currently boxed elements are taken as the
      /// beams and the roof surfaces are displayed. Element picking is then limited to IDs in the
      /// project's roof-surface collection, so the next pick can only hit a roof surface.
      /// </summary>
      protected void SetStep2()
      {
         try
         {
            // The copy must happen before ClearBoxes below. mBeamIDs is appended to, not reset, so
            // it keeps any entries that SetStep1 or SetObjectToRoof have not cleared.
            for (int i = 0; i < mMdiParent.countBoxElements; i++)
            {
               mBeamIDs.Add(mMdiParent.view.GetBoxTreeID(i));
            }
            if (mMdiParent == null)
            {
               return;
            }

            // With no surface list, all surfaces are shown through ShowSurfaces(mMdiParent, false).
            if (mShowQuantitys == null || mShowQuantitys.Count < 1)
            {
               TreeCNC_Roof.ShowSurfaces(mMdiParent, false);
            }
            else
            {
               TreeCNC_Roof.ShowOtherSurfaces(mMdiParent, mShowQuantitys);
            }

            // Picking works on single elements, with the roof-surface IDs as the only pickable
            // set. The unpick filter is cleared so no element is excluded.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.element;
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(mMdiParent.mProject.RoofSurfacesCol());

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 2;

            ShowCurrendStatus();
         }
         catch (Exception ex)
         {
            // An exception is logged and the command keeps its previous step, because mStep only
            // becomes 2 after every setup call has succeeded.
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Applies the reassignment of every beam in mBeamIDs to the picked surface. It derives the
      /// surface's plane node, pitch, roof level, eaves ray and target group. For each beam it then
      /// works out an axis and the vertical offsets to the surface, and moves or retypes the node,
      /// snapshotting subtrees into one UndoBaseObj. Afterwards it registers the undo, clears
      /// mBeamIDs and recomputes the roof group. Any exception is logged and skips that tail.
      /// </summary>
      protected void SetObjectToRoof()
      {
         try
         {
            // The picked surface is taken from box 0. A negative ID means there is no valid pick,
            // and nothing is changed.
            mSurfaceDestID = mMdiParent.view.GetBoxTreeID(0);
            if (mSurfaceDestID < 0)
               return;
            //## Dachhöhe holen.
            mMdiParent.NcTree.NODE_SetAsCurrent(mSurfaceDestID);
            // Walks two levels up: from the surface to the plane node (mTempPlaneID), then to that
            // node's parent. The Pitch attribute is read from the current node after this walk and
            // is used in degrees in the trigonometry below.
            int mTempPlaneID = mMdiParent.NcTree.NODE_GetParentID();
            mMdiParent.NcTree.NODE_SetAsCurrent(mTempPlaneID);
            int tempPart = mMdiParent.NcTree.NODE_GetParentID();

            // double.Parse uses the current culture. A non-numeric Pitch throws before any tree
            // edit, and the outer catch logs it.
            double pitch = double.Parse(mMdiParent.NcTree.NODE_AttribGet("Pitch").cVal);


            // tempPart is replaced by its ROOF ancestor. That roof group is recomputed at the end.
            tempPart = mMdiParent.NcTree.NODE_FindParent(tempPart, (int)eMachineNumber.ROOF);

            double height = 0;
            // GetNiveau writes height through the ref argument, giving the level of the surface's
            // ROOF ancestor. The beam heights below are measured from this level.
            int roofSurIdFromTree = mMdiParent.NcTree.NODE_FindParent(mSurfaceDestID, (int)eMachineNumber.ROOF);
            mMdiParent.project.GetNiveau(roofSurIdFromTree, ref height);


            // P is scaled before any Intersection call, so every surface height below uses the
            // scaled plane. Place_RunningPlane refills mSurPlane on each step-2 click before this
            // method runs.
            mSurPlane.P = mSurPlane.P * 100;

            // The eaves reference is the X axis of the ROOF_MANSARD ancestor's matrix, sized by
            // that node's parameter 0. roofDir later serves as a direction to compare beams with
            // and as a ray to test beam axes against.
            int globalRoofID = mMdiParent.NcTree.NODE_FindParent(mSurfaceDestID, (int)eMachineNumber.ROOF_MANSARD);
            Mdi.NcTree.NODE_SetAsCurrent(globalRoofID);
            Matrix43 roofMatrix = new Matrix43(mMdiParent.NcTree.NODE_GetCurrentMatrix());
            EqRay roofDir = roofMatrix.GetXAxis(Mdi.NcTree.NODE_ParameterGet(0).dVal);
            // Two points 100 apart in Z define a vertical line through the eaves origin. Its
            // intersection with the surface gives PlaneInter.Z, the surface height at the eaves
            // and the base for workLength.
            VecXYZ PlaneInter = mSurPlane.Intersection(roofDir.Org, new VecXYZ(roofDir.Org.X, roofDir.Org.Y, roofDir.Org.Z + 100));

            // desRoof prefers a ROOF_CONSTRUCTION ancestor of the plane node. When there is none
            // (-1), it takes the first ROOF_CONSTRUCTION client under the plane node.
            longArrayW planeIDs = mMdiParent.NcTree.NODE_GetClientIDs(mTempPlaneID, (int)eMachineNumber.ROOF_CONSTRUCTION, (int)eMachineNumber.ROOF_CONSTRUCTION);
            int desRoof = mMdiParent.NcTree.NODE_FindParent(mTempPlaneID, (int)eMachineNumber.ROOF_CONSTRUCTION);
            if (desRoof == -1)
            {
                 desRoof = planeIDs.ItemVal(0);

            }


            // The first ROOF_RAFTERS client of desRoof is the default target group for moved
            // beams. The Purlin type and the hook logic below may replace it.
            longArrayW beams = mMdiParent.NcTree.NODE_GetClientIDs(desRoof, (int)eMachineNumber.ROOF_RAFTERS, (int)eMachineNumber.ROOF_RAFTERS);
            int tempDesRafters = -1;


            if (tempDesRafters == -1)
            {
               tempDesRafters = beams.ItemVal(0);
            }

            mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
            // reset comes from attribute index 0 of the target group, parsed with Boolean.Parse,
            // which accepts True or False in any letter case and throws otherwise. It is read once
            // per apply, so the overwrite questions in the Beam branch come up at most once.
            Boolean reset = Boolean.Parse(mMdiParent.NcTree.NODE_AttribGet(0).cVal);

            // Collects every partial undo registered below. It is passed to AddUndo at the end,
            // but only if it is not disposed.
            UndoBaseObj undo = new UndoBaseObj();

            if (mTyp == eBeamTyp.Beam || mTyp == eBeamTyp.Purlin)
            {
                // Each selected beam is handled on its own. continue moves on to the next beam,
                // and beams that fail the horizontal and eaves test below are left untouched.
                for (int k = 0; k < mBeamIDs.Count; k++)
                {     
                    // Records that the cross-section was swapped. When set, it blocks the later
                    // flip of the axis to the +sizeY/2 side.
                    bool changegetXY = false;
                    {
                        int tempPurlinId = mBeamIDs[k];
                        mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);

                        XYZW MinL = new XYZW();
                        XYZW MaxL = new XYZW();
                        // Two bounding boxes of the beam are read, with the first argument true
                        // and then false. sizeX and sizeY come from the Y and Z extents of the
                        // first box. The Z extent of the second box is compared with sizeY to
                        // detect a turned cross-section.
                        mMdiParent.NcTree.NODE_GetBox(true, MinL, MaxL, false);
                        XYZW BeamMin = new XYZW();
                        XYZW BeamMax = new XYZW();
                        mMdiParent.NcTree.NODE_GetBox(false, BeamMin, BeamMax, false);
                        double sizeX = Math.Abs(MaxL.GetY() - MinL.GetY());
                        double sizeY = Math.Abs(MaxL.GetZ() - MinL.GetZ());
                        double sizeXBeam = Math.Abs(BeamMax.GetX() - BeamMin.GetX());
                        double sizeYBeam = Math.Abs(BeamMax.GetY() - BeamMin.GetY());
                        double sizeZBeam = Math.Abs(BeamMax.GetZ() - BeamMin.GetZ());
                        FormularCut cutForm = new FormularCut(mMdiParent.NcTree, tempPurlinId, ePageTypes.mainAssembly);
                        // The default axis is offset by half the section in the first coordinate.
                        // The second coordinate is MinZ, or half of MinZ when |MaxZ| is at most
                        // 0.01. For MinZ -120 and MaxZ 0 the offset is -60; for MaxZ 80 it stays
                        // -120.
                        EqRay tempPurlinSurface = cutForm.GetAxis(-cutForm.sizeY * 0.5, (Math.Abs(MaxL.GetZ()) > 0.01 ? MinL.GetZ() : MinL.GetZ() * 0.5));
                        // Plane of the beam's XZ section at 0. The signs of its normal N decide
                        // which edge of the section the axis runs along.
                        EqPlane mRoofPlane = cutForm.GetPlaneXZ(0);

                        double MinX = MinL.GetX();
                        double MinY = MinL.GetY();
                        double MinZ = MinL.GetZ();
                        double MaxX = MaxL.GetX();
                        double MaxY = MaxL.GetY();
                        double MaxZ = MaxL.GetZ();
                        double BeamMinX = BeamMin.GetX();
                        double BeamMinY = BeamMin.GetY();
                        double BeamMinZ = BeamMin.GetZ();
                        double BeamMaxX = BeamMax.GetX();
                        double BeamMaxY = BeamMax.GetY();
                        double BeamMaxZ = BeamMax.GetZ();

                        // When the second box's Z extent differs from sizeY by more than 0.01, the
                        // section is treated as turned. For example, a Z extent of 200 against
                        // sizeY 100 swaps the sizes, sets changegetXY, and the axis is re-picked
                        // from the normal's direction.
                        if ((Math.Abs(sizeZBeam - sizeY)) > 0.01)
                        {

                            tempPurlinSurface = cutForm.GetAxis(-cutForm.sizeZ * 0.5, cutForm.sizeY);
                            changegetXY = true;
                            double tempSize = sizeX;
                            sizeX = sizeY;
                            sizeY = tempSize;

                            // The normal is exactly vertical here: fZ equals 1 or -1, and fX and
                            // fY round to 0. The axis corner then depends on the sign of fZ and on
                            // N.X and N.Y, giving plus or minus sizeY/2 and sizeX/2 offsets.
                            if (Math.Round(mRoofPlane.N.fX, 2) == 0 && Math.Round(mRoofPlane.N.fY, 2) == 0 && (mRoofPlane.N.fZ == 1 || mRoofPlane.N.fZ == -1))
                            {
                                    // MinZ < 0 together with MaxY > 0 marks a box that straddles
                                    // the origin. Otherwise the axis sits at -sizeY/2 and the full
                                    // sizeX.
                                    if (MinZ < 0 && MaxY > 0)
                                    {
                                        if (mRoofPlane.N.fZ == 1)
                                        {
                                            if (mRoofPlane.N.X >= 0 && Math.Round(mRoofPlane.N.X, 2) == 0 && mRoofPlane.N.Y < 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else if (mRoofPlane.N.X < 0 && mRoofPlane.N.Y > 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, -sizeX * 0.5);
                                            }
                                        }
                                        else if (mRoofPlane.N.fZ == -1)
                                        {
                                            if (Math.Round(mRoofPlane.N.X, 2) < 1 && Math.Round(mRoofPlane.N.X, 2) == 0 && mRoofPlane.N.Y < 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else if (Math.Round(mRoofPlane.N.X, 2) == 0 && mRoofPlane.N.Y < 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, -sizeX * 0.5);
                                            }
                                        }
                                        else
                                        {
                                            if (mRoofPlane.N.fZ > 0 && mRoofPlane.N.X == 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else if (mRoofPlane.N.fZ > 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, -sizeX * 0.5);
                                            }
                                            else
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, -sizeX * 0.5);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, 0.0 + sizeX);
                                    }
                            }
                            else
                            {
                                /*PITCH 0*/
                                if (Math.Round(mRoofPlane.N.fX, 2) == 0 && Math.Round(mRoofPlane.N.fY, 2) == 0)
                                {
                                    // Here fX and fY round to 0 but fZ is not exactly 1 or -1. The
                                    // same MinZ/MaxY straddle test picks between a corner offset
                                    // and the default of -sizeY/2 with the full sizeX.
                                    if (MinZ < 0 && MaxY > 0)
                                    {
                                        if (mRoofPlane.N.fZ == 1)
                                        {
                                            if (mRoofPlane.N.X >= 0 && Math.Round(mRoofPlane.N.X, 2) == 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, -sizeX * 0.5);
                                            }
                                        }
                                        else if (mRoofPlane.N.fZ == -1)
                                        {
                                            if (Math.Round(mRoofPlane.N.X, 2) < 1 && Math.Round(mRoofPlane.N.X, 2) == 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, -sizeX * 0.5);
                                            }
                                        }
                                        else
                                        {
                                            if (mRoofPlane.N.fZ > 0 && Math.Round(mRoofPlane.N.X, 2) == 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else if (mRoofPlane.N.fZ > 0)
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                            }
                                            else
                                            {
                                                tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, -sizeX * 0.5);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX);
                                    }
                                }
                                else
                                {
                                    // Sloped normal. Positive fZ gives a -sizeY/2 offset and
                                    // negative fZ gives +sizeY/2. The sizeX/2 offset is positive
                                    // when N.X is zero and negative otherwise.
                                    if (mRoofPlane.N.fZ == 1)
                                    {
                                        if (mRoofPlane.N.X >= 0 && Math.Round(mRoofPlane.N.X, 2) == 0)
                                        {
                                            tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                        }
                                        else
                                        {
                                            tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, -sizeX * 0.5);
                                        }
                                    }
                                    else if (mRoofPlane.N.fZ == -1)
                                    {
                                        if (Math.Round(mRoofPlane.N.X, 2) < 1 && Math.Round(mRoofPlane.N.X, 2) == 0)
                                        {
                                            tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, sizeX * 0.5);
                                        }
                                        else
                                        {
                                            tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, -sizeX * 0.5);
                                        }
                                    }
                                    else
                                    {
                                        if (mRoofPlane.N.fZ > 0 && mRoofPlane.N.X == 0)
                                        {
                                            tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, sizeX * 0.5);
                                        }
                                        else if (mRoofPlane.N.fZ > 0)
                                        {
                                            tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, -sizeX * 0.5);
                                        }
                                        else
                                        {
                                            tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, -sizeX * 0.5);
                                        }
                                    }
                                }
                            }
                        }
                        else if (Math.Round(MinX, 2) == 0 && Math.Round(MinY, 2) == 0 && Math.Round(MinZ, 2) == 0)
                        {
                            if (MinZ < 0 && MaxY > 0)
                            {
                                if (mRoofPlane.N.fZ == 1)
                                {
                                    tempPurlinSurface = cutForm.GetAxis(-sizeY * 0.5, -(sizeX - sizeY) * 0.25);
                                }
                                else
                                {
                                    tempPurlinSurface = cutForm.GetAxis(sizeY * 0.5, (sizeX - sizeY) * 0.25);
                                }
                            }
                            else
                            {
                                tempPurlinSurface = cutForm.GetAxis(-sizeX * 0.5, -sizeY * 0.5);
                            }
                        }

                        
                        // Only beams whose axis is nearly horizontal (|Dir.Z| at most 0.1) are
                        // reassigned, and only when InterSectionTwoRays with the eaves ray returns
                        // null. Other beams fall through with no change.
                        if ((   Math.Abs(tempPurlinSurface.Dir.Z) <= 0.1) && EqRay.InterSectionTwoRays(tempPurlinSurface, roofDir) == null)
                        {
                            VecXYZ beamDir = VecXYZ.Normalize(tempPurlinSurface.Dir);
                            VecXYZ eavesDir = VecXYZ.Normalize(roofDir.Dir);
                            // When the normalized beam and eaves directions are more than 0.1
                            // apart in XY and the section was not swapped, the axis moves to the
                            // +sizeY/2 side. It keeps the same vertical offset as the default.
                            if ((VecXYZ.GetDistanceXY(beamDir, eavesDir) > 0.1) && !changegetXY)
                                tempPurlinSurface = cutForm.GetAxis(cutForm.sizeY * 0.5, (Math.Abs(MaxL.GetZ()) > 0.01 ? MinL.GetZ() : MinL.GetZ() * 0.5));
                        

                            // For the Purlin type, the target becomes desRoof's Purlins client.
                            // This replaces the ROOF_RAFTERS default for this beam and all later
                            // ones.
                            if (mTyp == eBeamTyp.Purlin)
                            {
                                mMdiParent.NcTree.NODE_SetAsCurrent(desRoof);
                                tempDesRafters = mMdiParent.NcTree.NODE_ClientFind("Purlins");
                            }
                            mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                            // A vertical line through the axis origin meets the surface at
                            // InterPoint, the surface height above the beam.
                            VecXYZ InterPoint = mSurPlane.Intersection(tempPurlinSurface.Org, new VecXYZ(tempPurlinSurface.Org.X, tempPurlinSurface.Org.Y, tempPurlinSurface.Org.Z + 100));

                            // hight is the axis height above the roof level. For example, an axis
                            // Z of 2500 with a level of 2000 gives 500.
                            double hight = tempPurlinSurface.Org.Z - height;

                            // planPuntX reduces to InterPoint.Z - Org.Z - sizeY. With InterPoint.Z
                            // 3000, Org.Z 2500, level 2000 and sizeY 200 it is 3000 - 500 - 2000 -
                            // 200 = 300.
                            double planPuntX = InterPoint.Z - hight - height - sizeY;
                            // workLength is the surface height difference from the eaves divided
                            // by tan(pitch). A 500 difference at 45 degrees gives 500. A pitch of
                            // 0 makes the tangent 0, so the quotient becomes infinite or NaN
                            // instead of throwing.
                            double workLength = (InterPoint.Z - PlaneInter.Z) / Math.Tan(pitch / 180.0 * Math.PI);

                            // upWood projects planPuntX onto the slope, e.g. 300 × cos 45° ≈
                            // 212.1.
                            double upWood = planPuntX * Math.Cos(pitch / 180.0 * Math.PI);

                            // NodeID is the beam's current ROOF_RAFTERS group. When it already is
                            // the target, only the attributes of the beam and the group are
                            // refreshed and nothing moves.
                            int NodeID = mMdiParent.NcTree.NODE_FindParent(tempPurlinId, (int)eMachineNumber.ROOF_RAFTERS);
                            if (NodeID > 0 && NodeID == tempDesRafters)
                            {
                                mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);

                                SetData(tempPurlinId, upWood, sizeX, sizeY, workLength, hight);
                                SetData(NodeID, upWood, sizeX, sizeY, workLength, hight);

                            }
                            else if (mTyp == eBeamTyp.Beam)
                            {
                               // For the Beam type outside the target, the node is retyped to
                               // RAFTER and named by the infPurlin key. This happens before the
                               // questions below, so it also applies when the beam is then skipped
                               // with continue.
                               mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);
                               mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.RAFTER);
                               mMdiParent.NcTree.NODE_SetName(mMdiParent.StrMan.FindStringByKey(eREF.infPurlin.ToString()));
                               

                               // RAFTER is in pFilter and was set just above, so this test passes
                               // here.
                               if (pFilter.IndexOf(mMdiParent.NcTree.NODE_GetMachineNumber()) != -1)
                               {
                                   bool reFind = false;
                                   bool setNewRafterHook = false;
                                   // Only a beam seen while reset is true gets the questions. Yes,
                                   // then yes, selects the reFind path, and yes, then no, the
                                   // plain move. No, then yes, selects setNewRafterHook, and no
                                   // twice skips the beam. Every answer clears reset, so later
                                   // beams take the plain move.
                                   if (reset)
                                   {
                                       if (MessageBox.Show(mMdiParent.StrMan.FindStringByKey(eREF.InfPurlinOverwrite.ToString()),
                                          "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                       {
                                           reset = false;

                                           if (MessageBox.Show(mMdiParent.StrMan.FindStringByKey(eREF.SetAsInfPurlin.ToString()),
                                              "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                           {
                                               reFind = true;
                                           }
                                           else
                                           {
                                               reFind = false;
                                           }

                                       }
                                       else
                                       {
                                           reset = false;
                                           if (MessageBox.Show(mMdiParent.StrMan.FindStringByKey(eREF.InsertAtInfPurlin.ToString()),
                                              "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                           {
                                               setNewRafterHook = true;
                                               reFind = false;
                                           }
                                           else
                                           {
                                               continue;
                                           }
                                       }
                                   }
                                   if (!reset)
                                   {
                                       // purlinIDs holds the target group's children, read before
                                       // any edit. The reFind path and the plain path both use its
                                       // first entry.
                                       mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                       longArrayW purlinIDs = mMdiParent.NcTree.BOUGH_GetClientIDs(tempDesRafters);
                                       // Copies every attribute of the target group by name and
                                       // value. It then creates a purlin-named RAFTER client under
                                       // the Purlins node of the plane's first ROOF_CONSTRUCTION
                                       // and gives it those attributes. Finally it moves the
                                       // target's first child under that Purlins node.
                                       if (reFind)
                                       {
                                           List<String> getattributeNames = new List<string>();
                                           List<String> getAtttributeValues = new List<string>();

                                           for (int g = 0; g < mMdiParent.NcTree.NODE_AttribCnt(); g++)
                                           {
                                               AttributeW getAttribute = mMdiParent.NcTree.NODE_AttribGet(g);
                                               getattributeNames.Add(getAttribute.cName);
                                               getAtttributeValues.Add(getAttribute.cVal);
                                           }


                                           mMdiParent.NcTree.NODE_SetAsCurrent(mTempPlaneID);
                                           longArrayW getPurlinWithSameUpWoodArray = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mTempPlaneID, (int)eMachineNumber.ROOF_CONSTRUCTION, (int)eMachineNumber.ROOF_CONSTRUCTION);
                                           mMdiParent.NcTree.NODE_SetAsCurrent(getPurlinWithSameUpWoodArray.ItemVal(0));

                                           int tempDesRafter = mMdiParent.NcTree.NODE_ClientFind("Purlins");

                                           // Snapshot pattern used throughout: before the edit, a
                                           // fresh NCTreeStructW copies the affected subtree
                                           // through BOUGH_InsertNode and the parent ID is noted.
                                           // After the edit, AddPartialTree and undo.AddPartial
                                           // register the snapshot. Replace and Delete snapshots
                                           // come in pairs around structural changes.
                                           UndoNcTreeObj tempNcUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                                           NCTreeStructW tempStruct = new NCTreeStructW(false);
                                           int tempstructNum = tempStruct.BOUGH_InsertNode(0, true, mMdiParent.NcTree, purlinIDs.ItemVal(0));
                                           int tempparentNum = mMdiParent.NcTree.NODE_GetParentID();

                                           mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafter);
                                           int newPurlin = mMdiParent.NcTree.NODE_CreateClient(mMdiParent.StrMan.FindStringByKey(eREF.purlin.ToString()));
                                           mMdiParent.NcTree.NODE_SetAsCurrent(newPurlin);
                                           mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.RAFTER);

                                           for (int p = 0; p < getattributeNames.Count; p++)
                                           {
                                               mMdiParent.NcTree.NODE_AttribSet(getattributeNames[p], getAtttributeValues[p], false);
                                           }

                                           UndoNcTreeObj tempNcUndoDelete = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                                           NCTreeStructW tempStructDelete = new NCTreeStructW(false);
                                           int tempstructNumDelete = tempStructDelete.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempDesRafter);
                                           int tempparentNumDelete = mMdiParent.NcTree.NODE_GetParentID(tempDesRafter, 1);


                                           SetData(tempDesRafter, upWood, sizeX, sizeY, workLength, hight);
                                           SetData(tempDesRafters, upWood, sizeX, sizeY, workLength, hight);

                                           mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                           mMdiParent.NcTree.BOUGH_MoveLogical(tempDesRafter, purlinIDs.ItemVal(0), true);

                                           tempNcUndoDelete.AddPartialTree(tempStructDelete, tempstructNumDelete, tempparentNumDelete);
                                           undo.AddPartial(tempNcUndoDelete);

                                           tempNcUndo.AddPartialTree(tempStruct, tempstructNum, tempparentNum);
                                           undo.AddPartial(tempNcUndo);

                                           // The beam's parent, made current by
                                           // NODE_ClientParentAsCurrent, is snapshotted next. If
                                           // it is a ROOF_RAFTERS group, its PurlinCreate flag is
                                           // set to False.
                                           mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);
                                           int recentPurlin = mMdiParent.NcTree.NODE_GetMachineNumber();

                                           int hookParent = mMdiParent.NcTree.NODE_ClientParentAsCurrent();
                                           recentPurlin = mMdiParent.NcTree.NODE_GetMachineNumber();

                                           tempNcUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                                           tempStruct = new NCTreeStructW(false);
                                           tempstructNum = tempStruct.BOUGH_InsertNode(0, true, mMdiParent.NcTree, hookParent);
                                           tempparentNum = mMdiParent.NcTree.NODE_GetParentID();

                                           tempNcUndoDelete = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                                           tempStructDelete = new NCTreeStructW(false);
                                           tempstructNumDelete = tempStructDelete.BOUGH_InsertNode(0, true, mMdiParent.NcTree, hookParent);
                                           tempparentNumDelete = mMdiParent.NcTree.NODE_GetParentID(hookParent, 1);
                                           if (mMdiParent.NcTree.NODE_GetMachineNumber() == (int)eMachineNumber.ROOF_RAFTERS)
                                           {
                                               mMdiParent.NcTree.NODE_AttribSet("PurlinCreate", "False", false);
                                           }
                                           tempNcUndoDelete.AddPartialTree(tempStructDelete, tempstructNumDelete, tempparentNumDelete);
                                           undo.AddPartial(tempNcUndoDelete);
                                            
                                           tempNcUndo.AddPartialTree(tempStruct, tempstructNum, tempparentNum);
                                           undo.AddPartial(tempNcUndo);
                                       }
                                       else
                                       {
                                           // In the plain and hook paths, the target group is
                                           // snapshotted first so its state before the move is
                                           // kept for undo.
                                           UndoNcTreeObj tempNcUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                                           NCTreeStructW tempStruct = new NCTreeStructW(false);
                                           int tempstructNum = tempStruct.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempDesRafters);
                                           int tempparentNum = mMdiParent.NcTree.NODE_GetParentID();

                                           // Hook path: the target is re-resolved as the Purlins
                                           // client of the plane's first ROOF_CONSTRUCTION. reFind
                                           // is reused as a flag meaning the target must be
                                           // retyped to ROOF_RAFTERS.
                                           if (setNewRafterHook)
                                           {
                                               reFind = true;
                                               // find new hook
                                               purlinIDs = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mTempPlaneID, (int)eMachineNumber.ROOF_CONSTRUCTION, (int)eMachineNumber.ROOF_CONSTRUCTION);
                                               mMdiParent.NcTree.NODE_SetAsCurrent(purlinIDs.ItemVal(0));
                                               tempDesRafters = mMdiParent.NcTree.NODE_ClientFind("Purlins");
                                               mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);

                                               tempNcUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                                               tempStruct = new NCTreeStructW(false);
                                               tempstructNum = tempStruct.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempDesRafters);
                                               tempparentNum = mMdiParent.NcTree.NODE_GetParentID();

                                               //set Hook to rafter
                                               if (mMdiParent.NcTree.NODE_ClientGetCnt() == 1)
                                               {
                                                   // When the target has exactly one child, a childless
                                                   // child becomes the target itself and keeps its
                                                   // type. If that child has children, the code checks
                                                   // whether the beam's grandparent is already the
                                                   // target; if so, only attributes are refreshed and
                                                   // the beam is skipped.
                                                   int clientID = mMdiParent.NcTree.NODE_ClientGetID(0);
                                                   mMdiParent.NcTree.NODE_SetAsCurrent(clientID);
                                                   if (mMdiParent.NcTree.NODE_ClientGetCnt() == 0)
                                                   {
                                                       reFind = false;
                                                       tempDesRafters = mMdiParent.NcTree.NODE_GetCurrentID();
                                                       mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                                   }
                                                   else
                                                   {
                                                       mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);
                                                       mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.NcTree.NODE_GetParentID());
                                                       if (mMdiParent.NcTree.NODE_GetParentID() == tempDesRafters)
                                                       {
                                                           mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);
                                                           SetData(NodeID, upWood, sizeX, sizeY, workLength, hight);
                                                           SetData(tempPurlinId, upWood, sizeX, sizeY, workLength, hight);
                                                           continue;
                                                       }
                                                   }

                                               }
                                               if (reFind)
                                               {
                                                   mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                                   mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.ROOF_RAFTERS);
                                               }

                                               SetData(tempDesRafters, upWood, sizeX, sizeY, workLength, hight);
                                               SetData(tempPurlinId, upWood, sizeX, sizeY, workLength, hight);

                                               // If the beam's old ROOF_RAFTERS group holds exactly
                                               // one RAFTER, its PurlinCreate flag is set to False
                                               // before the move.
                                               if (NodeID != -1 && (mMdiParent.NcTree.NODE_GetClientIDs(NodeID, (int)eMachineNumber.RAFTER, (int)eMachineNumber.RAFTER).Count == 1))
                                               {
                                                   mMdiParent.NcTree.NODE_SetAsCurrent(NodeID);
                                                   mMdiParent.NcTree.NODE_AttribSet("PurlinCreate", "False", false);
                                               }

                                               // The beam is retyped to RAFTER and renamed with the
                                               // purlin key. It is then moved with
                                               // BOUGH_MoveLogical, called with the target first
                                               // and the moved node second, as elsewhere in this
                                               // method.
                                               mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);
                                               mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.RAFTER);
                                               mMdiParent.NcTree.NODE_SetName(mMdiParent.StrMan.FindStringByKey(eREF.purlin.ToString()));


                                               int structID = mMdiParent.NcTree.NODE_FindParent(tempPurlinId, (int)eMachineNumber.ROOF_RAFTERS);
                                               if (structID != -1)
                                               {
                                                   mMdiParent.NcTree.NODE_SetAsCurrent(structID);
                                                   if (mMdiParent.NcTree.NODE_ClientGetCnt() != 1)
                                                   {
                                                       structID = -1;
                                                   }
                                               }


                                               mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                               mMdiParent.NcTree.BOUGH_MoveLogical(tempDesRafters, tempPurlinId, true);

                                           }
                                           else
                                           {
                                               // Plain path: an existing first child of the target
                                               // is deleted first, with a Delete snapshot, and the
                                               // beam then moves in. An empty target skips the
                                               // delete.
                                               if (purlinIDs != null && purlinIDs.Count != 0)
                                               {
                                                   UndoNcTreeObj tempNcUndo1 = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                                                   NCTreeStructW tempStruct1 = new NCTreeStructW(false);
                                                   int tempstructNum1 = tempStruct1.BOUGH_InsertNode(0, true, mMdiParent.NcTree, purlinIDs.ItemVal(0));
                                                   int tempparentNum1 = mMdiParent.NcTree.NODE_GetParentID(purlinIDs.ItemVal(0), 1);

                                                   mMdiParent.NcTree.BOUGH_Delete(purlinIDs.ItemVal(0));
                                                   tempNcUndo1.AddPartialTree(tempStruct1, tempstructNum1, tempparentNum1);
                                                   undo.AddPartial(tempNcUndo1);
                                               }

                                               UndoNcTreeObj tempNcUndo2 = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                                               NCTreeStructW tempStruct2 = new NCTreeStructW(false);
                                               int tempstructNum2 = tempStruct2.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempPurlinId);
                                               int tempparentNum2 = mMdiParent.NcTree.NODE_GetParentID(tempPurlinId, 1);

                                               SetData(tempDesRafters, upWood, sizeX, sizeY, workLength, hight);
                                               mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                               mMdiParent.NcTree.BOUGH_MoveLogical(tempDesRafters, tempPurlinId, true);
                                               tempNcUndo2.AddPartialTree(tempStruct2, tempstructNum2, tempparentNum2);
                                               undo.AddPartial(tempNcUndo2);

                                               tempNcUndo.AddPartialTree(tempStruct, tempstructNum, tempparentNum);
                                               undo.AddPartial(tempNcUndo);

                                               // tempparentNum2 is the beam's former parent. If it
                                               // has no RAFTER clients left after the move, its
                                               // PurlinCreate flag is set to False with its own
                                               // snapshot pair.
                                               if (mMdiParent.NcTree.NODE_GetClientIDs(tempparentNum2, (int)eMachineNumber.RAFTER, (int)eMachineNumber.RAFTER).Count == 0)
                                               {
                                                   mMdiParent.NcTree.NODE_SetAsCurrent(tempparentNum2);
                                                   tempNcUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                                                   tempStruct = new NCTreeStructW(false);
                                                   tempstructNum = tempStruct.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempparentNum2);
                                                   tempparentNum = mMdiParent.NcTree.NODE_GetParentID();

                                                   UndoNcTreeObj tempNcUndoDelete = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                                                   NCTreeStructW tempStructDelete = new NCTreeStructW(false);
                                                   int tempstructNumDelete = tempStructDelete.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempparentNum2);
                                                   int tempparentNumDelete = mMdiParent.NcTree.NODE_GetParentID(tempparentNum2, 1);

                                                   mMdiParent.NcTree.NODE_AttribSet("PurlinCreate", "False", false);

                                                   tempNcUndoDelete.AddPartialTree(tempStructDelete, tempstructNumDelete, tempparentNumDelete);
                                                   undo.AddPartial(tempNcUndoDelete);

                                                   tempNcUndo.AddPartialTree(tempStruct, tempstructNum, tempparentNum);
                                                   undo.AddPartial(tempNcUndo);
                                               }
                                           }
                                       }
                                       // Leaves the target group current for the next beam.
                                       mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                   }
                               }
                            }
                            else
                            {
                                // Add to Purlins
                                mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);

                                // Purlin type with the beam outside the target: the target is
                                // snapshotted, then a hook is looked for. foundHook stays true
                                // unless the target's only child has no children; that child then
                                // becomes the target and is not retyped.
                                UndoNcTreeObj tempNcUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                                NCTreeStructW tempStruct = new NCTreeStructW(false);
                                int tempstructNum = tempStruct.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempDesRafters);
                                int tempparentNum = mMdiParent.NcTree.NODE_GetParentID();
                                //set Hook to rafter
                                int num = mMdiParent.NcTree.NODE_ClientGetCnt();
                                bool foundHook = true;
                                if (num == 1)
                                {
                                    int clientID = mMdiParent.NcTree.NODE_ClientGetID(0);
                                    mMdiParent.NcTree.NODE_SetAsCurrent(clientID);
                                    if (mMdiParent.NcTree.NODE_ClientGetCnt() == 0)
                                    {
                                        foundHook = false;
                                        tempDesRafters = mMdiParent.NcTree.NODE_GetCurrentID();
                                        mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                    }
                                    else if (mMdiParent.NcTree.NODE_GetParentID(mMdiParent.NcTree.NODE_GetParentID(tempPurlinId, 1), 1) == tempDesRafters)
                                    {
                                        // The beam's grandparent is already the target, so only
                                        // attributes are refreshed. The target snapshot is still
                                        // registered before the beam is skipped.
                                        mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);
                                        SetData(NodeID, upWood, sizeX, sizeY, workLength, hight);
                                        SetData(tempPurlinId, upWood, sizeX, sizeY, workLength, hight);
                                        tempNcUndo.AddPartialTree(tempStruct, tempstructNum, tempparentNum);
                                        undo.AddPartial(tempNcUndo);
                                        continue;
                                    }

                                }
                                if (foundHook)
                                {
                                    mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                    mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.ROOF_RAFTERS);
                                }

                                if (NodeID != -1 && (mMdiParent.NcTree.NODE_GetClientIDs(NodeID, (int)eMachineNumber.RAFTER, (int)eMachineNumber.RAFTER).Count == 1))
                                {
                                    mMdiParent.NcTree.NODE_SetAsCurrent(NodeID);
                                    mMdiParent.NcTree.NODE_AttribSet("PurlinCreate", "False", false);
                                }


                                mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);
                                mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.RAFTER);
                                mMdiParent.NcTree.NODE_SetName(mMdiParent.StrMan.FindStringByKey(eREF.purlin.ToString()));


                                // structID marks the beam's old ROOF_RAFTERS group for deletion
                                // after the move. It is cleared when the beam's direct parent is
                                // named InfPurlin, or when that group does not hold exactly one
                                // client.
                                int structID = mMdiParent.NcTree.NODE_FindParent(tempPurlinId, (int)eMachineNumber.ROOF_RAFTERS);
                                int desRafters = mMdiParent.NcTree.NODE_GetParentID();
                                if (structID != -1)
                                {
                                    mMdiParent.NcTree.NODE_SetAsCurrent(desRafters);
                                    if (mMdiParent.NcTree.NODE_GetName() == "InfPurlin")
                                    {
                                        structID = -1;
                                    }
                                    else
                                    {
                                        mMdiParent.NcTree.NODE_SetAsCurrent(structID);
                                        mMdiParent.NcTree.NODE_ClientGetCnt();
                                        if (mMdiParent.NcTree.NODE_ClientGetCnt() != 1)
                                        {
                                            structID = -1;
                                        }
                                    }
                                }


                                UndoNcTreeObj tempNcUndoDelete = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                                NCTreeStructW tempStructDelete = new NCTreeStructW(false);
                                int tempstructNumDelete = tempStructDelete.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempPurlinId);
                                int tempparentNumDelete = mMdiParent.NcTree.NODE_GetParentID(tempPurlinId, 1);


                                SetData(tempDesRafters, upWood, sizeX, sizeY, workLength, hight);
                                SetData(tempPurlinId, upWood, sizeX, sizeY, workLength, hight);

                                mMdiParent.NcTree.NODE_SetAsCurrent(tempDesRafters);
                                mMdiParent.NcTree.BOUGH_MoveLogical(tempDesRafters, tempPurlinId, true);

                                tempNcUndoDelete.AddPartialTree(tempStructDelete, tempstructNumDelete, tempparentNumDelete);
                                undo.AddPartial(tempNcUndoDelete);

                                tempNcUndo.AddPartialTree(tempStruct, tempstructNum, tempparentNum);
                                undo.AddPartial(tempNcUndo);

                                // The marked group is deleted with a Delete snapshot, but only if
                                // its machine number is still ROOF_RAFTERS after the move.
                                if (structID != -1 && mMdiParent.NcTree.NODE_GetMachineNumber(structID) == (int)eMachineNumber.ROOF_RAFTERS)
                                {
                                    tempNcUndoDelete = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                                    tempStructDelete = new NCTreeStructW(false);
                                    tempstructNumDelete = tempStructDelete.BOUGH_InsertNode(0, true, mMdiParent.NcTree, structID);
                                    tempparentNumDelete = mMdiParent.NcTree.NODE_GetParentID(structID, 1);
                                    mMdiParent.NcTree.BOUGH_Delete(structID);
                                    tempNcUndoDelete.AddPartialTree(tempStructDelete, tempstructNumDelete, tempparentNumDelete);
                                    undo.AddPartial(tempNcUndoDelete);
                                }
                            }
                        }
                    }
                }
            }
            else if (mTyp == eBeamTyp.Rafter)
            {

                // Rafter type: beams are retyped to PLANE, sized, and moved under a RAFTERS group
                // of the plane node. That group is created under the plane node when no RAFTERS
                // ancestor is found. RafterWidth and RafterHeight are read from the plane node and
                // later parsed with double.Parse, which throws on non-numeric text.
                mMdiParent.NcTree.NODE_SetAsCurrent(mTempPlaneID);
                AttributeW purlinWidth = mMdiParent.NcTree.NODE_AttribGet("RafterWidth");
                AttributeW purlincHeight = mMdiParent.NcTree.NODE_AttribGet("RafterHeight");

                int desSuppLines = mMdiParent.NcTree.NODE_FindParent(mTempPlaneID, (int)eMachineNumber.RAFTERS, (int)eMachineNumber.RAFTERS);

                if (desSuppLines == -1)
                {
                    mMdiParent.NcTree.NODE_SetAsCurrent(mTempPlaneID);
                    desSuppLines = mMdiParent.NcTree.NODE_CreateClient("RAFTERS");
                    mMdiParent.NcTree.NODE_SetAsCurrent(desSuppLines);
                    mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.RAFTERS);
                }

                // The RAFTERS group is snapshotted once, before the loop, so the snapshot holds
                // its content before any beam is moved in.
                UndoNcTreeObj tempNcUndo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
                NCTreeStructW tempStruct = new NCTreeStructW(false);
                int tempstructNum = tempStruct.BOUGH_InsertNode(0, true, mMdiParent.NcTree, desSuppLines);
                int tempparentNum = mMdiParent.NcTree.NODE_GetParentID(desSuppLines, 1);

                for (int i = 0; i < mBeamIDs.Count; i++)
                {
                    int tempPurlinId = mBeamIDs[i];

                    // Beams that isUnderRoof reports as belonging to the picked surface's roof
                    // part are skipped. The extra arguments are passed as zeros.
                    if (!isUnderRoof(tempPurlinId, false, 0, 0, 0, 0, 0, 0))
                    {
                        mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);

                        XYZW MinL = new XYZW();
                        XYZW MaxL = new XYZW();
                        mMdiParent.NcTree.NODE_GetBox(true, MinL, MaxL, false);
                        XYZW ConvminL = new XYZW();
                        XYZW ConvmaxL = new XYZW();
                        mMdiParent.NcTree.NODE_GetBox(false, ConvminL, ConvmaxL, false);

                        double sizeY = Math.Abs(MaxL.GetY() - MinL.GetY());
                        double sizeZ = Math.Abs(MaxL.GetZ() - MinL.GetZ());
                        FormularCut cutFormular = new FormularCut(mMdiParent.NcTree, tempPurlinId, ePageTypes.mainAssembly);
                        EqPlane hipRafterPlane = cutFormular.GetPlaneXZ(0);

                        double MinX = MinL.GetX();
                        double MinY = MinL.GetY();
                        double MinZ = MinL.GetZ();
                        double MaxX = MaxL.GetX();
                        double MaxY = MaxL.GetY();
                        double MaxZ = MaxL.GetZ();
                        Matrix43W getMatrix = mMdiParent.NcTree.NODE_GetMatrix(tempPurlinId);

                        // Section orientation: when the Y extent, rounded to 2 decimals, differs
                        // from RafterWidth and the Z extent is below RafterWidth, the extents
                        // swap. With RafterWidth 80, Y 200 and Z 60 they become sizeY 60 and sizeZ
                        // 200. With Z 80 there is no swap, since 80 is not below 80.
                        if ((Math.Round(sizeY, 2) != Math.Round(double.Parse(purlinWidth.cVal), 2)) && sizeZ < double.Parse(purlinWidth.cVal))
                        {
                            double tempRafterWidth = sizeZ;
                            sizeZ = sizeY;
                            sizeY = tempRafterWidth;
                        }
                        else if (Math.Round(MinX, 2) == 0 && Math.Round(MinY, 2) == 0 && Math.Round(MinZ, 2) == 0 && MinZ < 0 && MaxY > 0 && getMatrix != null)
                        {
                            EqRay hipRafterAxis = cutFormular.GetAxis(-cutFormular.sizeY * 0.5, (Math.Abs(MaxL.GetZ()) > 0.01 ? MinL.GetZ() : MinL.GetZ() * 0.5));
                            hipRafterAxis = cutFormular.GetAxis(0, -sizeY * 0.5);
                            getMatrix.SetOrigin(hipRafterAxis.Org.X, hipRafterAxis.Org.Y, hipRafterAxis.Org.Z);
                            mMdiParent.NcTree.NODE_SetMatrix(getMatrix);
                        }

                        // Only the first beam compares the nominal sizes with its cut section. On
                        // Yes, the plane node's RafterWidth and RafterHeight are overwritten with
                        // this beam's extents, rounded to whole numbers.
                        if (i == 0)
                        {
                            if (double.Parse(purlinWidth.cVal) != cutFormular.sizeY || double.Parse(purlincHeight.cVal) != cutFormular.sizeZ)
                            {
                                if (MessageBox.Show(mMdiParent.StrMan.FindStringByKey("UseRafterWidthHeight"),
                                   "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    mMdiParent.NcTree.NODE_SetAsCurrent(mTempPlaneID);
                                    mMdiParent.NcTree.NODE_AttribSet("RafterWidth", Math.Round(sizeY, 0).ToString(), false);
                                    mMdiParent.NcTree.NODE_AttribSet("RafterHeight", Math.Round(sizeZ, 0).ToString(), false);
                                }
                            }
                        }

                        mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId);

                        // A node whose machine number is in pFilter becomes a PLANE named by the
                        // Sparren key. It gets HZ and WY from the possibly swapped extents and
                        // moves under the RAFTERS group. The group snapshot is registered again
                        // with each moved beam.
                        if (pFilter.IndexOf(mMdiParent.NcTree.NODE_GetMachineNumber()) != -1)
                        {
                            mMdiParent.NcTree.NODE_SetMachineNumber((int)eMachineNumber.PLANE);
                            mMdiParent.NcTree.NODE_SetName(mMdiParent.StrMan.FindStringByKey(eREF.Sparren.ToString()));
                            mMdiParent.NcTree.NODE_ParameterSet(eREF.HZ.ToString(), sizeZ);
                            mMdiParent.NcTree.NODE_ParameterSet(eREF.WY.ToString(), sizeY);

                            UndoNcTreeObj tempNcUndo1 = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                            NCTreeStructW tempStruct1 = new NCTreeStructW(false);
                            int tempstructNum1 = tempStruct1.BOUGH_InsertNode(0, true, mMdiParent.NcTree, tempPurlinId);
                            int tempparentNum1 = mMdiParent.NcTree.NODE_GetParentID(tempPurlinId, 1);
                            mMdiParent.NcTree.BOUGH_MoveLogical(desSuppLines, tempPurlinId, true);

                            tempNcUndo1.AddPartialTree(tempStruct1, tempstructNum1, tempparentNum1);
                            undo.AddPartial(tempNcUndo1);

                            tempNcUndo.AddPartialTree(tempStruct, tempstructNum, tempparentNum);
                            undo.AddPartial(tempNcUndo);
                        }
                    }
                }

                // The solid model is refreshed here, before the general refresh and rebuild that
                // follow for all types.
                mMdiParent.view.RefreshSolidModel(false);

            }

            // The undo is registered only when it is not disposed. An exception above skips this,
            // the clearing of mBeamIDs and the roof recompute; the catch below logs it.
            if (undo.disposed == false)
            {
                mMdiParent.AddUndo(undo);
            }

            // mBeamIDs is emptied so a later SetStep2 starts from the new box selection only.
            mBeamIDs.Clear();
            mMdiParent.Refresh();
            
            // The roof group under the ROOF ancestor found at the start is recomputed with
            // mTextFunction as its label, then the view is rebuilt.
            mMdiParent.project.ComputeAndReplaceRoofGroup(true, tempPart, mTextFunction);
            mMdiParent.view.RebuildAll();
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Tells whether a beam belongs to the same roof part as the picked surface. The surface side
      /// is the parent of its ROOF_GENERAL ancestor. The beam side is the PLANE_PART_ROOF or
      /// PLANE_PART_ROOF_ADDED ancestor of the beam's plane ancestor. Equal IDs return true, and
      /// with change set the beam's parent is made current. A negative ID or the surface itself
      /// returns false. mSurfaceDestID must already be set by SetObjectToRoof.
      /// </summary>
      private bool isUnderRoof(int aktBeamId, bool change, double posHeight, double obhSenk, double bSize, double upWood, double width, double height)
      {
         if (aktBeamId < 0)
         {
            return false;
         }
         if (aktBeamId == mSurfaceDestID)
         {
            return false;
         }

         int roofGeneral = mMdiParent.NcTree.NODE_FindParent(mSurfaceDestID, (int)eMachineNumber.ROOF_GENERAL);
         int structurebough = mMdiParent.NcTree.NODE_FindParent(roofGeneral, (int)eMachineNumber.STRUCTURE); // is available in older projects 

         // When a STRUCTURE node lies above ROOF_GENERAL, ROOF_GENERAL is looked up again from
         // that STRUCTURE node. The comparison then uses the outer roof.
         if (structurebough > 0)
         {
            roofGeneral = mMdiParent.NcTree.NODE_FindParent(structurebough, (int)eMachineNumber.ROOF_GENERAL); // should be global set by roof
         }
         mMdiParent.NcTree.NODE_SetAsCurrent(roofGeneral);

         int plan1 = mMdiParent.NcTree.NODE_GetParentID();

         // The four plane machine numbers are passed as one array, so NODE_FindParent accepts any
         // of them.
         longArrayW planIDs = new longArrayW();
         planIDs.Add((int)eMachineNumber.PLANE_TOP_LEFT);
         planIDs.Add((int)eMachineNumber.PLANE_TOP_MIDDLE);
         planIDs.Add((int)eMachineNumber.PLANE_TOP_RIGHT);
         planIDs.Add((int)eMachineNumber.PLANE_RIGHT_LEFT);
         int plan2 = mMdiParent.NcTree.NODE_FindParent(aktBeamId, planIDs);

         // The same STRUCTURE redirect is applied on the beam side, so both sides resolve through
         // the outer roof.
         structurebough = mMdiParent.NcTree.NODE_FindParent(aktBeamId, (int)eMachineNumber.STRUCTURE); // is available in older projects
         if (structurebough > 0)
         {
            plan2 = mMdiParent.NcTree.NODE_FindParent(structurebough, planIDs); // should be global set by roof
         }

         longArrayW HipVal = new longArrayW();
         HipVal.Add((int)eMachineNumber.PLANE_PART_ROOF);
         HipVal.Add((int)eMachineNumber.PLANE_PART_ROOF_ADDED);
         int Hip2 = mMdiParent.NcTree.NODE_FindParent(plan2, HipVal);
         int Hip1 = plan1;

         if (Hip1 == Hip2)
         {
            if (change)
            {
               mMdiParent.NcTree.NODE_SetAsCurrent(mMdiParent.NcTree.NODE_GetParentID(aktBeamId, 1));
            }
            return true;
         }
         else
         {
            return false;
         }
      }

      /// <summary>
      /// Writes a fixed attribute set to one node: PurlinCreate True, IsMansard False, the five
      /// measured values, and zeros or False for the rest. Nothing is written when
      /// NODE_SetAsCurrent returns false; otherwise the node stays current afterwards. Numbers use
      /// double.ToString in the current culture, matching the current-culture double.Parse reads in
      /// this command.
      /// </summary>
      private void SetData(int tempPurlinId, double upWood, double width, double height, double basicSize, double posHeigth)
      {
         
         if (mMdiParent.NcTree.NODE_SetAsCurrent(tempPurlinId))
         {
            mMdiParent.NcTree.NODE_AttribSet(eREF.PurlinCreate.ToString(), true.ToString(), false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.IsMansard.ToString(), false.ToString(), false);

            mMdiParent.NcTree.NODE_AttribSet(eREF.Art.ToString(), "0", false);
            // UpWood, Width, Height, BasicSize and PositionHeight receive upWood, sizeX, sizeY,
            // workLength and hight from the callers.
            mMdiParent.NcTree.NODE_AttribSet(eREF.UpWood.ToString(), upWood.ToString(), false);

            mMdiParent.NcTree.NODE_AttribSet(eREF.Width.ToString(), width.ToString(), false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.Height.ToString(), height.ToString(), false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.BasicSize.ToString(), basicSize.ToString(), false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.PositionHeight.ToString(), posHeigth.ToString(), false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.Angle.ToString(), "0", false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.AlongCut.ToString(), "0", false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.UpWoodIndex.ToString(), "0", false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.KerfBorder.ToString(), false.ToString(), false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.Fix.ToString(), "0", false);
            mMdiParent.NcTree.NODE_AttribSet(eREF.KerfForSR.ToString(), false.ToString(), false);
         }
      }
      #endregion

      #region CONTAINER EVENTS

      /// <summary>
      /// Handles a return from a sub-command. A right click steps back one step. Reaching 0 clears
      /// all commands, 1 restarts beam selection, and 2 rebuilds the surface step, appending the
      /// boxed beams again. A left click only clears the boxes in steps 1 and 2. Null arguments or
      /// a drag in progress end the handler with no change.
      /// </summary>
      public override void OnCmdComeBack(ChildViewBase sender, Beaver.Commands.CmdMdiBase cmdArgs)
      {
         try
         {
            if (sender == null || cmdArgs == null)
            {
               return;
            }
            if (sender.IsBeingDragged == true)
            {
               return;
            }

            if (mMouseButtonRigth == true)
            {
               mStep--;

               switch (mStep)
               {
                  case 0:
                     mMdiParent.CommandsClear(); //Alles Deselektieren
                     break;
                  case 1:
                     SetStep1();
                     break;
                  case 2:
                     SetStep2();
                     break;
               }
            }
            else
            {
               switch (mStep)
               {
                  case 1:
                     {
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.view.RefreshBoxes();
                     }
                     break;
                  case 2:
                     mMdiParent.view.ClearBoxes();
                     mMdiParent.view.RefreshBoxes();
                     break;
               }
            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Click handler for the view. A right click without dragging steps back; landing on 0 or 1
      /// returns at once, and any other step falls through to the switch below with the lowered
      /// step. A left click in step 1 clears both toolbars and restarts beam selection. In step 2
      /// it places the running plane into mSurPlane and, for a picked ID above 0, applies the
      /// command.
      /// </summary>
      public override void OnContainerClick(object sender, EventArgs e)
      {
         try
         {
            mChildView = (ChildViewBase)sender;

            if (mChildView.IsBeingDragged == false && mMouseButtonRigth == true)
            {
               mStep--;

               switch (mStep)
               {
                  case 0:
                     mMdiParent.CommandsClear(); //Alles Deselektieren
                     return;
                  case 1:
                     SetStep1();
                     return;
               }
            }
            else if (mChildView.IsBeingDragged == true)
            {
               return;
            }

            switch (mStep)
            {
               case 1:
                  mMdiParent.ClearHowToolbar(true);
                  mMdiParent.ClearWhatToolbar(true);
                  SetStep1();
                  break;
               case 2:
                  {
                     mMdiParent.view.ClearBoxes();
                     mMdiParent.view.ClearRunningObjs();
                     // An mCurrentTreeID of 0 still places the plane but does not apply. Only IDs
                     // above 0 run SetObjectToRoof.
                     if (mCurrentTreeID >= 0)
                     {
                        Place_RunningPlane(ref mSurPlane);
                     }

                     mMdiParent.view.RefreshBoxes();

                     if (mCurrentTreeID > 0)
                     {
                        // SetObjectToRoof must come after Place_RunningPlane, since it reads
                        // mSurPlane. Afterwards commands, boxes and the how-toolbar are cleared,
                        // and Escape handling is re-enabled for the child view.
                        SetObjectToRoof();
                        mMdiParent.CommandsClear(true);
                        mMdiParent.view.ClearBoxes();
                        mMdiParent.ClearHowToolbar(true);
                        mMdiParent.view.RefreshBoxes();
                        mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                     }
                  }
                  break;

            }
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      /// <summary>
      /// Only forwards to the base handler, logging any exception so it does not reach the event
      /// source.
      /// </summary>
      public override void OnContainerMouseMove(object sender, MouseEventArgs e)
      {
         try
         {
            base.OnContainerMouseMove(sender, e);
         }
         catch (Exception ex)
         {
            Globals.AddError(ex);
         }
      }

      #endregion
   }
}

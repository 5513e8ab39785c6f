/*
 * Turns kerf geometry and joint settings into CNC machine units placed on an NC tree.
 * PlaceKerfAuto, PlaceFreeHeartKerf and the public PlaceFreeKerf each convert the caller's planes
 * and distances, have mTree.CNC_ComputeKerfParameter fill a PlaceParamW, and pass it to PlaceKerf.
 * PlaceKerf either configures a named unit itself or hands the job to CNC_PlaceKerf, then copies
 * return values back into the FreeKerfParam. The static members work on a tree passed in:
 * CreateTrimmerJoints pairs tenons and mortises through PlaceTenon and PlaceMortise,
 * CheckTenonParams turns peg parameters, and PlaceFrontChamfer_Slot places a tilted unit taken
 * from an existing tool. Nearly every placement selects a unit, sets its parameters, sets the
 * reference page and then places it, because parameters and pages apply to whichever unit is
 * currently selected.
 */
using System;
using System.Text;
using MCppLink;
using BeaverDll.Common;

namespace Beaver.Common
{
    /// <summary>
    /// Instance methods act on the mTree tree handed to the TreeCNC base through the constructor,
    /// while the static methods take their tree as an argument.
    /// </summary>
    public class TreeCNCKerfs: TreeCNC
    {
        #region Constants
        /// <summary>
        /// Integer placing-type values that are compared against eFreeKerfPlacingTyp after casting
        /// it to int.
        /// </summary>
        public const int PLACEING_ON_SUPPORTING_AREA = -1;
        /// <summary>
        /// When the placing type equals this value and the computed kerf type is 204, PlaceKerf
        /// uses the pointed heart-kerf unit instead of CNC_PlaceKerf.
        /// </summary>
        public const int PLACEING_AUTOMATIC = 0;
        #endregion
        public TreeCNCKerfs(NCTreeStructW tree) : base(tree)
        {
        }

        /// <summary>
        /// Returns the id of the placed compound, or -1. It picks one of three paths: a heart kerf
        /// whose second border lies on the side border 1's normal points to, a heart kerf on the
        /// other side (or automatic placing with type 204), or anything else, which goes to
        /// CNC_PlaceKerf. It overwrites kerfParamW.dPageWidth on the two heart-kerf paths. When the
        /// result is positive, it writes the lap-joint and machine-number fields of machineParam.
        /// </summary>
        private int PlaceKerf(int kerfCompoID, FreeKerfParam machineParam, PlaceParamW kerfParamW)
        {
            // Stays -1 if an exception is thrown before any placement, or if the placement call
            // itself returns -1.
            int compound = -1;

            try
            {
                // The FreeKerfParam flags are ints; only the value 1 becomes true, so 0, 2 or -1
                // all give false.
                MachineParamW MachParamW = new MachineParamW();

                MachParamW.mPurlinWidthUnlimited = (machineParam.mPurlinWidthUnlimited == 1);
                MachParamW.mAusrissFrei = (machineParam.mAusrissFrei == 1);
                MachParamW.mFreiStich = (machineParam.mFreistich == 1);
                MachParamW.mWithBoring = (machineParam.mWithBoring == 1);


                // The dot product tests which side of border 1 the second border's point lies on.
                // Example: P1 = (0,0,0), N1 = (1,0,0), P2 = (50,0,0) gives 50 > 0, so this branch
                // runs; P2 = (-50,0,0) gives -50 and falls to the next test.
                if (machineParam.mPlacingTyp == eFreeKerfPlacingTyp.heart_kerf && VecXYZ.Dot(machineParam.mBorderArea2.P - machineParam.mBorderArea1.P, machineParam.mBorderArea1.N) > 0)
                {
                    // An unlimited purlin width is sent as 0; otherwise the width is parameter 1
                    // of the supporting compound.
                    if (MachParamW.mPurlinWidthUnlimited)
                    {
                        kerfParamW.dPageWidth = 0;
                    }
                    else
                    {
                        kerfParamW.dPageWidth = mTree.NODE_ParameterGet(machineParam.mSupportingCompoID, 1);
                    }
                    // Parameters go to the currently selected unit, so the unit must be selected
                    // before any CNC_UnitSetParameter call.
                    mTree.CNC_SelectMachineUnit("CNC_Kehlsparrenherzkerve");
                    mTree.CNC_UnitSetParameter("H", kerfParamW.dPageHeight);
                    mTree.CNC_UnitSetParameter("Ob", kerfParamW.dZ);
                    mTree.CNC_UnitSetParameter("W1", kerfParamW.dAngle);
                    // W2 is the sum of both angles, for example 30 and 15 give 45.
                    mTree.CNC_UnitSetParameter("W2", kerfParamW.dAngle + kerfParamW.dAngle2);
                    mTree.CNC_UnitSetParameter("N", kerfParamW.dPitch);
                    mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                    mTree.CNC_UnitSetParameter("ARF", machineParam.mAusrissFrei);
                    mTree.CNC_UnitSetParameter("Frei", machineParam.mFreistich);
                    // The reference page is set after the parameters and before
                    // CNC_PlaceMachineUnit, matching the order used throughout the file.
                    mTree.CNC_SetReferencePage(kerfParamW.lPage);
                    if (!MachParamW.mPurlinWidthUnlimited)
                    {
                        // (Get12, -Get11, 0) is perpendicular to (Get11, Get12) in the XY plane,
                        // because Get11*Get12 - Get12*Get11 = 0. Its sign against border 1's
                        // normal decides which side receives this compound's width and which
                        // receives the second supporting compound's width.
                        Matrix43W matrix = mTree.NODE_GetMatrix(machineParam.mCompoID1);
                        // Negative: B1 gets the page width and B2 gets parameter 1 of
                        // mSupportingCompoID2. Otherwise the two are swapped.
                        if (VecXYZ.Dot(new VecXYZ(matrix.Get12(), -matrix.Get11(), 0), machineParam.mBorderArea1.N) < 0)
                        {
                            mTree.CNC_UnitSetParameter("B1", kerfParamW.dPageWidth);
                            mTree.CNC_UnitSetParameter("B2", mTree.NODE_ParameterGet(machineParam.mSupportingCompoID2, 1));
                        }
                        else
                        {
                            mTree.CNC_UnitSetParameter("B2", kerfParamW.dPageWidth);
                            mTree.CNC_UnitSetParameter("B1", mTree.NODE_ParameterGet(machineParam.mSupportingCompoID2, 1));
                        }
                    }

                    // Only X and Y go into the position; the height reaches the unit through the
                    // "Ob" parameter instead.
                    compound = mTree.CNC_PlaceMachineUnit(kerfCompoID, new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                }
                else if (machineParam.mPlacingTyp == eFreeKerfPlacingTyp.heart_kerf || ((int)machineParam.mPlacingTyp == PLACEING_AUTOMATIC && kerfParamW.lTyp == 204))
                {
                    if (MachParamW.mPurlinWidthUnlimited)
                    {
                        kerfParamW.dPageWidth = 0;
                    }
                    else
                    {
                        kerfParamW.dPageWidth = mTree.NODE_ParameterGet(machineParam.mSupportingCompoID, 1);
                    }
                    // Follows the same order as the branch above but uses this unit's parameter
                    // names. PfB and PfB2 take the roles of B1 and B2, with the same swap rule.
                    mTree.CNC_SelectMachineUnit("CNC_Herzkerve_spitz");
                    mTree.CNC_UnitSetParameter("HGl", kerfParamW.dPageHeight);
                    mTree.CNC_UnitSetParameter("Obh", kerfParamW.dZ);
                    mTree.CNC_UnitSetParameter("Grw", kerfParamW.dAngle);
                    mTree.CNC_UnitSetParameter("PfWi", kerfParamW.dAngle + kerfParamW.dAngle2);
                    mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                    mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                    mTree.CNC_UnitSetParameter("ARF", machineParam.mAusrissFrei);
                    mTree.CNC_UnitSetParameter("Frei", machineParam.mFreistich);
                    mTree.CNC_SetReferencePage(kerfParamW.lPage);
                    if (!MachParamW.mPurlinWidthUnlimited)
                    {
                        Matrix43W matrix = mTree.NODE_GetMatrix(machineParam.mCompoID1);
                        // Same side test as above. Negative sends the page width to PfB2,
                        // otherwise to PfB.
                        if (VecXYZ.Dot(new VecXYZ(matrix.Get12(), -matrix.Get11(), 0), machineParam.mBorderArea1.N) < 0)
                        {
                            mTree.CNC_UnitSetParameter("PfB2", kerfParamW.dPageWidth);
                            mTree.CNC_UnitSetParameter("PfB", mTree.NODE_ParameterGet(machineParam.mSupportingCompoID2, 1));
                        }
                        else
                        {
                            mTree.CNC_UnitSetParameter("PfB", kerfParamW.dPageWidth);
                            mTree.CNC_UnitSetParameter("PfB2", mTree.NODE_ParameterGet(machineParam.mSupportingCompoID2, 1));
                        }
                    }

                    // Placed at (dX, dY, 0) on kerfCompoID; dZ is supplied through "Obh".
                    compound = mTree.CNC_PlaceMachineUnit(kerfCompoID, new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                }
                else
                {
                    // All other placing types, including automatic placing with a type other than
                    // 204, let the tree place the kerf from MachParamW and kerfParamW together.
                    compound = mTree.CNC_PlaceKerf(kerfCompoID, MachParamW, kerfParamW);
                }


                // Only a positive id counts as placed, so a result of 0 skips the post-processing
                // but is still returned.
                if (compound > 0)
                {
                    // Without boring, the placed compound becomes the tree's current node and its
                    // "Boh" parameter is set to -1. This changes the current node for any later
                    // tree call.
                    if (!MachParamW.mWithBoring)
                    {
                        mTree.NODE_SetCurrent(compound);
                        mTree.NODE_ParameterSet("Boh", -1);
                    }
                    // On the two unit branches, these return values come from the MachParamW
                    // created at the start of the method, not from the placed unit.
                    machineParam.mReturnLapjointDepth = MachParamW.mReturnLapjointDepth;
                    machineParam.mReturnLapjointLen = MachParamW.mReturnLapjointLen;
                    machineParam.mReturnLapjointWidth = MachParamW.mReturnLapjointWidth;
                    machineParam.mReturnMachineNumber = MachParamW.mReturnMachineNumber;
                }
            }
            catch (Exception e)
            {
                // The error is logged and compound is returned as it stood when the exception
                // occurred.
                BeaverDll.Common.Globals.AddError(e);
            }

            return compound;
        }

        /// <summary>
        /// Dispatches on kerfParamW.lTyp to one named unit each, for codes 200 to 205, 301, 305,
        /// 306 and 308. Every branch first requires CNC_SelectMachineUnit to return true. It then
        /// makes kerfCompoID current, because it uses the CNC_PlaceMachineUnit overload that takes
        /// no compound id. Unmatched codes place nothing, but the return fields below are still
        /// written.
        /// </summary>
        private int PlaceKerf_OLD(int kerfCompoID, FreeKerfParam machineParam, PlaceParamW kerfParamW)
        {
            try
            {
                int compound = -1;
                double blattWidth = 0;
                // Any nonzero purlin flag leaves blattWidth at 0. Only 0 passes the real page
                // width on as "PfB".
                if (machineParam.mPurlinWidthUnlimited == 0)
                {
                    blattWidth = kerfParamW.dPageWidth;
                }
                if (kerfParamW.lTyp == 204)
                {
                    // The working angle is the sum of both angles here; type 203 below uses a
                    // fixed 90 with the same unit.
                    double dArbeitswinkel = kerfParamW.dAngle + kerfParamW.dAngle2;

                    if (mTree.CNC_SelectMachineUnit("CNC_Herzkerve_spitz"))
                    {
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("Grw", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("HGl", kerfParamW.dPageHeight);
                        mTree.CNC_UnitSetParameter("ObH", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("Frei", machineParam.mFreistich);
                        mTree.CNC_UnitSetParameter("PfB", blattWidth);
                        mTree.CNC_UnitSetParameter("Lage", kerfParamW.lSide);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_UnitSetParameter("PfWi", dArbeitswinkel);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        // Must happen right before placing, because the placement call below has
                        // no compound argument and uses the current node.
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                    }
                }
                else if (kerfParamW.lTyp == 203)
                {
                    double dArbeitswinkel = 90;

                    if (mTree.CNC_SelectMachineUnit("CNC_Herzkerve_spitz"))
                    {
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("Grw", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("HGl", kerfParamW.dPageHeight);
                        mTree.CNC_UnitSetParameter("ObH", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("Frei", machineParam.mFreistich);
                        mTree.CNC_UnitSetParameter("PfB", blattWidth);
                        mTree.CNC_UnitSetParameter("Lage", kerfParamW.lSide);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_UnitSetParameter("PfWi", dArbeitswinkel);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                    }
                }
                else if (kerfParamW.lTyp == 202)
                {
                    // Type 202 uses dAngle as "GWi" and dZ as "LOb", with no "PfWi" working angle.
                    if (mTree.CNC_SelectMachineUnit("CNC_Gratschleifkerve"))
                    {
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("GWi", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("HGl", kerfParamW.dPageHeight);
                        mTree.CNC_UnitSetParameter("LOb", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("PfB", blattWidth);
                        mTree.CNC_UnitSetParameter("Lage", kerfParamW.lSide);
                        mTree.CNC_UnitSetParameter("ARF", machineParam.mAusrissFrei);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                    }
                }
                else if (kerfParamW.lTyp == 201)
                {
                    // Type 201 sets the height through "HKl" rather than "HGl".
                    if (mTree.CNC_SelectMachineUnit("CNC_Kehlsparrenkerve"))
                    {
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("Grw", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("HKl", kerfParamW.dPageHeight);
                        mTree.CNC_UnitSetParameter("LOb", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("PfB", blattWidth);
                        mTree.CNC_UnitSetParameter("Lage", kerfParamW.lSide);
                        mTree.CNC_UnitSetParameter("ARF", machineParam.mAusrissFrei);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                    }
                }
                else if (kerfParamW.lTyp == 200)
                {
                    if (mTree.CNC_SelectMachineUnit("CNC_Kerve"))
                    {
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        // Type 200 puts dZ into the depth parameter "Tie", fixes "ObH" at 0, and
                        // places at Y 0, ignoring dY.
                        mTree.CNC_UnitSetParameter("Tie", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("ObH", 0);
                        mTree.CNC_UnitSetParameter("PfB", blattWidth);
                        // mWithBoring is passed as its raw int value.
                        mTree.CNC_UnitSetParameter("Boh", machineParam.mWithBoring);
                        mTree.CNC_UnitSetParameter("ARF", machineParam.mAusrissFrei);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, 0, 0));
                    }
                }
                else if (kerfParamW.lTyp == 205)
                {
                    if (mTree.CNC_SelectMachineUnit("CNC_Kerve_steigend"))
                    {
                        // Type 205 sends dPitch to "Btn" instead of "Nei".
                        mTree.CNC_UnitSetParameter("Btn", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("Grw", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("ObH", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("PfB", blattWidth);
                        mTree.CNC_UnitSetParameter("Boh", machineParam.mWithBoring);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                    }
                }
                else if (kerfParamW.lTyp == 306)
                {
                    if (mTree.CNC_SelectMachineUnit("CNC_Blatt_gekippt"))
                    {
                        // The tilted lap takes dZ as "Qm2", dAngle2 as "KippWi", and reports dZ
                        // back as the lap-joint depth.
                        mTree.CNC_UnitSetParameter("Qm2", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_UnitSetParameter("L", kerfParamW.dLapJointLen);
                        mTree.CNC_UnitSetParameter("KippWi", kerfParamW.dAngle2);
                        mTree.CNC_UnitSetParameter("Wi", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("ARF", machineParam.mAusrissFrei);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                        machineParam.mReturnLapjointDepth = kerfParamW.dZ;
                    }
                }
                else if (kerfParamW.lTyp == 301)
                {
                    if (mTree.CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                    {
                        // Subtracts 180 only once. For example 250 becomes 70, while 400 becomes
                        // 220 and stays above 180.
                        if (kerfParamW.dAngle > 180)
                            kerfParamW.dAngle -= 180;
                        double length = kerfParamW.dLapJointLen;
                        // A length under 0.0001, including zero or negative values, is replaced by
                        // 5. "ARF" is always 1 for this unit regardless of the flag.
                        if (length < 0.0001)
                            length = 5; ;
                        mTree.CNC_UnitSetParameter("L", length);
                        mTree.CNC_UnitSetParameter("B", kerfParamW.dPageWidth);
                        mTree.CNC_UnitSetParameter("T", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("Wi", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("ARF", 1);
                        mTree.CNC_UnitSetParameter("RL", kerfParamW.lLeft);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                        machineParam.mReturnLapjointDepth = kerfParamW.dZ;
                    }
                }
                else if (kerfParamW.lTyp == 305)
                {
                    if (mTree.CNC_SelectMachineUnit("CNC_Blatt_gedreht"))
                    {
                        mTree.CNC_UnitSetParameter("H", kerfParamW.dLapJointLen);
                        mTree.CNC_UnitSetParameter("B", kerfParamW.dPageWidth);
                        mTree.CNC_UnitSetParameter("T", kerfParamW.dZ);
                        mTree.CNC_UnitSetParameter("W", kerfParamW.dAngle);
                        // "F" and "IW" are fixed at 0.0 and 90.0. The side code goes to "E", and
                        // dLapJointLen is sent as the height "H".
                        mTree.CNC_UnitSetParameter("F", 0.0);
                        mTree.CNC_UnitSetParameter("E", kerfParamW.lSide);
                        mTree.CNC_UnitSetParameter("IW", 90.0);
                        mTree.CNC_UnitSetParameter("ARF", machineParam.mAusrissFrei);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, 0));
                        machineParam.mReturnLapjointDepth = kerfParamW.dZ;
                    }
                }
                else if (kerfParamW.lTyp == 308)
                {
                    if (mTree.CNC_SelectMachineUnit("CNC_Tasche_3D"))
                    {
                        mTree.CNC_UnitSetParameter("L", kerfParamW.dLapJointLen);
                        mTree.CNC_UnitSetParameter("B", kerfParamW.dPageWidth);
                        mTree.CNC_UnitSetParameter("Wi", kerfParamW.dAngle);
                        mTree.CNC_UnitSetParameter("Nei", kerfParamW.dPitch);
                        mTree.CNC_UnitSetParameter("DWi", kerfParamW.dAngle2);
                        mTree.CNC_SetReferencePage(kerfParamW.lPage);
                        mTree.NODE_SetAsCurrent(kerfCompoID);

                        // Type 308 is the only branch that puts dZ into the placement position
                        // instead of a parameter.
                        compound = mTree.CNC_PlaceMachineUnit(new XYZW(kerfParamW.dX, kerfParamW.dY, kerfParamW.dZ));
                        machineParam.mReturnLapjointDepth = kerfParamW.dZ;
                    }
                }
                // Written for every lTyp, including unmatched codes and failed unit selection,
                // while the depth is written only inside the 3xx branches.
                machineParam.mReturnMachineNumber = kerfParamW.lTyp;
                machineParam.mReturnLapjointWidth = kerfParamW.dPageWidth;
                machineParam.mReturnLapjointLen = kerfParamW.dLapJointLen;
                return compound;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }

            // Reached only after an exception, which has already been logged.
            return -1;
        }

        /// <summary>
        /// Places a marking on a vertical supporting page at the points where two axes of that page
        /// cross the top and bottom planes of the compound page. Returns the unit id, or -1 if the
        /// page type is rejected, any intersection is missing, the unit cannot be selected, or an
        /// exception occurs.
        /// </summary>
        public int PlaceMarking(FormularCut SupportingPage, FormularCut CompoPage)
        {
            try
            {
                int id = -1;
                // These defaults are all overwritten before use.
                double dD = 10;
                double dWi = 0;
                double dX = 0;
                double dY = 0;
                double dZ = 0;
                // The two XZ planes at Y 0 and at Y sizeY bound the compound page from top to
                // bottom.
                EqPlane upperPlane = CompoPage.GetPlaneXZ(0);
                EqPlane lowerPlane = CompoPage.GetPlaneXZ(CompoPage.sizeY);
                if (SupportingPage.page == ePageTypes.horizontal || SupportingPage.page == ePageTypes.roof)
                {
                    // wants vertical support page
                    return -1;
                }
                // get relative offset and angle
                EqRay mitte = SupportingPage.GetAxis(0.5 * SupportingPage.sizeY, 0.0);
                // "mitte" is the axis at half the supporting page's size, "außen" the one at its
                // full size; each is intersected with both planes.
                EqRay außen = SupportingPage.GetAxis(SupportingPage.sizeY, 0.0);
                VecXYZ insideUpperPageEdge = außen.InterSection(upperPlane);
                VecXYZ inisideLowerPageEdge = außen.InterSection(lowerPlane);
                VecXYZ outsidePosition = mitte.InterSection(upperPlane);
                VecXYZ outsideLowerPosition = mitte.InterSection(lowerPlane);
                // false page placement
                if (insideUpperPageEdge == null)
                    return -1;
                if (inisideLowerPageEdge == null)
                    return -1;
                if (outsidePosition == null)
                    return -1;
                if (outsideLowerPosition == null)
                    return -1;

                // recompute holzteil local coordinates
                insideUpperPageEdge = SupportingPage.matrixInvers.MultPoint(insideUpperPageEdge);
                inisideLowerPageEdge = SupportingPage.matrixInvers.MultPoint(inisideLowerPageEdge);
                outsidePosition = SupportingPage.matrixInvers.MultPoint(outsidePosition);
                outsideLowerPosition = SupportingPage.matrixInvers.MultPoint(outsideLowerPosition);
                // compute distance of kehle to upper and outer border in holzteil
                VecXYZ diff = insideUpperPageEdge - outsidePosition;
                // Angle in degrees of diff measured from the Y axis toward X. Example: diff =
                // (1,1) gives 45, and diff = (1,0) gives 90.
                dWi = Math.Atan2(diff.X, diff.Y) * 180.0 / Math.PI;
                // dD is the distance between the lower inner point and the point SounderPoint
                // derives from it, outsidePosition and diff.
                dD = VecXYZ.SounderPoint(inisideLowerPageEdge, outsidePosition, diff).GetDistanceTo(inisideLowerPageEdge);
                // X is the larger of the two middle-axis X values; Y is taken from the lower
                // middle-axis point only.
                dX = Math.Max(outsideLowerPosition.X, outsidePosition.X);
                dY = outsideLowerPosition.Y;
                if (mTree.CNC_SelectMachineUnit("CNC_Markierung"))
                {
                    mTree.CNC_UnitSetParameter("D", dD);
                    mTree.CNC_UnitSetParameter("Wi", dWi);
                    mTree.CNC_UnitSetParameter("RL", 0);
                    // The reference page number is derived from the supporting page type, and the
                    // supporting page's id is made current before placing.
                    mTree.CNC_SetReferencePage(FormularCut.Number(SupportingPage.page));
                    mTree.NODE_SetAsCurrent(SupportingPage.id);
                    id = mTree.CNC_PlaceMachineUnit(new XYZW(dX, dY, 0));
                }
                return id;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                // Any exception is logged and reported as -1, the same as a rejected placement.
                return -1;
            }
        }

        /// <summary>
        /// Returns true once PlaceKerf gives an id of 0 or more, whether or not the marking that
        /// may follow succeeds. It fills param.mRefPoint and, if requested, adds a marking joined
        /// to the kerf.
        /// </summary>
        private bool PlaceFreeKerf(int pageTyp, FreeKerfParam param, bool bConvertToPocket)
        {
            int id = -1;
            int idMark = -1;

            try
            {
                EqPlaneW supportingArea = EqPlane.Convert(param.mSupportingArea);
                EqPlaneW border1 = EqPlane.Convert(param.mBorderArea1);
                EqPlaneW border2 = EqPlane.Convert(param.mBorderArea2);
                PlaceParamW placeParam = new PlaceParamW();
                PlaceParamW markingParam = new PlaceParamW();

                // Type 2 negates all three plane distances. For example mSupportingDis 20 becomes
                // dDis -20; other types keep the sign.
                if (param.mTyp == 2)
                {
                    supportingArea.dDis = -param.mSupportingDis;
                    border1.dDis = -param.mBorderDis1;
                    border2.dDis = -param.mBorderDis2;
                }
                else
                {
                    supportingArea.dDis = param.mSupportingDis;
                    border1.dDis = param.mBorderDis1;
                    border2.dDis = param.mBorderDis2;
                }


                // Only the lap length and page width carry over from an earlier result; every
                // other field comes from CNC_ComputeKerfParameter.
                if (param.mPlaceParam != null)
                {
                    placeParam.dLapJointLen = param.mPlaceParam.dLapJointLen;
                    placeParam.dPageWidth = param.mPlaceParam.dPageWidth;
                }

                // The purlin-width flag travels into the computation through the marking
                // parameter's lTyp field.
                markingParam.lTyp = param.mPurlinWidthUnlimited;

                // pageTyp is the caller's reference side, or -1 for a heart kerf. On success the
                // call fills placeParam and markingParam.
                if (mTree.CNC_ComputeKerfParameter(param.mSupportingCompoID, param.mSupportingCompoID2, param.mCompoID1, pageTyp, param.mTyp, supportingArea, border1, border2, placeParam, markingParam))
                {
                    // Only the computed type 306 is rewritten. After ConvertToPocket, lTyp is 308
                    // and the position and angles are changed.
                    if (bConvertToPocket && placeParam.lTyp == 306)
                    {
                        ConvertToPocket(placeParam);
                    }
                    id = PlaceKerf(param.mCompoID1, param, placeParam);
                    if (id >= 0)
                    {
                        // Reset so that a type of 0 or less leaves no reference point from an
                        // earlier call.
                        param.mRefPoint = null;
                        if (placeParam.lTyp > 0)
                        {
                            FormularCut compoPage = new FormularCut(mTree, param.mCompoID1, FormularCut.Page((int)placeParam.lPage));
                            // The point (dX, dY, dPageHeight) in the compound page's frame is
                            // mapped through that page's matrix to give the reference point.
                            param.mRefPoint = compoPage.matrix.MultPoint(new VecXYZ(placeParam.dX, placeParam.dY, placeParam.dPageHeight));

                            if (param.mbPlaceMarking)
                            {
                                // Type 2 takes the marking page from the caller's mPlaceParam.
                                // Other types use the computed lPage2, where -1 means no marking
                                // is placed.
                                if (param.mTyp == 2)
                                {
                                    FormularCut holzteilPage1 = new FormularCut(mTree, param.mSupportingCompoID, FormularCut.Page(param.mPlaceParam.lPage2));
                                    idMark = mTree.CNC_PlaceMarking(param.mSupportingCompoID, param.mPlaceParam.lPage2, param.mCompoID1);
                                }
                                else if (placeParam.lPage2 != -1)
                                {
                                    FormularCut holzteilPage1 = new FormularCut(mTree, param.mSupportingCompoID, FormularCut.Page(placeParam.lPage2));
                                    idMark = mTree.CNC_PlaceMarking(param.mSupportingCompoID, placeParam.lPage2, param.mCompoID1);
                                }

                                // The joint is created with type 50004 and receives the kerf id
                                // and idMark. idMark stays -1 when neither branch placed a
                                // marking.
                                if (mTree.JOINT_Create("Kerve - Markierung", 50004) > 0)
                                {
                                    mTree.JOINT_Add(id);
                                    mTree.JOINT_Add(idMark);
                                }
                            }
                        }

                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Replaces the three caller planes with new EqPlane instances before computing, then uses
        /// iRefSide as the page type and may convert a 306 result into a pocket.
        /// </summary>
        public bool PlaceKerfAuto(FreeKerfParam param, bool bConvertToPocket, int iRefSide)
        {
            param.mSupportingArea = new EqPlane();
            param.mBorderArea1 = new EqPlane();
            param.mBorderArea2 = new EqPlane();

            return PlaceFreeKerf(iRefSide, param, bConvertToPocket);
        }

        /// <summary>
        /// Uses page type -1 and never converts to a pocket.
        /// </summary>
        public bool PlaceFreeHeartKerf(FreeKerfParam param)
        {
            return PlaceFreeKerf(-1, param, false);
        }

        /// <summary>
        /// Unlike the private overload, this returns the compound id, never negates the distances,
        /// always sends marking type 1, and sets no reference point or marking.
        /// </summary>
        public int PlaceFreeKerf(FreeKerfParam param)
        {
            try
            {
                EqPlaneW supportingArea = EqPlane.Convert(param.mSupportingArea);
                EqPlaneW border1 = EqPlane.Convert(param.mBorderArea1);
                EqPlaneW border2 = EqPlane.Convert(param.mBorderArea2);
                PlaceParamW placeParam = new PlaceParamW();
                PlaceParamW markingParam = new PlaceParamW();

                markingParam.lTyp = 1;

                supportingArea.dDis = param.mSupportingDis;
                border1.dDis = param.mBorderDis1;
                border2.dDis = param.mBorderDis2;

                if (mTree.CNC_ComputeKerfParameter(param.mSupportingCompoID, param.mSupportingCompoID2, param.mCompoID1, -1, param.mTyp, supportingArea, border1, border2, placeParam, markingParam))
                {
                    // The result of PlaceKerf is passed straight through: a compound id, 0, or -1.
                    return PlaceKerf(param.mCompoID1, param, placeParam);
                }

                return -1;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return -1;
            }
        }
        /// <summary>
        /// Rewrites a tilted-lap PlaceParamW into the pocket type 308. It builds a full rotation
        /// from dAngle, dPitch and dAngle2 (degrees converted to radians), finds an alignment
        /// frame, reads the new angles back from that frame, shifts the position by half the lap
        /// length, and fixes the width at 100. If an exception occurs, the error is logged and
        /// Param may be only partly changed.
        /// </summary>
        public void ConvertToPocket(PlaceParamW Param)
        {
            try
            {
                Matrix43 matrixAusrichten;
                Matrix43 matrixFullRotation;
                VecXYZ differenz;

                double dWi = Param.dPitch * Math.PI / 180;
                double dZaus = Param.dAngle2 * Math.PI / 180;
                double dYwi = Param.dAngle * Math.PI / 180;
                // The rotations are multiplied as Z times X times Y. A nonzero lLeft negates the Z
                // angle and keeps X positive; zero does the reverse. The Y term always uses the
                // negated dAngle2.
                if (Param.lLeft != 0)
                {
                    matrixFullRotation = Matrix43.RotationZ(Math.Cos(-dYwi), Math.Sin(-dYwi)) * Matrix43.RotationX(Math.Cos(dWi), Math.Sin(dWi)) * Matrix43.RotationY(Math.Cos(-dZaus), Math.Sin(-dZaus));
                }
                else
                {
                    matrixFullRotation = Matrix43.RotationZ(Math.Cos(dYwi), Math.Sin(dYwi)) * Matrix43.RotationX(Math.Cos(-dWi), Math.Sin(-dWi)) * Matrix43.RotationY(Math.Cos(-dZaus), Math.Sin(-dZaus));
                }

                double len, rollAngle;
                // (len, rollAngle) becomes a unit XY vector perpendicular to (M13, M23). Example:
                // M13 = 0.5, M23 = 0.5 gives -1, then len = sqrt(2), so (0.707, -0.707). If M23 is
                // near zero, the vector is (1, 0) when M13 is also near zero and (0, 1) otherwise.
                if (Math.Abs(matrixFullRotation.M23) < 0.000001)
                {
                    if (Math.Abs(matrixFullRotation.M13) < 0.000001)
                    {
                        len = 1;
                        rollAngle = 0;
                    }
                    else
                    {
                        len = 0;
                        rollAngle = 1;
                    }
                }
                else
                {
                    rollAngle = -matrixFullRotation.M13 / matrixFullRotation.M23;
                    len = Math.Sqrt(1 + rollAngle * rollAngle);
                    rollAngle /= len;
                    len = 1 / len;
                }

                // The third column of the full rotation is combined with (len, rollAngle, 0)
                // through VecXYZ's * operator. The alignment matrix then takes (len, rollAngle,
                // 0), this vector and that third column as its three columns.
                VecXYZ rollAngleVec = new VecXYZ(matrixFullRotation.M13, matrixFullRotation.M23, matrixFullRotation.M33) * new VecXYZ(len, rollAngle, 0);
                matrixAusrichten = new Matrix43(len, rollAngleVec.X, matrixFullRotation.M13,
                                                       rollAngle, rollAngleVec.Y, matrixFullRotation.M23,
                                                       0, rollAngleVec.Z, matrixFullRotation.M33,
                                                       0, 0, 0);
                // ComputeRotations returns radians; dividing by pi and multiplying by 180 gives
                // degrees.
                rollAngleVec = VecXYZ.ComputeRotations(new VecXYZ(), new VecXYZ(len, rollAngle, 0), rollAngleVec) / Math.PI * 180;

                // The Z rotation becomes the new angle and the negated X rotation becomes the new
                // pitch. The new dAngle2 comes from the alignment frame's first two columns after
                // mapping them through the full rotation.
                Param.dAngle = rollAngleVec.Z;
                Param.dPitch = -rollAngleVec.X;
                Param.dAngle2 = VecXYZ.ComputeRotations(new VecXYZ(), matrixFullRotation.MultNormal(new VecXYZ(matrixAusrichten.M11, matrixAusrichten.M21, matrixAusrichten.M31)),
                                                                      matrixFullRotation.MultNormal(new VecXYZ(matrixAusrichten.M12, matrixAusrichten.M22, matrixAusrichten.M32))).Z / Math.PI * 180;




                // Half the lap length along local X is sent through the inverse rotation. Its
                // components are applied with X and Y swapped: for example (0, 30, 0) lowers dX by
                // 30 and leaves dY unchanged.
                rollAngleVec = Matrix43.Invert(matrixFullRotation).MultNormalNotNormalize(new VecXYZ(Param.dLapJointLen / 2, 0, 0));
                Param.dX -= rollAngleVec.Y;
                Param.dY += rollAngleVec.X;
                Param.dZ += rollAngleVec.Z;
                // The pocket width is fixed at 100 and the type is set to 308, which PlaceKerf
                // then passes to CNC_PlaceKerf.
                Param.dPageWidth = 100;
                Param.lTyp = 308;
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Collects the trimmers of typeTrimmer under baseID and the beams under beamsID. It puts
        /// two tenons on each trimmer whose orientation matches the beams, then joins beams
        /// touching a trimmer's ends with mortises. With a filler, it also joins fillers to the
        /// trimmers. The first trimmer that is kept supplies pp1 and the sizes; a second one
        /// supplies pp2. It relies on the current node of the tree, so every placement is preceded
        /// by NODE_SetAsCurrent.
        /// </summary>
        public static void CreateTrimmerJoints(Beaver.Forms.Defaults.ParamsJoint Params, NCTreeStructW tree, int baseID, int beamsID, int typeTrimmer, int typeFiller)
        {
            try
            {
                // typeTrimmer is passed as both type arguments, unlike the beam queries below,
                // which pass two different codes.
                longArrayW arrTrimmer = tree.BOUGH_GetTreeIDArray(baseID, typeTrimmer, typeTrimmer);
                Matrix43 beamsMatrix;
                Matrix43W part;
                VecXY point;
                longArrayW arrBeams;
                XYZW p1 = new XYZW(), p2 = new XYZW();
                XYZW pp1 = null, pp2 = null;
                double dx, dy;
                double wx = 0, ya = 0, za = 0, xl = 0;
                double dW, dQ;
                int t;
                int il = 0;
                // Holds two tenon ids per kept trimmer in order: the start and end tenons of the
                // first trimmer at indices 0 and 1, those of the second at 2 and 3.
                longArrayW longs = new longArrayW();

                //Prepare

                beamsMatrix = Matrix43.Invert(tree.NODE_GetMatrix(beamsID));
                // The trimmer type picks the beam type codes. For any other type, the beams frame
                // is turned by RotationZ(0, -1), which is cosine 0 and sine -1, and only trimmers
                // at the first beam's Z within 0.001 are kept.
                if (typeTrimmer == 10027)
                {
                    arrBeams = tree.BOUGH_GetTreeIDArray(beamsID, 10006, 10007);
                }
                else if (typeTrimmer == 10034)
                {
                    arrBeams = tree.BOUGH_GetTreeIDArray(beamsID, 10031, 10032);
                }
                else
                {
                    arrBeams = tree.BOUGH_GetTreeIDArray(beamsID, 10010, 10010);
                    beamsMatrix = Matrix43.RotationZ(0, -1) * beamsMatrix;
                    longArrayW arrNewTrimmer = new longArrayW();
                    // Reads beam 0, so this path needs at least one beam.
                    double refZ = tree.NODE_GetMatrix(arrBeams.ItemVal(0)).Get43();
                    for (int i = 0; i != arrTrimmer.Count; i++)
                    {
                        if (Math.Abs(tree.NODE_MovementGet(arrTrimmer.ItemVal(i), false).GetZ() - refZ) < 0.001)
                        {
                            arrNewTrimmer.Add(arrTrimmer.ItemVal(i));
                        }
                    }
                    arrTrimmer = arrNewTrimmer;
                }

                for (int i = 0; i != arrTrimmer.Count; i++)
                {
                    tree.NODE_SetAsCurrent(arrTrimmer.ItemVal(i));
                    part = tree.NODE_GetCurrentMatrix();
                    // A trimmer is skipped unless its third matrix row matches the third column of
                    // the beams frame within 0.00001. Skipping sets il = 1 - i: skipping trimmer 0
                    // gives il = 1, so trimmer 1 is then treated as the first.
                    if (Math.Abs(beamsMatrix.M13 - part.Get31()) > 0.00001
                                                || Math.Abs(beamsMatrix.M23 - part.Get32()) > 0.00001
                                                || Math.Abs(beamsMatrix.M33 - part.Get33()) > 0.00001)
                    {
                        il = 1 - i;
                        continue;
                    }

                    // The first kept trimmer supplies pp1 and the sizes wx, xl and za from its
                    // parameters 0, 1 and 2; any later kept trimmer only updates pp2.
                    if (i == 0 || il == 1)
                    {
                        pp1 = tree.NODE_GetAxisPoint(-1, false, false, true);
                        wx = tree.NODE_ParameterGet(0).dVal; // take from beam ParameterGet(0);
                        xl = tree.NODE_ParameterGet(1).dVal; // take from beam ParameterGet(1);
                        za = tree.NODE_ParameterGet(2).dVal; // take from beam ParameterGet(2);

                        // Dovetail: the tenon length is half of xl. Otherwise it is xl minus twice
                        // dA, for example 120 - 2*10 = 100, and dQ is half of za.
                        if (Params.bDovetail)
                        {
                            Params.dL = xl * 0.5;
                        }
                        else
                        {
                            Params.dL = xl - Params.dA * 2;
                            Params.dQ = za * 0.5;
                        }
                    }
                    else
                    {
                        pp2 = tree.NODE_GetAxisPoint(-1, false, false, true);
                    }

                    // Removes the existing cutting units at both ends before placing a tenon at x
                    // 0 with RL 1 and one at x wx with RL 0.
                    tree.NODE_CNC_DeleteCuttingUnits(true);
                    tree.NODE_CNC_DeleteCuttingUnits(false);
                    longs.Add(PlaceTenon(Params, tree, 0, 1));
                    longs.Add(PlaceTenon(Params, tree, wx, 0));
                }

                // The beams frame is anchored on pp1, or on pp2 if only that exists. With no kept
                // trimmer, the method returns without placing any mortise.
                if (pp1 != null)
                {
                    point = beamsMatrix.MultPoint2(pp1);
                }
                else if (pp2 != null)
                {
                    point = beamsMatrix.MultPoint2(pp2);
                }
                else
                {
                    return;
                }

                // Moves the frame's origin by minus the anchor point's X, and by minus its Y plus
                // half of xl, so that beam positions below are measured from the anchoring
                // trimmer.
                beamsMatrix.SetOrigin(beamsMatrix.M41 - point.X, beamsMatrix.M42 - point.Y + xl * 0.5, beamsMatrix.M43);
                if (pp2 != null)
                {
                    // ya is the second trimmer's Y in the shifted frame plus half of xl; the beam
                    // tests below compare against it.
                    ya = beamsMatrix.MultPoint(pp2).Y + xl * 0.5;
                }
                part = beamsMatrix.ConvertW();

                for (int i = 0; i != arrBeams.Count; i++)
                {
                    t = arrBeams.ItemVal(i);
                    tree.NODE_SetAsCurrent(t);
                    // Both axis end points of the beam are converted into the shifted beams frame.
                    tree.NODE_GetAxisPoints(-1, false, p1, p2);
                    p1 = part.MultPoint(p1.GetX(), p1.GetY(), p1.GetZ());
                    p2 = part.MultPoint(p2.GetX(), p2.GetY(), p2.GetZ());

                    // dW is half of parameter 1 of the current beam.
                    dW = tree.NODE_ParameterGet(-1, 1) * 0.5; // take from beam ParameterGet(0);

                    // dx and dy are the beam's left and right X extent. Example: X 50 and dW 40
                    // give 10 to 90.
                    dx = p1.GetX() - dW;
                    dy = p1.GetX() + dW;

                    // Only beams that overlap 0 to wx, with a 0.01 tolerance, get joints.
                    if (dy > -0.01 && dx < wx + 0.01)
                    {
                        // A beam whose right edge sits at X 0 is joined to the start tenons. Its
                        // mortise uses page 3 if the beam crosses Y 0, otherwise page 1, and the
                        // same test against ya applies to the second trimmer.
                        if (Math.Abs(dy) < 0.01) // place queen right and rafters
                        {
                            tree.NODE_SetAsCurrent(t);
                            // The inverse of the beam's matrix gives the trimmer point's X along
                            // the beam; subtracting half of xl moves the mortise back by half the
                            // trimmer width.
                            Matrix43 m = Matrix43.Invert(tree.NODE_GetCurrentMatrix());

                            if (Params.bDovetail)
                            {
                                Params.dL = xl * 0.5;
                            }
                            else
                            {
                                Params.dL = xl - Params.dA * 2;
                            }

                            if (p1.GetY() < -0.01 && p2.GetY() > 0.01)
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp1).X - xl * 0.5, 3));
                                tree.JOINT_Add(longs.ItemVal(0));
                            }
                            else
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp1).X - xl * 0.5, 1));
                                tree.JOINT_Add(longs.ItemVal(0));
                            }

                            if (pp2 != null && p1.GetY() < ya - 0.01 && p2.GetY() > ya + 0.01)
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp2).X - xl * 0.5, 3));
                                tree.JOINT_Add(longs.ItemVal(2));
                            }
                            else if (pp2 != null)
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp2).X - xl * 0.5, 1));
                                tree.JOINT_Add(longs.ItemVal(2));
                            }
                        }
                        else if (Math.Abs(dx - wx) < 0.01)
                        {
                            tree.NODE_SetAsCurrent(t);
                            Matrix43 m = Matrix43.Invert(tree.NODE_GetCurrentMatrix());

                            if (Params.bDovetail)
                            {
                                Params.dL = xl * 0.5;
                            }
                            else
                            {
                                Params.dL = xl - Params.dA * 2;
                            }

                            if (p1.GetY() < -0.01 && p2.GetY() > 0.01)
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp1).X - xl * 0.5, 1));
                                tree.JOINT_Add(longs.ItemVal(1));
                            }
                            else
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp1).X - xl * 0.5, 3));
                                tree.JOINT_Add(longs.ItemVal(1));
                            }

                            if (pp2 != null && p1.GetY() < ya - 0.01 && p2.GetY() > ya + 0.01)
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp2).X - xl * 0.5, 1));
                                tree.JOINT_Add(longs.ItemVal(3));
                            }
                            else if (pp2 != null)
                            {
                                tree.JOINT_Create("", 0);
                                tree.JOINT_Add(PlaceMortise(Params, tree, m.MultPoint2(pp2).X - xl * 0.5, 3));
                                tree.JOINT_Add(longs.ItemVal(3));
                            }
                        }
                        else if (Math.Abs(p2.GetY()) < 0.01 || Math.Abs(p1.GetY()) < 0.01) //One right
                        {
                            if (Params.bDovetail)
                            {
                                Params.dL = dW;
                            }
                            else
                            {
                                Params.dL = (dW - Params.dA) * 2;
                            }

                            tree.JOINT_Create("", 0);
                            // If p2 is at Y 0, the tenon is placed at the beam's parameter 0 with
                            // RL 0 after clearing that end; otherwise it is placed at 0 with RL 1.
                            if (Math.Abs(p2.GetY()) < 0.01)
                            {
                                tree.NODE_CNC_DeleteCuttingUnits(false);
                                tree.JOINT_Add(PlaceTenon(Params, tree, tree.NODE_ParameterGet(0).dVal, 0));
                            }
                            else
                            {
                                tree.NODE_CNC_DeleteCuttingUnits(true);
                                tree.JOINT_Add(PlaceTenon(Params, tree, 0, 1));
                            }
                            tree.NODE_SetAsCurrent(arrTrimmer.ItemVal(il));
                            tree.JOINT_Add(PlaceMortise(Params, tree, dx, 3));
                        }
                        else if (pp2 != null) // Mansard necessary False!
                        {
                            // A beam ending at ya is joined to trimmer 1 with a mortise on page 1.
                            // The end that touches ya decides which end is cleared and where the
                            // tenon goes.
                            if (Math.Abs(p1.GetY() - ya) < 0.01 || Math.Abs(p2.GetY() - ya) < 0.01) //One right
                            {
                                if (Params.bDovetail)
                                {
                                    Params.dL = dW;
                                }
                                else
                                {
                                    Params.dL = (dW - Params.dA) * 2;
                                }

                                tree.JOINT_Create("", 0);
                                if (Math.Abs(p1.GetY() - ya) < 0.01)
                                {
                                    tree.NODE_CNC_DeleteCuttingUnits(true);
                                    tree.JOINT_Add(PlaceTenon(Params, tree, 0, 1));
                                }
                                else
                                {
                                    tree.NODE_CNC_DeleteCuttingUnits(false);
                                    tree.JOINT_Add(PlaceTenon(Params, tree, tree.NODE_ParameterGet(0).dVal, 0));
                                }
                                tree.NODE_SetAsCurrent(arrTrimmer.ItemVal(1));
                                tree.JOINT_Add(PlaceMortise(Params, tree, dx, 1));
                            }
                        }
                    }
                }

                //Jack Rafters with filler
                if (Params.bWithFiller)
                {
                    // Fillers are looked up under baseID; with none, the method ends here.
                    arrBeams = tree.BOUGH_GetTreeIDArray(baseID, typeFiller, typeFiller);
                    if (arrBeams.Count == 0)
                    {
                        return;
                    }
                    // Type 10024 fillers are kept only at the first kept trimmer's Z within 0.001.
                    if (typeFiller == 10024)
                    {
                        longArrayW newBeams = new longArrayW();
                        double refZ = tree.NODE_MovementGet(arrTrimmer.ItemVal(0), false).GetZ();
                        for (int i = 0; i != arrBeams.Count; i++)
                        {
                            if (Math.Abs(tree.NODE_MovementGet(arrBeams.ItemVal(i), false).GetZ() - refZ) < 0.001)
                            {
                                newBeams.Add(arrBeams.ItemVal(i));
                            }
                        }
                        arrBeams = newBeams;
                    }

                    // dy = -1 marks that the filler sizes have not been read yet. The first
                    // aligned filler sets xl, dx and dy, where dy is half of its parameter 2.
                    dx = 0;
                    dy = -1;
                    for (int i = 0; i != arrBeams.Count; i++)
                    {
                        tree.NODE_SetAsCurrent(arrBeams.ItemVal(i));
                        part = tree.NODE_GetCurrentMatrix();
                        if (Math.Abs(beamsMatrix.M13 - part.Get31()) > 0.00001
                                                    || Math.Abs(beamsMatrix.M23 - part.Get32()) > 0.00001
                                                    || Math.Abs(beamsMatrix.M33 - part.Get33()) > 0.00001)
                        {
                            continue;
                        }

                        if (dy < 0)
                        {
                            xl = tree.NODE_ParameterGet(1).dVal; // take from beam ParameterGet(1);
                            dx = tree.NODE_ParameterGet(0).dVal; // take from beam ParameterGet(0);
                            dy = tree.NODE_ParameterGet(2).dVal * 0.5; // take from beam ParameterGet(2);

                            if (Params.bDovetail)
                            {
                                Params.dL = xl * 0.5;
                            }
                            else
                            {
                                Params.dL = xl - Params.dA * 2;
                            }
                        }

                        // dQ changes between the placements. Example za 200, dy 40: the tenon uses
                        // 100, the mortise in trimmer il uses 200 - 40 = 160, and the mortise in
                        // trimmer 1 uses 40.
                        Params.dQ = za * 0.5;

                        p1 = tree.NODE_GetAxisPoint(-1, false, false, true);
                        // wx is reused as the filler's X in the beams frame, minus half of xl.
                        wx = beamsMatrix.MultPoint2(p1).X - xl * 0.5;
                        tree.NODE_CNC_DeleteCuttingUnits(true);
                        tree.JOINT_Create("", 0);
                        tree.JOINT_Add(PlaceTenon(Params, tree, 0, 1));
                        tree.NODE_SetAsCurrent(arrTrimmer.ItemVal(il));
                        Params.dQ = za - dy;
                        tree.JOINT_Add(PlaceMortise(Params, tree, wx, 1));

                        // With a second trimmer, the filler's other end also gets a tenon at dx,
                        // joined to a page-3 mortise in trimmer 1.
                        if (pp2 != null)
                        {
                            tree.NODE_SetAsCurrent(arrBeams.ItemVal(i));
                            tree.NODE_CNC_DeleteCuttingUnits(false);
                            tree.JOINT_Create("", 0);
                            tree.JOINT_Add(PlaceTenon(Params, tree, dx, 0));
                            tree.NODE_SetAsCurrent(arrTrimmer.ItemVal(1));
                            Params.dQ = dy;
                            tree.JOINT_Add(PlaceMortise(Params, tree, wx, 3));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Places a tenon on the tree's current node and returns its id, or -1 after an exception.
        /// Dovetail uses the dovetail unit at (x, dL); otherwise the straight unit takes dL as "L"
        /// and is placed at (x, dQ).
        /// </summary>
        public static int PlaceTenon(Beaver.Forms.Defaults.ParamsJoint Params, NCTreeStructW tree, double x, int iRL)
        {
            try
            {
                if (Params.bDovetail)
                {
                    tree.CNC_SelectMachineUnit("CNC_SW_Zapfen_quer");
                    tree.CNC_UnitSetParameter("B", Params.dB);
                    tree.CNC_UnitSetParameter("Tie", Params.dT);
                    tree.CNC_UnitSetParameter("Abs", Params.dA);
                    tree.CNC_UnitSetParameter("RS", Params.dV);
                    tree.CNC_UnitSetParameter("RL", iRL);
                    return tree.CNC_PlaceMachineUnit(new XYZW(x, Params.dL, 0));
                }
                else
                {
                    tree.CNC_SelectMachineUnit("CNC_Zapfen_quer");
                    tree.CNC_UnitSetParameter("L", Params.dL);
                    tree.CNC_UnitSetParameter("B", Params.dB);
                    tree.CNC_UnitSetParameter("T", Params.dT);
                    tree.CNC_UnitSetParameter("Abs", Params.dA);
                    tree.CNC_UnitSetParameter("RL", iRL);
                    return tree.CNC_PlaceMachineUnit(new XYZW(x, Params.dQ, 0));
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return -1;
            }
        }

        /// <summary>
        /// Places a mortise on the current node with iRS as the reference page and returns its id,
        /// or -1. Dovetail: placed at x + dL, and "Lage" is set to 1 only for page 3. Otherwise:
        /// depth dT + dV, placed at (x + dA, dQ), so x 100 with dA 10 gives 110.
        /// </summary>
        public static int PlaceMortise(Beaver.Forms.Defaults.ParamsJoint Params, NCTreeStructW tree, double x, int iRS)
        {
            try
            {
                if (Params.bDovetail)
                {
                    tree.CNC_SelectMachineUnit("CNC_SW_Zapfenloch_quer");
                    tree.CNC_UnitSetParameter("B", Params.dB);
                    tree.CNC_UnitSetParameter("Tie", Params.dT);
                    tree.CNC_UnitSetParameter("Abs", Params.dA);
                    if (iRS == 3)
                    {
                        tree.CNC_UnitSetParameter("Lage", 1);
                    }
                    tree.CNC_SetReferencePage(iRS);
                    return tree.CNC_PlaceMachineUnit(new XYZW(x + Params.dL, 0, 0));
                }
                else
                {
                    tree.CNC_SelectMachineUnit("CNC_Zapfenloch_laengs");
                    tree.CNC_UnitSetParameter("L", Params.dL);
                    tree.CNC_UnitSetParameter("B", Params.dB);
                    tree.CNC_UnitSetParameter("T", Params.dT + Params.dV);
                    tree.CNC_SetReferencePage(iRS);
                    return tree.CNC_PlaceMachineUnit(new XYZW(x + Params.dA, Params.dQ, 0));
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
                return -1;
            }
        }

        /// <summary>
        /// Fits a peg into a tenon. It caps MaxPegLength at dL and returns true if the width dB
        /// fits. Otherwise it turns the peg onto the previous page, swaps width and length, and
        /// recomputes position and angles for one of four cases, then returns bCross.
        /// </summary>
        public static bool CheckTenonParams(PegAndHoleParamW Params, double Wy, double dQy, double dL, double dB, double dV, bool bCross)
        {
            try
            {
                // Example: dL 80 with MaxPegLength 100 gives 80; dB 60 is then no more than 80, so
                // the peg keeps its width and the method returns true.
                Params.MaxPegLength = Math.Min(dL, Params.MaxPegLength);

                if (dB <= Params.MaxPegLength)
                {
                    Params.PegDisplacement = dV;
                    Params.PegWidth = dB;
                    return true;
                }
                else
                {
                    if (bCross)
                    {
                        // The page steps back by one and wraps, so page 3 becomes 2 and page 1
                        // becomes 4.
                        Params.lPage -= 1;
                        if (Params.lPage < 1)
                        {
                            Params.lPage = 4;
                        }
                        Params.PegWidth = dL;
                        Params.MaxPegLength = dB;
                        // For a cross tenon, the peg is centred at dV plus half of dL. The
                        // displacement for Wy 200, dQy 50 and dB 60 is 200 - 50 - 30 = 120, and
                        // dAngleX is set to -1.
                        Params.dY = dV + dL * 0.5;
                        Params.PegDisplacement = Wy - dQy - dB * 0.5;
                        Params.dAngleX = -1;
                    }
                    else if (Math.Abs(Params.dPitch) < 0.01)
                    {
                        Params.lPage -= 1;
                        if (Params.lPage < 1)
                        {
                            Params.lPage = 4;
                        }
                        Params.PegWidth = dL;
                        Params.MaxPegLength = dB;
                        Params.PegDisplacement = Wy - dQy - dB * 0.5;
                        // With no pitch, dY is scaled by the angle's sine, and dX shifts by dY /
                        // tan in the direction set by lLeft. Example: angle 60, dV 10, dL 80 gives
                        // dY = 50 * 0.866 = 43.3 and a shift of 25. The pitch then becomes the
                        // angle minus 90, and the angle becomes 90.
                        double rad = Params.dAngle * Math.PI / 180.0;
                        Params.dY = (dV + dL * 0.5) * Math.Sin(rad);
                        if (Params.lLeft != 0)
                        {
                            Params.dX += Params.dY / Math.Tan(rad);
                        }
                        else
                        {
                            Params.dX -= Params.dY / Math.Tan(rad);
                        }
                        Params.dPitch = Params.dAngle - 90;
                        Params.dAngle = 90;
                    }
                    else if (Math.Abs(Params.dAngle - 90) < 0.01)
                    {
                        Params.lPage -= 1;
                        if (Params.lPage < 1)
                        {
                            Params.lPage = 4;
                        }
                        Params.PegWidth = dL;
                        Params.MaxPegLength = dB;
                        // With a right angle, the pitch is folded into the angle and cleared, and
                        // the displacement is divided by that angle's sine. dX moves by (Wy - dQy)
                        // / tan, negatively only when lLeft is exactly 1.
                        Params.dAngle = 90 - Params.dPitch;
                        Params.dPitch = 0;
                        double rad = Params.dAngle * Math.PI / 180.0;
                        Params.PegDisplacement = (Wy - dQy) / Math.Sin(rad) - dB * 0.5;
                        Params.dY = dV + dL * 0.5;
                        if (Params.lLeft == 1)
                        {
                            Params.dX -= (Wy - dQy) / Math.Tan(rad);
                        }
                        else
                        {
                            Params.dX += (Wy - dQy) / Math.Tan(rad);
                        }
                    }
                    else
                    {
                        // sign is 1 for lLeft 1 and -1 for lLeft 0. The vectors are built from the
                        // angle, pitch and dAngleX, and p is the offset of half of dL along one
                        // direction and minus half of dB along the perpendicular one.
                        int sign = 2 * Params.lLeft - 1;
                        double rw = Params.dAngle * Math.PI / 180.0;
                        double aw = (sign * Params.dPitch + 90) * Math.PI / 180.0;
                        double va = Params.dAngleX * Math.PI / 180.0;
                        VecXYZ vwz = new VecXYZ(sign * Math.Cos(rw), 0, Math.Sin(rw));
                        VecXYZ vwy = new VecXYZ(0, Math.Cos(aw), 0) + vwz * new VecXYZ(0, 1, 0) * Math.Sin(aw);
                        VecXYZ p = vwz * Math.Cos(va) + vwy * vwz * Math.Sin(va);
                        VecXYZ pn = vwz * Math.Cos(va + Math.PI * 0.5) + vwy * vwz * Math.Sin(va + Math.PI * 0.5);
                        p = p * (0.5 * dL) + pn * (-0.5 * dB);
                        Params.PegWidth = dL;
                        Params.MaxPegLength = dB;
                        Params.dAngleX = Params.dAngleX + 90;
                        Params.PegDisplacement = dV + p.Z / Math.Sin(rw);
                        Params.dX += p.X - sign * p.Z / Math.Tan(rw);
                        Params.dY += p.Y;
                    }
                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
            // Reached after the width did not fit or after an exception, so this returns false
            // unless bCross is set.
            return bCross;
        }

        /// <summary>
        /// Finds the first tool (type 100) under partID whose RL equals iRL. It copies that tool's
        /// position and angle into a tilted-lap unit with a fixed 45 tilt and the opposite RL.
        /// Returns the placed id, or -1 if no tool matches or the tool's angle is not 90 for the
        /// requested side. Unlike the other methods, it has no exception handler.
        /// </summary>
        public static int PlaceFrontChamfer_Slot(NCTreeStructW tree, int partID, double dF, double dQ, double dB,
                                                    int iRS, int iRL,
                                                    bool bARF)
        {
            VecXYZ pos = null;
            double dWi = 0;
            double dPitch;
            /*Search RS for  partial edge cut */

            longArrayW tools = tree.BOUGH_GetTreeIDArray(partID, 100, 100);
            for (int i = 0; i != tools.Count; i++)
            {
                if (tree.NODE_ParameterGet(tools.ItemVal(i), "RL") == iRL)
                {
                    // The unit is selected inside the loop, so the parameters set after the loop
                    // go to it. If no tool matches, nothing is selected and the method returns -1.
                    tree.CNC_SelectMachineUnit("CNC_Blatt_gekippt");
                    tree.NODE_SetCurrent(tools.ItemVal(i));
                    pos = VecXYZ.convert(tree.NODE_CNC_GetPosToParent());
                    dWi = tree.NODE_ParameterGet(-1, "Win");
                    dPitch = tree.NODE_ParameterGet(-1, "Nei");
                    // Sides 1 and 3 need the tool's "Win" to be 90, then use its pitch as the
                    // angle and reference page 2.
                    if (iRS == 1 || iRS == 3)
                    {
                        if (Math.Abs(dWi - 90) > 0.01)
                        {
                            return -1;
                        }
                        // Integer division: side 1 keeps dQ, and side 3 gives parameter 1 minus
                        // dQ. Example: 160 - 40 = 120.
                        dQ = ((iRS - 1) / 2) * tree.NODE_ParameterGet(-1, 1) + (2 - iRS) * dQ;
                        pos.Y = tree.NODE_ParameterGet(-1, "Qm2");
                        dWi = dPitch;
                        tree.CNC_SetReferencePage(2);
                    }
                    else
                    {
                        // Sides 2 and 4 need a pitch of 90 and use reference page 3.
                        if (Math.Abs(dPitch - 90) > 0.01)
                        {
                            return -1;
                        }
                        // Side 2 keeps dQ, and side 4 gives parameter 0 minus dQ.
                        dQ = ((iRS - 2) / 2) * tree.NODE_ParameterGet(-1, 0) + (3 - iRS) * dQ;
                        pos.Y = tree.NODE_ParameterGet(-1, "Qm1");
                        tree.CNC_SetReferencePage(3);
                    }
                    break;
                }
            }
            if (pos == null)
            {
                return -1;
            }
            tree.CNC_UnitSetParameter("KippWi", 45);
            tree.CNC_UnitSetParameter("Wi", dWi);
            tree.CNC_UnitSetParameter("Qm2", dQ);
            // The new unit is placed on the opposite side: RL 0 becomes 1 and 1 becomes 0.
            tree.CNC_UnitSetParameter("RL", 1 - iRL);
            if (bARF)
            {
                tree.CNC_UnitSetParameter("ARF", 1);
            }
            // RL 0 turns into -1, so the X shift points the other way.
            if (iRL == 0)
            {
                iRL = -1;
            }
            // The X shift is (dF + half of dB) divided by the sine of the angle. Example: dF 5, dB
            // 20 and angle 90 give 15, applied as +15 or -15.
            return tree.CNC_PlaceMachineUnit(partID, new XYZW(pos.X + iRL * (dF + 0.5 * dB) / Math.Sin(dWi * Math.PI / 180), pos.Y, 0));
        }
    }
}

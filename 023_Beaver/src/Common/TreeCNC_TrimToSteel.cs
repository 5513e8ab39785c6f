/*
 * Trims a timber component against the planes of a TrimToSteelParam and groups the resulting CNC
 * units into one joint. Each method runs the same sequence: plane trims through the inherited
 * TrimComponent, then optional free kerfs placed by TreeCNCKerfs once the component's solid is
 * computed. It then deletes CNC units lying outside the timber and builds a joint from every
 * collected unit ID. The methods differ in how many planes they trim with and in the U variant
 * forcing kerf settings. Each returns the new joint ID, or -1 when no cut unit was collected.
 */
using MCppLink;
using BeaverDll.Common;

namespace Beaver.Common
{
    public class TreeCNC_TrimToSteel : TreeCNC
    {
        public TreeCNC_TrimToSteel(NCTreeStructW tree) : base(tree)
        {
        }

        /// <summary>
        /// The first trim passes false and the following two pass true in the same argument. Only
        /// unit IDs above zero are collected, so a trim that yields none adds nothing.
        /// </summary>
        public int CutTimberTo_I_Steel(int CompoID, EqPlane CompDir, TrimToSteelParam steelParam)
        {
            int CutUnitID = -1;

            intCollection CutUnitIDs = new intCollection();

            // An unset plane comes back from the property as a new default EqPlane, so
            // TrimComponent still runs for it.
            TrimComponent(CompoID, CompDir, steelParam.FirstPlane, null, false, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            TrimComponent(CompoID, CompDir, steelParam.SecondPlane, null, true, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            TrimComponent(CompoID, CompDir, steelParam.ThirdPlane, null, true, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            // The solid is computed once, and only when at least one kerf is given. Each given
            // kerf has its mCompoID1 overwritten with CompoID, so the caller's parameter object is
            // changed.
            if (steelParam.mFreeKerfparamBot != null || steelParam.mFreeKerfparamTop != null)
            {
                TreeCNCKerfs Fkerf = new TreeCNCKerfs(mTree);

                //produce solid for compoID
                mTree.SOLID_Compute(CompoID);

                if (steelParam.mFreeKerfparamTop != null)
                {
                    steelParam.mFreeKerfparamTop.mCompoID1 = CompoID;
                    CutUnitID = Fkerf.PlaceFreeKerf(steelParam.mFreeKerfparamTop);
                    if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);
                }

                if (steelParam.mFreeKerfparamBot != null)
                {
                    steelParam.mFreeKerfparamBot.mCompoID1 = CompoID;
                    CutUnitID = Fkerf.PlaceFreeKerf(steelParam.mFreeKerfparamBot);
                    if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);
                }
            }

            //Remove all CNC Units which are outside the timber
            mTree.CNC_DeleteOuterCNCUnits(CompoID, 0.01);

            //Create joint
            if (CutUnitIDs.Count > 0)
            {
                // The joint gets a fixed name and type number, and every collected unit ID is
                // added right after its creation; with no units, no joint is made.
                int jointID = mTree.JOINT_Create("Balken Stahltraeger", 50012);
                foreach (intObj cutUn in CutUnitIDs)
                {
                    mTree.JOINT_Add(cutUn.mVal);
                }
                return jointID;
            }

            return -1;
        }

        /// <summary>
        /// Same sequence as CutTimberTo_I_Steel, but with only FirstPlane and SecondPlane;
        /// ThirdPlane is never read, so trimming yields at most two cut units.
        /// </summary>
        public int CutTimberTo_Half_I(int CompoID, EqPlane CompDir, TrimToSteelParam steelParam)
        {
            int CutUnitID = -1;

            intCollection CutUnitIDs = new intCollection();

            TrimComponent(CompoID, CompDir, steelParam.FirstPlane, null, false, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            TrimComponent(CompoID, CompDir, steelParam.SecondPlane, null, true, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            if (steelParam.mFreeKerfparamBot != null || steelParam.mFreeKerfparamTop != null)
            {
                // Kerf handling here matches CutTimberTo_I_Steel and leaves the placing type and
                // kerf type as the caller set them.
                TreeCNCKerfs Fkerf = new TreeCNCKerfs(mTree);

                //produce solid for compoID
                mTree.SOLID_Compute(CompoID);

                if (steelParam.mFreeKerfparamTop != null)
                {
                    steelParam.mFreeKerfparamTop.mCompoID1 = CompoID;
                    CutUnitID = Fkerf.PlaceFreeKerf(steelParam.mFreeKerfparamTop);
                    if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);
                }

                if (steelParam.mFreeKerfparamBot != null)
                {
                    steelParam.mFreeKerfparamBot.mCompoID1 = CompoID;
                    CutUnitID = Fkerf.PlaceFreeKerf(steelParam.mFreeKerfparamBot);
                    if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);
                }
            }

            //Remove all CNC Units which are outside the timber
            mTree.CNC_DeleteOuterCNCUnits(CompoID, 0.01);

            //Create joint
            if (CutUnitIDs.Count > 0)
            {
                int jointID = mTree.JOINT_Create("Balken Stahltraeger", 50012);
                foreach (intObj cutUn in CutUnitIDs)
                {
                    mTree.JOINT_Add(cutUn.mVal);
                }
                return jointID;
            }

            return -1;
        }

        /// <summary>
        /// Trims with the same three planes as CutTimberTo_I_Steel; only the kerf step differs.
        /// </summary>
        public int CutTimberTo_U_Steel(int CompoID, EqPlane CompDir, TrimToSteelParam steelParam)
        {
            int CutUnitID = -1;

            intCollection CutUnitIDs = new intCollection();

            TrimComponent(CompoID, CompDir, steelParam.FirstPlane, null, false, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            TrimComponent(CompoID, CompDir, steelParam.SecondPlane, null, true, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            TrimComponent(CompoID, CompDir, steelParam.ThirdPlane, null, true, 0, out CutUnitID);
            if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);

            if (steelParam.mFreeKerfparamBot != null || steelParam.mFreeKerfparamTop != null)
            {
                TreeCNCKerfs Fkerf = new TreeCNCKerfs(mTree);

                //produce solid for compoID
                mTree.SOLID_Compute(CompoID);

                if (steelParam.mFreeKerfparamTop != null)
                {
                    steelParam.mFreeKerfparamTop.mCompoID1 = CompoID;
                    // Each given kerf is forced to automatic_multy placing and mTyp 2 before
                    // placing, overriding the caller's values for those fields. The changes stay
                    // in steelParam.
                    steelParam.mFreeKerfparamTop.mPlacingTyp = eFreeKerfPlacingTyp.automatic_multy;
                    steelParam.mFreeKerfparamTop.mTyp = 2;
                    CutUnitID = Fkerf.PlaceFreeKerf(steelParam.mFreeKerfparamTop);
                    if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);
                }

                if (steelParam.mFreeKerfparamBot != null)
                {
                    steelParam.mFreeKerfparamBot.mCompoID1 = CompoID;
                    steelParam.mFreeKerfparamBot.mPlacingTyp = eFreeKerfPlacingTyp.automatic_multy;
                    steelParam.mFreeKerfparamBot.mTyp = 2;
                    CutUnitID = Fkerf.PlaceFreeKerf(steelParam.mFreeKerfparamBot);
                    if (CutUnitID > 0) CutUnitIDs.Add(CutUnitID);
                }
            }

            //Remove all CNC Units which are outside the timber
            mTree.CNC_DeleteOuterCNCUnits(CompoID, 0.01);

            //Create joint
            if (CutUnitIDs.Count > 0)
            {
                int jointID = mTree.JOINT_Create("Balken Stahltraeger", 50012);
                foreach (intObj cutUn in CutUnitIDs)
                {
                    mTree.JOINT_Add(cutUn.mVal);
                }
                return jointID;
            }

            return -1;
        }
    }
}

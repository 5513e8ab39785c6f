/*
 * Generates CNC machining in an NCTreeStructW for stacked log walls: cog joints between crossing
 * log layers, aperture cut-outs with saw grooves, laps and slideways, and automatic angle cuts on
 * log ends. ComputeLogcabinsAutomatic87 is the main path. It clears earlier cog units, recomputes
 * solids, reads each layer's height and "Half" value, selects one cog machine unit, then sets
 * parameters and places a joint for each ordered pair of layers, followed by aperture sections,
 * penetrations and an optional weather groove. Aperture handling depends on
 * mIsNewAperAdministration and on three plugin handlers. Most tree calls act on the node last made
 * current, so NODE_SetAsCurrent must come before each attribute, parameter or placement call.
 */
using BeaverDll.Common;
using Beaver.Forms;
using Beaver.Intern.Plugin;
using MCppLink;
using System;
using System.Linq;
using System.Windows.Forms;
using static Beaver.Common.TreeCNC;

namespace Beaver.Common
{
    /// <summary>
    /// Adds log-cabin operations to TreeCNC. Methods without a tree argument work on the inherited
    /// mTree; methods with one work on that tree and only use mTree for inherited calls such as
    /// TrimComponent.
    /// </summary>
    public class TreeCNC_Logcabins : TreeCNC
    {
        /// <summary>
        /// Fills left, right, top, bottom and arf for one aperture. When it is null,
        /// GetAperEnlargements returns null and ComputeWallApertureSections stops after clearing
        /// old section attributes, before any section is placed.
        /// </summary>
        private VelveRix.IGetApertureEnlargementHandler mAperEnlargement = null;//nur Für Raltalia-Aussparungen
        /// <summary>
        /// Turns an aperture's "LogParam" string and a wall layer number into a
        /// LogcabinApertureParamW. When it is null, GetLogcabinParamArray returns null and
        /// tree-based aperture sections are skipped.
        /// </summary>
        private VelveRix.IGetLogcabinApertureParamHandler mAperLogcabinParam = null;
        /// <summary>
        /// Builds the string that WriteLogcabinParamIntoTree stores as "LogParam" on apertures.
        /// When it is null, nothing is written.
        /// </summary>
        private VelveRix.IGetLogcabinApertureParamStringHandler mAperLogcabinParamFromString = null;
        /// <summary>
        /// Selects the aperture model. True reads apertures under the wall parent of a layer
        /// (30002..30003) and places slideways here. False reads them under the layer itself
        /// (30001) and lets the tree's CNC_Logcabin_ComputeWallApertureSections do the work. Every
        /// constructor overwrites this initial value.
        /// </summary>
        private bool mIsNewAperAdministration = true;

        /// <summary>
        /// Holds the extensions the enlargement handler returns for one aperture. left and right
        /// widen the cut along the log, while top and bottom shift the aperture's Y bounds and the
        /// slideway ends.
        /// </summary>
        private struct AperEnlargement
        {
            public double left;
            public double right;
            public double top;
            public double bottom;
            public int arf;
            public AperEnlargement(double l, double r, double t, double b, int a)
            {
                left = l;
                right = r;
                top = t;
                bottom = b;
                arf = a;
            }
        }

        /// <summary>
        /// Takes all three handlers from the plugin manager. plugin must not be null, because its
        /// properties are read without a check.
        /// </summary>
        internal TreeCNC_Logcabins(NCTreeStructW tree, bool isNewAperAdmin, PluginManager plugin) : base(tree)
        {
            mIsNewAperAdministration = isNewAperAdmin;
            mAperEnlargement = plugin.ApertureEnlargement;
            mAperLogcabinParam = plugin.LogcabinApertureParam;
            mAperLogcabinParamFromString = plugin.LogcabinApertureParamString;
        }

        /// <summary>
        /// Takes the handlers directly. Any of them may be null, which switches off the feature
        /// that needs it.
        /// </summary>
        public TreeCNC_Logcabins(NCTreeStructW tree, bool isNewAperAdmin,
            VelveRix.IGetApertureEnlargementHandler aperEnlargement, VelveRix.IGetLogcabinApertureParamHandler aperLogcabinParam, VelveRix.IGetLogcabinApertureParamStringHandler aperLogcabinParamFromString) : base(tree)
        {
            mIsNewAperAdministration = isNewAperAdmin;
            mAperEnlargement = aperEnlargement;
            mAperLogcabinParam = aperLogcabinParam;
            mAperLogcabinParamFromString = aperLogcabinParamFromString;
        }

        /// <summary>
        /// Leaves all three handlers null, so enlargement-based aperture sections, tree-stored
        /// aperture parameters and LogParam writing all do nothing.
        /// </summary>
        public TreeCNC_Logcabins(NCTreeStructW tree, bool isNewAperAdmin) : base(tree)
        {
            mIsNewAperAdministration = isNewAperAdmin;
        }

        /* special functions for 87 HRBcmp for submission of Logcabins :*/
        internal bool ComputeLogcabinsAutomatic(MDIParent mdi, int storeyID, int layerNum, LogcabinCogParam Param)
        {
            // frm stays null when no MDI parent is given, so the finally block only closes a
            // dialog that was actually shown.
            ProjectComputeDlg frm = null;
            // A default MachineParamW is passed on to the penetration computations inside
            // ComputeLogcabinsAutomatic87.
            MachineParamW machineParam = new MachineParamW();

            try
            {
                // Shows a progress dialog centred over the MDI parent. Example: mdi.Left 100,
                // mdi.Width 1200 and frm.Width 400 give frm.Left = 100 + (1200 - 400) / 2 = 500.
                // The Refresh calls repaint both windows before the synchronous computation below
                // starts.
                if (mdi != null)
                {
                    frm = new ProjectComputeDlg();
                    frm.Show();
                    mdi.Refresh();
                    frm.Left = mdi.Left + (mdi.Width - frm.Width) / 2;
                    frm.Top = mdi.Top + (mdi.Height - frm.Height) / 2;
                    mdi.Refresh();
                    frm.Refresh();
                }

                // The whole computation runs on the calling thread, so the dialog stays as painted
                // until this call returns.
                return ComputeLogcabinsAutomatic87(storeyID, layerNum, Param, machineParam);
            }
            finally
            {
                // Runs on normal return, on a false result and on an exception, so the dialog
                // never stays open.
                if (frm != null)
                    frm.Close();
            }
        }

        /// <summary>
        /// Selects exactly one cog machine unit by name and returns the tree's result. Callers only
        /// set unit parameters and place joints when this returns true. For tiroler and dovetail it
        /// also writes m_lCogDepthTyp (2 or 4) into Param.mDepthParams, which is later passed to
        /// CNC_LogCabin_SetMachineUnits, so the caller's Param object is changed.
        /// </summary>
        internal bool SetCogMachineUnit(LogcabinCogParam Param)
        {
            bool ret = false;
            // offset_dia only gets its own unit when mCogDiaSeperated is set. Otherwise it falls
            // through to the last two branches.
            if (Param.mTyp == eLogcabinCogTyp.offset_dia && Param.mCogDiaSeperated)
                ret = mTree.CNC_SelectMachineUnit("MAC_Blockhaus_DIA");
            else if (Param.mTyp == eLogcabinCogTyp.tiroler)
            {
                Param.mDepthParams.m_lCogDepthTyp = 2;
                // Precedence: when all three Frosch values are positive, that variant wins.
                // Otherwise a positive seal width and depth select the lock variant. Otherwise the
                // plain Tirol unit is used.
                if (Param.mTirFrBr > 0 && Param.mTirFrTi > 0 && Param.mTirFrRa > 0)
                    ret = mTree.CNC_SelectMachineUnit("CNC_Blockhaus_Tirol_Frosch");
                else if (Param.mSealWidth > 0 && Param.mSealDepth > 0)
                    ret = mTree.CNC_SelectMachineUnit("MAC_Tiroler_Schloss");
                else
                    ret = mTree.CNC_SelectMachineUnit("CNC_Blockhaus_Tirol");
            }
            else if (Param.mTyp == eLogcabinCogTyp.dovetail)
            {
                Param.mDepthParams.m_lCogDepthTyp = 4;
                // Any non-zero depth offset, negative included, selects the MAC dovetail unit
                // instead of the CNC one.
                if (Param.mOffsetInDepthCM != 0)
                    ret = mTree.CNC_SelectMachineUnit("MAC_Blockhaus_Dovetail");
                else
                    ret = mTree.CNC_SelectMachineUnit("CNC_Blockhaus_DoveTail");
            }
            else if (Param.mCogDiaSeperated)
                ret = mTree.CNC_SelectMachineUnit("MAC_Blockhaus_0");
            else
                ret = mTree.CNC_SelectMachineUnit("CNC_Blockhaus_0");
            return ret;
        }

        /// <summary>
        /// Writes the parameters of the unit last selected by SetCogMachineUnit. Widths are derived
        /// from dB2, the height of the partner layer. isHalf swaps the roles of the side offset and
        /// the depth offset. It must run right before each CNC_LogCabin_SetMachineUnits call,
        /// because each call overwrites the values of the previous pair.
        /// </summary>
        internal void SetCogMachineUnitParameter(bool isHalf, double dB1, double dB2, LogcabinCogParam Param)
        {
            // Both offsets come from Param and are in the same units as the heights they are
            // subtracted from.
            double offsetIn = Param.mOffsetInDepthCM, offsetSide = Param.mOffsetOnSideCM;
            switch (Param.mTyp)
            {
                // plane and any type not listed below get the full width for B and Bs, with no
                // offset and no V.
                case eLogcabinCogTyp.plane:
                default:
                    mTree.CNC_UnitSetParameter("B", dB2);
                    mTree.CNC_UnitSetParameter("Bs", dB2);
                    mTree.CNC_UnitSetParameter("Ts", 0);
                    mTree.CNC_UnitSetParameter("V", 0);
                    break;
                case eLogcabinCogTyp.offset_middle:
                    // Half layer: B is narrowed by the side offset on both sides and Bs keeps the
                    // full width. Example: dB2 20 and offsetSide 3 give B 14, Bs 20, with Ts set
                    // to offsetIn.
                    if (isHalf)
                    {
                        double width = dB2 - 2 * offsetSide, widthS = dB2;
                        mTree.CNC_UnitSetParameter("B", width);
                        mTree.CNC_UnitSetParameter("Bs", widthS);
                        mTree.CNC_UnitSetParameter("Ts", offsetIn);
                        mTree.CNC_UnitSetParameter("V", 0);
                    }
                    else
                    {
                        // Non-half layer: the depth offset narrows the width. Example: dB2 20 and
                        // offsetIn 2 give 16 for both B and Bs, with Ts set to offsetSide.
                        double width = dB2 - 2 * offsetIn, widthS = width;
                        mTree.CNC_UnitSetParameter("B", widthS);
                        mTree.CNC_UnitSetParameter("Bs", width);
                        mTree.CNC_UnitSetParameter("Ts", offsetSide);
                        mTree.CNC_UnitSetParameter("V", 0);
                    }
                    break;
                case eLogcabinCogTyp.offset_dia:
                    {
                        // offset_dia ignores isHalf and always uses the side-offset formula.
                        // Example: dB2 20 and offsetSide 3 give B 14, Bs 20.
                        double width = dB2 - 2 * offsetSide, widthS = dB2;
                        mTree.CNC_UnitSetParameter("B", width);
                        mTree.CNC_UnitSetParameter("Bs", widthS);
                        mTree.CNC_UnitSetParameter("Ts", offsetIn);
                        mTree.CNC_UnitSetParameter("V", 0);
                    }
                    break;
                case eLogcabinCogTyp.dovetail:
                    {
                        // Dovetail sets only B, L and Ts. The lap length L is taken from
                        // mTirolerLapLen.
                        double width = dB2;
                        mTree.CNC_UnitSetParameter("B", width);
                        mTree.CNC_UnitSetParameter("L", Param.mTirolerLapLen);
                        mTree.CNC_UnitSetParameter("Ts", offsetIn);
                    }
                    break;
                case eLogcabinCogTyp.tiroler:
                    // When any Frosch value is zero, the offset/Form variant is written. When all
                    // three are non-zero, FrBr, FrTi and FrRa are written instead.
                    if (Param.mTirFrBr == 0 || Param.mTirFrTi == 0 || Param.mTirFrRa == 0)
                    {
                        // Vx and Vy swap between half and non-half layers, like the offsets in the
                        // other cases.
                        if (isHalf)
                        {
                            mTree.CNC_UnitSetParameter("Vx", Param.mOffsetOnSideCM);
                            mTree.CNC_UnitSetParameter("Vy", Param.mOffsetInDepthCM);
                        }
                        else
                        {
                            mTree.CNC_UnitSetParameter("Vx", Param.mOffsetInDepthCM);
                            mTree.CNC_UnitSetParameter("Vy", Param.mOffsetOnSideCM);
                        }
                        // Form is 0 for the dia variant. Otherwise half layers get 2 and the
                        // others get 1.
                        if (Param.mbTirDia)
                            mTree.CNC_UnitSetParameter("Form", 0);
                        else
                        {
                            if (isHalf)
                                mTree.CNC_UnitSetParameter("Form", 2);
                            else
                                mTree.CNC_UnitSetParameter("Form", 1);
                        }
                    }
                    else
                    {
                        mTree.CNC_UnitSetParameter("FrBr", Param.mTirFrBr);
                        mTree.CNC_UnitSetParameter("FrTi", Param.mTirFrTi);
                        mTree.CNC_UnitSetParameter("FrRa", Param.mTirFrRa);
                    }
                    // These values are written for both Tiroler variants.
                    mTree.CNC_UnitSetParameter("B", dB2);
                    mTree.CNC_UnitSetParameter("U", Param.mTirolerLapLen);
                    mTree.CNC_UnitSetParameter("Wi", Param.mTirolerLapPitch);
                    mTree.CNC_UnitSetParameter("WK", Param.mTirolerMachineTool);
                    mTree.CNC_UnitSetParameter("GS", Param.mTirolerMachineSpeed);
                    mTree.CNC_UnitSetParameter("FBh", Param.mFBh);
                    mTree.CNC_UnitSetParameter("FBv", Param.mFBv);
                    // The seal values are only written when both are positive, which is the same
                    // test that selects MAC_Tiroler_Schloss in SetCogMachineUnit.
                    if (Param.mSealWidth > 0 && Param.mSealDepth > 0)
                    {
                        mTree.CNC_UnitSetParameter("TF", Param.mSealDepth);
                        mTree.CNC_UnitSetParameter("TB", Param.mSealWidth);
                    }
                    break;
                case eLogcabinCogTyp.offset_bevor:
                    {
                        // V carries the direction: +1 normally, -1 when mInvers is set.
                        double dV = 1;
                        if (Param.mInvers)
                            dV = -1;
                        if (isHalf)
                        {
                            // Half layer with only one side offset in Bs. Example: dB2 20 and
                            // offsetSide 3 give B 14, Bs 17.
                            double width = dB2 - 2 * offsetSide, widthS = dB2 - offsetSide;
                            mTree.CNC_UnitSetParameter("B", width);
                            mTree.CNC_UnitSetParameter("Bs", widthS);
                            mTree.CNC_UnitSetParameter("Ts", offsetIn);
                            mTree.CNC_UnitSetParameter("V", dV);
                        }
                        else
                        {
                            // Non-half layer with the depth offset. Example: dB2 20 and offsetIn 2
                            // give B 16, Bs 18, with Ts set to offsetSide.
                            double width = dB2 - 2 * offsetIn, widthS = dB2 - offsetIn;
                            mTree.CNC_UnitSetParameter("B", width);
                            mTree.CNC_UnitSetParameter("Bs", widthS);
                            mTree.CNC_UnitSetParameter("Ts", offsetSide);
                            mTree.CNC_UnitSetParameter("V", dV);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs the full log-cabin pass for one storey in a fixed order: delete old cog units, set
        /// the quill flag, compute solids, run optional penetrations, filter by layer, read
        /// heights, place cogs, build aperture sections, run slideway penetrations, place the
        /// weather groove, and write parameters back. It returns false when no layers are found or
        /// on an exception, which is logged through Globals.AddError.
        /// </summary>
        public bool ComputeLogcabinsAutomatic87(int storeyID, int layerNum, LogcabinCogParam Param, MachineParamW MachParam)
        {
            try
            {
                // These numbers are passed as both bounds of the tree queries. LogcabinMachine
                // selects the layer nodes and WallSectionMachine selects the log nodes.
                int LogcabinMachine = 40003, WallSectionMachine = 10002;
                // tis holds the layer IDs of the storey. A null result aborts before the tree is
                // changed.
                longCollectionW tis = mTree.BOUGH_GetTreeIDs(storeyID, LogcabinMachine, LogcabinMachine);
                if (tis == null)
                    return false;

                {
                    /* Delete COG and Quill alway first ;*/
                    longArrayW removeList = new longArrayW();
                    // Existing units with these four numbers are removed from the storey first, so
                    // each run places cogs on logs that are free of them.
                    removeList.Add(1600);
                    removeList.Add(1601);
                    removeList.Add(1699);
                    removeList.Add(5000);
                    mTree.BOUGH_Delete_CNC(storeyID, WallSectionMachine, false, removeList);
                }

                //! create Quill
                double lQuill = 0;
                // The quill flag is stored as 0 or 1 in parameter "LogQ" on node 0 before the
                // solids are computed below.
                if (Param.mCreateQuill == true)
                    lQuill = 1;
                mTree.NODE_SetAsCurrent(0);
                mTree.NODE_ParameterSet("LogQ", lQuill);

                //Berechnen der Balken
                int count = tis.GetCount();

                // Each layer solid is recomputed before heights are read from the logs'
                // FormularCut data.
                for (int iC = 0; iC < count; iC++)
                    mTree.SOLID_Compute(tis.GetItem(iC));

                // The optional penetration uses the caller's filter. The layer list is queried
                // again afterwards, and a null result ends the run with false.
                if (Param.IsWithStucturePenetrates == true)
                {
                    //Durchgangs	CollectionW
                    longArrayW penetratesFilter = Param.PenetratesFilter;
                    mTree.CNC_Logcabin_ComputePenetrates(storeyID, storeyID, penetratesFilter, MachParam);

                    tis = mTree.BOUGH_GetTreeIDs(storeyID, LogcabinMachine, LogcabinMachine);
                    if (tis == null)
                        return false;
                }

                // -1 means all layers. For any other value, entries of other layers are replaced
                // by -1 rather than removed, which keeps the indices aligned with the height and
                // half arrays built next.
                if (layerNum != -1)
                {
                    for (int iC = 0; iC != count; iC++)
                    {
                        if (mTree.NODE_GetWallLayerNumber(tis.GetItem(iC)) != layerNum)
                            tis.SetItem(iC, -1);
                    }
                }

                // These arrays run parallel to tis. A height of 0 marks a layer without a usable
                // height, and the pairing loop skips such layers.
                double[] DBalkenhoehe = new double[count + 1];
                long[] LBalkenart = new long[count + 1];
                for (int iC = 0; iC < count; iC++)
                {
                    DBalkenhoehe[iC] = 0;
                    LBalkenart[iC] = 0;
                    int tiedstruct = tis.GetItem(iC);
                    if (mTree.NODE_SetAsCurrent(tiedstruct))
                    {
                        // A negative "Half" result is clamped to 0, so each layer ends up with 0
                        // or a positive value.
                        LBalkenart[iC] = TreeCNC.GetAttibuteLong(mTree, "Half");
                        if (LBalkenart[iC] < 0)
                            LBalkenart[iC] = 0;

                        // The height is taken from the "ElementWY" attribute first. Failing that,
                        // it is the sizeY of the top-page FormularCut of the first log under the
                        // layer, and only when GetTopPage returns a page above 0.
                        AttributeW isY = mTree.NODE_AttribGet("ElementWY");
                        if (isY != null)
                            DBalkenhoehe[iC] = StringW.ConvertToDouble(isY.cVal);
                        else
                        {
                            //Breite = sizeY der FormularCut ??
                            longCollectionW withNC = mTree.BOUGH_GetTreeIDs(tiedstruct, WallSectionMachine, WallSectionMachine);
                            if (withNC != null && withNC.GetCount() > 0)
                            {
                                int nc = withNC.GetItem(0);
                                int withNCTop = NcCollisionCollectionW.GetTopPage(mTree, nc);
                                if (withNCTop > 0)
                                {
                                    FormularCut withFC = new FormularCut(mTree, nc, FormularCut.Page(withNCTop));
                                    DBalkenhoehe[iC] = withFC.sizeY;
                                }
                            }
                        }
                    }
                }

                // A layer counts as half when its Half value equals iInvers. Example: mInvers
                // false gives iInvers 1, so layers with Half 1 get isHalf true. mInvers true makes
                // the Half 0 layers the half ones.
                int iInvers = 1;
                if (Param.mInvers == true)
                    iInvers = 0;

                //! Höhe muss verlängert werden
                bool isNewQuillHightReqired = false;

                //Balken parametrieren
                if (SetCogMachineUnit(Param))
                {
                    // Visits every ordered pair of distinct layers, so each pair is handled twice
                    // with roles swapped. Example: 3 layers with usable heights give 6 placements.
                    // The parameters are set right before each placement because they overwrite
                    // the selected unit.
                    for (int i1 = 0; i1 < count; i1++)
                    {
                        int struct1 = tis.GetItem(i1);
                        for (int i2 = 0; i2 < count; i2++)
                        {
                            int struct2 = tis.GetItem(i2);
                            if (struct1 != struct2)
                            {
                                double dH1 = DBalkenhoehe[i1], dH2 = DBalkenhoehe[i2];
                                // A height below 0.01 on either side skips the pair.
                                if (dH1 < 0.01 || dH2 < 0.01)
                                    continue;
                                SetCogMachineUnitParameter(LBalkenart[i1] == iInvers, dH1, dH2, Param);
                                mTree.CNC_LogCabin_SetMachineUnits(struct1, struct2, Param.mDepthParams, true);
                            }
                        }
                    }

                    //Aussparungen
                    for (int i1 = 0; i1 < count; i1++)
                    {
                        int struct1 = tis.GetItem(i1);
                        // isNewQuillHightReqired is passed by reference, and its value decides the
                        // extra penetration run below.
                        if (mIsNewAperAdministration)
                            ComputeWallApertureSections(struct1, Param.mApeParams, mTree, Param.mLogcabinApertureParamFromDialog, ref isNewQuillHightReqired);
                        else
                            mTree.CNC_Logcabin_ComputeWallApertureSections(struct1, struct1, Param.mApeParams);
                    }
                }

                // 60004 is the machine number SetWallApertureSlideways gives to placed slideways.
                // The penetration run here uses it as its only filter.
                if (Param.mApeParams.m_Slideways.isWithSlideways() || isNewQuillHightReqired)
                {
                    //Durchgangs	CollectionW
                    longArrayW penetratesFilter = new longArrayW();
                    penetratesFilter.Add(60004);
                    mTree.CNC_Logcabin_ComputePenetrates(storeyID, storeyID, penetratesFilter, MachParam);
                }

                // The weather groove is placed on the storey with the given distance and depth
                // after all cogs and apertures.
                if (Param.mWeatherGroove)/*Wetterfalz*/
                    mTree.CNC_Logcabin_PlaceWeatherGroove(storeyID, Param.mWeatherGrooveDistance, Param.mWeatherGrooveDepth);

                // Parameters are only written back when apertures were computed from dialog values
                // under the new administration. Later runs with paramsFromDialog false then read
                // them from "LogParam".
                if (mIsNewAperAdministration && Param.mLogcabinApertureParamFromDialog)
                    WriteLogcabinParamIntoTree(storeyID, mTree, Param.mApeParams);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is logged. Work already done on the tree is
                // not undone.
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// For each wall (41010) under the storey that has both apertures (30002..30003) and layers
        /// (40003), this builds one parameter string from the layer names and numbers and stores it
        /// as "LogParam" on every aperture of that wall. Walls missing either list are skipped.
        /// </summary>
        private void WriteLogcabinParamIntoTree(int storeyID, NCTreeStructW tree, LogcabinApertureParamW param)
        {
            if (tree == null || param == null)
                return;

            longArrayW matList = tree.BOUGH_GetTreeIDArray(storeyID, 41010, 41010);
            if (matList == null || matList.Count < 1)
                return;
            for (int i = 0; i < matList.Count; i++)
            {
                longArrayW lcList = tree.BOUGH_GetTreeIDArray(matList.ItemVal(i), 30002, 30003);
                if (lcList == null || lcList.Count < 1)
                    continue;
                longArrayW layerList = tree.BOUGH_GetTreeIDArray(matList.ItemVal(i), 40003, 40003);
                if (layerList == null || layerList.Count < 1)
                    continue;
                // The arrays are indexed like layerList. A layer that cannot be made current
                // leaves a null name and the number 0 in its slot.
                string[] layerNames = new string[layerList.Count];
                int[] layerNumbers = new int[layerList.Count];
                for (int j = 0; j < layerList.Count; j++)
                {
                    if (!tree.NODE_SetAsCurrent(layerList.ItemVal(j)))
                        continue;
                    layerNames[j] = tree.NODE_GetName();
                    layerNumbers[j] = tree.NODE_GetWallLayerNumber();
                }
                // validParam stays null when the handler is missing or returns null, and then the
                // wall's apertures keep their previous attribute.
                string validParam = null;
                if (mAperLogcabinParamFromString != null)
                    validParam = mAperLogcabinParamFromString(param, layerNames, layerNumbers);
                if (validParam == null || validParam == null)
                    continue;

                for (int j = 0; j < lcList.Count; j++)
                {
                    if (!tree.NODE_SetAsCurrent(lcList.ItemVal(j)))
                        continue;
                    tree.NODE_AttribSet("LogParam", validParam, false);
                }
            }
        }

        /// <summary>
        /// Places the cog joints only. Unlike ComputeLogcabinsAutomatic87, there is no deletion,
        /// solid computation, penetration, layer filter or aperture step. The fallback height
        /// search also takes logs in the range 10002..10003. The method returns true even when no
        /// cog unit could be selected.
        /// </summary>
        internal bool ComputeCog87(int storeyID, LogcabinCogParam Param)
        {
            try
            {
                longCollectionW tis = mTree.BOUGH_GetTreeIDs(storeyID, 40003, 40003);
                if (tis == null)
                    return false;

                int count = tis.GetCount();
                double[] DBalkenhoehe = new double[count + 1];
                long[] LBalkenart = new long[count + 1];
                for (int iC = 0; iC < count; iC++)
                {
                    DBalkenhoehe[iC] = 0;
                    LBalkenart[iC] = 0;
                    int tiedstruct = tis.GetItem(iC);
                    if (mTree.NODE_SetAsCurrent(tiedstruct))
                    {
                        LBalkenart[iC] = TreeCNC.GetAttibuteLong(mTree, "Half");
                        if (LBalkenart[iC] < 0)
                            LBalkenart[iC] = 0;

                        AttributeW isY = mTree.NODE_AttribGet("ElementWY");
                        if (isY != null)
                            DBalkenhoehe[iC] = StringW.ConvertToDouble(isY.cVal);
                        else
                        {
                            //Breite = sizeY der FormularCut ??
                            longCollectionW withNC = mTree.BOUGH_GetTreeIDs(tiedstruct, 10002, 10003);
                            if (withNC != null && withNC.GetCount() > 0)
                            {
                                int nc = withNC.GetItem(0);
                                int withNCTop = NcCollisionCollectionW.GetTopPage(mTree, nc);
                                if (withNCTop > 0)
                                {
                                    FormularCut withFC = new FormularCut(mTree, nc, FormularCut.Page(withNCTop));
                                    DBalkenhoehe[iC] = withFC.sizeY;
                                }
                            }
                        }
                    }
                }

                int iInvers = 1;
                if (Param.mInvers == true)
                    iInvers = 0;

                //Balken parametrieren
                if (SetCogMachineUnit(Param))
                {
                    for (int i1 = 0; i1 < count; i1++)
                    {
                        int struct1 = tis.GetItem(i1);
                        for (int i2 = 0; i2 < count; i2++)
                        {
                            int struct2 = tis.GetItem(i2);
                            if (struct1 != struct2)
                            {
                                double dH1 = DBalkenhoehe[i1], dH2 = DBalkenhoehe[i2];
                                if (dH1 < 0.01 || dH2 < 0.01)
                                    continue;
                                SetCogMachineUnitParameter(LBalkenart[i1] == iInvers, dH1, dH2, Param);
                                mTree.CNC_LogCabin_SetMachineUnits(struct1, struct2, Param.mDepthParams, true);
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Places a joint between the first two layers found under node 0. Their heights come from
        /// the top-page FormularCut of compoIDs[0] and compoIDs[selCnt1 - 1]. compoIDs needs at
        /// least selCnt1 entries and selCnt1 must be at least 1. Fewer than two layers make GetItem
        /// fail, and the exception is logged.
        /// </summary>
        internal void GenerateLogHouseJoints(LogcabinCogParam cogParam, int[] compoIDs, int selCnt1)
        {
            try
            {
                longCollectionW withWlList = mTree.BOUGH_GetTreeIDs(0, 40003, 40003);

                int lEid1 = compoIDs[0], lEid2 = compoIDs[selCnt1-1];
                int withWSct = NcCollisionCollectionW.GetTopPage(mTree, lEid1);
                FormularCut withFC = new FormularCut(this.mTree, lEid1, FormularCut.Page(withWSct));
                double dH1 = withFC.sizeY;

                withWSct = NcCollisionCollectionW.GetTopPage(mTree, lEid2);
                withFC = new FormularCut(this.mTree, lEid2, FormularCut.Page(withWSct));
                double dH2 = withFC.sizeY;

                SetCogMachineUnit(cogParam);
                // The joint is placed in both directions. The second call swaps the heights and
                // negates the half flag, so the two layers get opposite roles.
                SetCogMachineUnitParameter(cogParam.mInvers, dH1, dH2, cogParam);
                this.mTree.CNC_LogCabin_SetMachineUnits(withWlList.GetItem(0), withWlList.GetItem(1), cogParam.mDepthParams, false);
                SetCogMachineUnitParameter(!cogParam.mInvers, dH2, dH1, cogParam);
                this.mTree.CNC_LogCabin_SetMachineUnits(withWlList.GetItem(1), withWlList.GetItem(0), cogParam.mDepthParams, false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        //make the Logcabin Aperture sections :

        public void ComputeWallApertureSections(int lLayerID, LogcabinApertureParamW Param, NCTreeStructW tree, bool paramsFromDialog, ref bool isSlidewayCreated)
        {
            // Rebuilds the aperture sections of one layer. It clears the old section attributes on
            // apertures and logs, loads per-aperture parameters and enlargements, and for each log
            // that collides with an aperture deletes that log's 109 units once and computes a new
            // section. With dialog values under the new administration, it then places slideways
            // for every aperture.
            try
            {
                // Only a node with machine number 40003 is accepted as a layer. Anything else, a
                // null tree or an unknown ID returns without changes.
                if (tree == null || !tree.NODE_SetAsCurrent(lLayerID) || tree.NODE_GetMachineNumber() != 40003)
                    return;
                int withLayerNr = tree.NODE_GetWallLayerNumber();
                int withWallID = tree.NODE_GetParentID();

                longArrayW withLogList = tree.BOUGH_GetTreeIDArray(lLayerID, 10002, 10003);
                if (withLogList == null || withLogList.Count < 1)
                    return;

                longArrayW withAperList;
                // The new administration looks for apertures under the wall that owns the layer,
                // so one aperture can affect several layers. The old one looks only under the
                // layer.
                if (mIsNewAperAdministration)
                    withAperList = tree.BOUGH_GetTreeIDArray(withWallID, 30002, 30003);
                else
                    withAperList = tree.BOUGH_GetTreeIDArray(lLayerID, 30001, 30001);
                if (withAperList == null || withAperList.Count < 1)
                    return;

                int logCount = withLogList.Count, aperCount = withAperList.Count;
                LogcabinApertureParamW[] withLaList = null;
                // When the parameters do not come from the dialog, they are read from each
                // aperture's "LogParam". The array matches withAperList by index and has null
                // entries where no attribute exists.
                if (paramsFromDialog == false)
                    withLaList = GetLogcabinParamArray(tree, withAperList, withLayerNr);

                // Clears the counter "ApertureSec" and its numbered attributes. Example: a value
                // of "2" deletes ApertSecI1 through ApertSecT1 and ApertSecI2 through ApertSecT2.
                // A non-numeric value makes int.Parse throw, and the outer catch ends the whole
                // method.
                for (int i = 0; i < aperCount; i++)
                {
                    int apertureID = withAperList.ItemVal(i);
                    if (tree.NODE_SetAsCurrent(apertureID))
                    {
                        int apertNr = 0;
                        AttributeW isAppSec = tree.NODE_AttribGet("ApertureSec");
                        if (isAppSec != null)
                        {
                            apertNr = int.Parse(isAppSec.cVal);
                            tree.NODE_AttribDelete("ApertureSec");
                            for (int iC1 = 1; iC1 <= apertNr; iC1++)
                            {
                                tree.NODE_AttribDelete("ApertSecI" + iC1);
                                tree.NODE_AttribDelete("ApertSecX" + iC1);
                                tree.NODE_AttribDelete("ApertSecY" + iC1);
                                tree.NODE_AttribDelete("ApertSecL" + iC1);
                                tree.NODE_AttribDelete("ApertSecT" + iC1);
                            }
                        }
                    }
                }
                // The same clearing runs on each log of the layer.
                for (int i = 0; i < logCount; i++)
                {
                    int logID = withLogList.ItemVal(i);
                    if (tree.NODE_SetAsCurrent(logID))
                    {
                        int apertNr = 0;
                        AttributeW isAppSec = tree.NODE_AttribGet("ApertureSec");
                        if (isAppSec != null)
                        {
                            apertNr = int.Parse(isAppSec.cVal);
                            tree.NODE_AttribDelete("ApertureSec");
                            for (int iC1 = 1; iC1 <= apertNr; iC1++)
                            {
                                tree.NODE_AttribDelete("ApertSecI" + iC1);
                                tree.NODE_AttribDelete("ApertSecX" + iC1);
                                tree.NODE_AttribDelete("ApertSecY" + iC1);
                                tree.NODE_AttribDelete("ApertSecL" + iC1);
                                tree.NODE_AttribDelete("ApertSecT" + iC1);
                            }
                        }
                    }
                }

                // Tree-based parameters that could not be read stop the method here, after the
                // clearing, so the old attributes are gone but no sections are placed.
                if (paramsFromDialog == false && withLaList == null)
                    return;

                // The handler receives a zero-based layer index. Example: wall layer number 3
                // gives index 2.
                AperEnlargement[] enlargements = GetAperEnlargements(withAperList, tree, withLayerNr - 1);
                if (enlargements == null)
                    return;

                for (int iLogs = 0; iLogs < logCount; iLogs++)
                {
                    int logID = withLogList.ItemVal(iLogs);
                    bool addedIDs = false;
                    for (int iAper = 0; iAper < aperCount; iAper++)
                    {
                        int aperID = withAperList.ItemVal(iAper);
                        // Collision is tested with tolerance 0.01. addedIDs makes the log's 109
                        // units be deleted only once, before its first new section, so sections
                        // from several apertures on the same log are all kept.
                        if (tree.NODE_IsCollision(logID, aperID, 0.01))
                        {
                            if (addedIDs == false)  //loesche alle related Aussparungen
                            {
                                tree.BOUGH_Delete_CNC(logID, 109, 109);
                                addedIDs = true;
                            }

                            if (paramsFromDialog == false)
                            {
                                // Apertures without readable parameters are skipped. The others
                                // use their own parameters with the enlargement at the same index.
                                if (withLaList[iAper] != null)
                                    ComputeWallApertureSection(logID, aperID, withLaList[iAper], tree, enlargements[iAper].left, enlargements[iAper].right, enlargements[iAper].bottom, enlargements[iAper].top);
                            }
                            else
                                ComputeWallApertureSection(logID, aperID, Param, tree, enlargements[iAper].left, enlargements[iAper].right, enlargements[iAper].bottom, enlargements[iAper].top);
                        }
                    }
                }

                // Slideways are set per aperture whether or not the aperture collided with a log
                // of this layer.
                if (paramsFromDialog && mIsNewAperAdministration)
                {
                    for (int iAper = 0; iAper < aperCount; iAper++)
                    {
                        SetWallApertureSlideways(tree, withAperList.ItemVal(iAper), lLayerID, Param, enlargements[iAper].left, enlargements[iAper].right, enlargements[iAper].bottom, enlargements[iAper].top);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception abandons the remaining apertures and logs, and sections already
                // placed stay in the tree.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns one enlargement per aperture, in the order of apers, filled by the handler
        /// through ref arguments. It returns null when the handler or the list is missing, which
        /// stops section computation.
        /// </summary>
        private AperEnlargement[] GetAperEnlargements(longArrayW apers, NCTreeStructW tree, int layerIndex)
        {
            if (tree == null || apers == null || apers.Count < 1 || mAperEnlargement == null)
                return null;
            AperEnlargement[] ret = new AperEnlargement[apers.Count];
            for (int i = 0; i < apers.Count; i++)
            {
                ret[i] = new AperEnlargement();
                mAperEnlargement(tree,
                    ref ret[i].left, ref ret[i].right, ref ret[i].top, ref ret[i].bottom, ref ret[i].arf,
                    apers.ItemVal(i), layerIndex);
            }
            return ret;
        }

        /// <summary>
        /// Returns the parsed "LogParam" of each aperture, aligned with apers, with null where the
        /// node or attribute is missing. The whole result is null when the handler is missing or an
        /// exception occurs.
        /// </summary>
        private LogcabinApertureParamW[] GetLogcabinParamArray(NCTreeStructW tree, longArrayW apers, int wallLayerNumber)
        {
            try
            {
                if (tree == null || apers == null || apers.Count < 1 || mAperLogcabinParam == null)
                    return null;
                LogcabinApertureParamW[] ret = new LogcabinApertureParamW[apers.Count];
                for (int i = 0; i < apers.Count; i++)
                {
                    if (tree.NODE_SetAsCurrent(apers.ItemVal(i)))
                    {
                        AttributeW valString = tree.NODE_AttribGet("LogParam");
                        if (valString != null)
                            ret[i] = mAperLogcabinParam(valString.cVal, wallLayerNumber);
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }



        //compute an Aperture section on the Logcabin :

        public bool ComputeWallApertureSection(int logcabinID, int apertureID, LogcabinApertureParamW Param,
            NCTreeStructW tree, double left, double right, double bottom, double top)
        {
            // Places up to three saw grooves (CNC_Saegenut) and one CNC_Blatt_diagonal_geneigt lap
            // on a log for one aperture. It returns false without placing anything when the log
            // axis is not horizontal or the aperture leaves too little material. The log's
            // along-cuts are first moved into withRam, and the finally block reinserts them on
            // every exit path.
            NCTreeStructW withRam = null;
            try
            {
                // Tolerance for the Y overlap tests below.
                double dTol = 0.000001;
                //var because of relatively matrice after cutting
                withRam = GetTreeWithAlongcutsOfLogcabin(tree, logcabinID);

                //proof on the rotating Balken
                Matrix43 WQBal = new Matrix43(tree.NODE_GetMatrix(logcabinID));
                // The log origin and a point 10 units along its local X are mapped to world space.
                // Example: a difference of (10, 0, 0.5) has |Z| 0.5 > 0.01, so the log counts as
                // tilted and is rejected.
                VecXYZ Xax = WQBal.MultPoint(new VecXYZ(0, 0, 0));
                VecXYZ yax = WQBal.MultPoint(new VecXYZ(10, 0, 0));
                if (Math.Abs((yax - Xax).Z) > 0.01)
                    return false;

                //Aussparung + ebenen
                int iBr = apertureID;
                // The aperture matrix is used later to map the aperture polygon box into world
                // space.
                Matrix43 WQBr = new Matrix43(tree.NODE_GetMatrix(iBr));

                //Balkenoberseite oder Balkenunterseite
                ePageTypes withRSct = GetBottomPage(tree, logcabinID);

                if (!tree.NODE_SetAsCurrent(logcabinID))
                    return false;
                int iS = tree.NODE_GetParentID();
                // WRFor is the log's top-page formular. WQL, its matrix, maps the log's local box.
                // WSFor describes the parent layer, and its inverse matrix brings world points
                // into layer coordinates.
                FormularCut WRFor = new FormularCut(tree, logcabinID, ePageTypes.TOP_PAGE);
                Matrix43 WQL = WRFor.matrix;
                FormularCut WSFor = new FormularCut(tree, iS, ePageTypes.NONE_PAGE);

                //computing Size and position of new Aperture
                if (!tree.NODE_SetAsCurrent(iBr))
                    return false;

                int iApCount = (int)TreeCNC.GetAttibuteLong(tree, "AperCount");
                // The aperture polygon's bounding box. The code treats the first point, withPO, as
                // the maximum and the second as the minimum.
                PolygonW withPo = tree.PLATE_GetPolygon(-1);
                PolyPointW withPO = new PolyPointW(), withPU = new PolyPointW();
                withPo.GetBox(withPO, withPU);

                //Aussparung
                VecXYZ WRAussMAx = WQBr.MultPoint(withPO), WRAussMin = WQBr.MultPoint(withPU);
                // Both aperture corners go to world space and then into layer space, so they are
                // comparable with the log box below.
                VecXYZ WRAussMaxQB1 = WSFor.matrixInvers.MultPoint(WRAussMAx), WRAussMinQB1 = WSFor.matrixInvers.MultPoint(WRAussMin);

                //Balken
                XYZW pMi = new XYZW(), pMx = new XYZW();
                if (!tree.NODE_SetAsCurrent(logcabinID))
                    return false;
                // The log box is taken in local coordinates, mapped through the top-page matrix,
                // then into layer space. X is shifted by half the layer length. Example: sizeX 600
                // turns X 450 into 150.
                tree.NODE_GetBox(true, pMi, pMx);
                VecXYZ WRQBalNorm = VecXYZ.convert(pMx).TransformCoordinate(WQL), WRQBalLow = VecXYZ.convert(pMi).TransformCoordinate(WQL);
                VecXYZ WRQBalNormQB1 = WSFor.matrixInvers.MultPoint(WRQBalNorm), WRQBalLowQB1 = WSFor.matrixInvers.MultPoint(WRQBalLow);
                WRQBalNormQB1.X -= WSFor.sizeX * 0.5;
                WRQBalLowQB1.X -= WSFor.sizeX * 0.5;

                //korrigiere die Balken um 1 Z-Laenge
                WRAussMinQB1.X -= WSFor.sizeX * .5;
                WRAussMaxQB1.X -= WSFor.sizeX * .5;
                WRAussMinQB1.Y += top;
                WRAussMaxQB1.Y -= bottom;

                // The swap makes the Norm X the larger one. bTiefen records whether a swap
                // happened, and that decides which end the start position dTiefe is measured from.
                bool bTiefen = true;
                //sort
                if (WRQBalNormQB1.X < WRQBalLowQB1.X)
                {
                    double exch = WRQBalNormQB1.X;
                    WRQBalNormQB1.X = WRQBalLowQB1.X;
                    WRQBalLowQB1.X = exch;
                    bTiefen = false;
                }

                // On a bottom-page log the Y bounds are swapped, so Norm and Low refer to the
                // other face.
                if (ePageTypes.BOTTOM_PAGE == withRSct)
                {
                    double exch = WRQBalNormQB1.Y;
                    WRQBalNormQB1.Y = WRQBalLowQB1.Y;
                    WRQBalLowQB1.Y = exch;
                }

                // The log must reach at least m_dMinDepth past the aperture on both X sides.
                // Example: log X from -300 to 300, aperture from -50 to 50, min depth 10: 300 ≥ 60
                // and -300 ≤ -60 both pass.
                if (WRQBalNormQB1.X < WRAussMaxQB1.X + Param.m_dMinDepth)
                    return false;
                if (WRQBalLowQB1.X > WRAussMinQB1.X - Param.m_dMinDepth)
                    return false;
                // These two Y tests reject the two overlap configurations between the log band and
                // the aperture's Y range, within dTol.
                if (WRQBalLowQB1.Y > WRAussMaxQB1.Y - dTol && WRQBalNormQB1.Y < WRAussMinQB1.Y + dTol)
                    return false;
                if (WRQBalLowQB1.Y < WRAussMaxQB1.Y + dTol && WRQBalNormQB1.Y > WRAussMinQB1.Y - dTol)
                    return false;

                int lLinks = 0;
                double dTieMa = 0, dTieNe = 0, dTiefe = 0, dBreQu = 0;

                // QZ and NZ of the log feed the depth formulas below.
                double dBalkenh = tree.NODE_ParameterGet(logcabinID, "QZ");
                double dUnterlegh = tree.NODE_ParameterGet(logcabinID, "NZ");
                tree.NODE_SetAsCurrent(iBr);
                AttributeW tisMach = tree.NODE_AttribGet("ApertureSec");
                if (tisMach != null)
                {
                    int.Parse(tisMach.cVal);
                }
                // lLinks becomes 1 when the aperture's minimum Y lies strictly inside the log's Y
                // range. That decides which face the cut depth is measured from.
                if (WRAussMinQB1.Y > WRQBalLowQB1.Y && WRAussMinQB1.Y < WRQBalNormQB1.Y)
                    lLinks = 1;

                // Depth dTieNe without lLinks: log top minus QZ down to the aperture maximum.
                // Example: Norm.Y 40, QZ 5 and Max.Y 20 give 15. With lLinks: aperture minimum
                // down to log low plus half of NZ.
                if (lLinks == 0)
                {
                    dTieMa = WRAussMaxQB1.Y;
                    dTieNe = WRQBalNormQB1.Y - dBalkenh - dTieMa;
                }
                else
                {
                    dTieMa = WRAussMinQB1.Y;
                    dTieNe = dTieMa - WRQBalLowQB1.Y + dUnterlegh * 0.5;
                }
                // Cut width along the log: the aperture span plus both enlargements. Example:
                // Min.X 50, Max.X -50, left 2 and right 3 give 105.
                dBreQu = WRAussMinQB1.X - WRAussMaxQB1.X + left + right;

                // A cut shallower than the minimum depth is not placed.
                if (dTieNe < Param.m_dMinDepth)
                    return false;

                // Start position of the cut along the log in the log's local X. The box minimum
                // pMi.GetX is added back, because the layer-space values were centred.
                if (bTiefen)
                    dTiefe = WRAussMaxQB1.X - WRQBalLowQB1.X - left + pMi.GetX();
                else
                    dTiefe = WRQBalNormQB1.X - WRAussMinQB1.X - right + pMi.GetX();



                //*! reference Pane and compute Logcabin Jobs :
                int CutoffMachiningStation = Param.m_lPlaceSawCut;
                // Saw grooves are only made for station values 1 to 3. Value 4 only affects the
                // lap depth clamp and the "cnc" attribute further down.
                if (CutoffMachiningStation > 0 && CutoffMachiningStation < 4)
                {
                    if (tree.CNC_SelectMachineUnit("CNC_Saegenut"))
                    {
                        // Reference side is the page value plus 1, wrapped into 1..4. Example: 4
                        // becomes 5, which wraps to 1.
                        int iRefSide = (int)withRSct + 1;
                        if (iRefSide > 4)
                            iRefSide -= 4;

                        int iCut = 0;
                        int iSchnittCnt = 1;
                        double dTieMa2 = dTieNe;

                        /*! saegenut Par.1 = 1 fuer quer schreiben  */
                        switch (CutoffMachiningStation)
                        {
                            // Station 1 keeps iCut 0 with one cut. Station 2 sets iCut 1 with one
                            // cut. Station 3 sets iCut 1 with two cuts.
                            case 2:
                                iCut = 1;
                                iSchnittCnt = 1;
                                break;

                            case 3:
                                iCut = 1;
                                iSchnittCnt = 2;
                                break;
                        }

                        // A second pass is made only for station 3. It uses the opposite side
                        // (reference +2, wrapped), direction 0, and a depth measured from the
                        // log's low Y.
                        for (int iSchnitt = 0; iSchnitt < iSchnittCnt; iSchnitt++)
                        {
                            tree.NODE_SetAsCurrent(logcabinID);
                            int PlacingDirection = 1;
                            if (iSchnitt > 0)
                            {
                                iRefSide += 2;
                                if (iRefSide > 4)
                                    iRefSide -= 4;
                                PlacingDirection = 0;   // iAussenSeite
                            }

                            if (iSchnitt > 0)
                                dTieMa2 = Math.Abs(WRQBalLowQB1.Y - dTieMa);

                            // With lLinks, the first pass switches its depth to the top-minus-QZ
                            // distance when it equals the low-side distance, and the direction is
                            // toggled. Example: 1 becomes 2 and wraps to 0.
                            if (lLinks != 0)
                            {
                                if (iSchnitt == 0 && IsEqual(dTieMa2, Math.Abs(WRQBalLowQB1.Y - dTieMa), 0.001) == true)
                                    dTieMa2 = Math.Abs(WRQBalNormQB1.Y - dBalkenh - dTieMa);

                                PlacingDirection++;
                                if (PlacingDirection > 1)
                                    PlacingDirection -= 2; // iInnerSide
                            }

                            // The groove runs at constant cross depth from dTiefe to dTiefe +
                            // dBreQu. Its Tie exceeds the log's top-page height by 1.
                            tree.CNC_UnitSetParameter("Bem", iCut);
                            tree.CNC_UnitSetParameter("Tie", WRFor.sizeY + 1);
                            tree.CNC_UnitSetParameter("Nei", 0);
                            tree.CNC_UnitSetParameter("Lage", PlacingDirection);
                            tree.CNC_UnitSetParameter("QmA", dTieMa2);
                            tree.CNC_UnitSetParameter("LaeA", dTiefe);
                            tree.CNC_UnitSetParameter("QmE", dTieMa2);
                            tree.CNC_UnitSetParameter("LaeE", dTiefe + dBreQu);
                            tree.CNC_UnitSetParameter("Kl", 0);
                            tree.CNC_SetReferencePage(iRefSide);
                            int wallID = tree.CNC_PlaceMachineUnit(new XYZW(dTiefe, 0, 0));

                            // Each placed unit is tagged with the aperture's AperCount, the same
                            // value DeleteSlideWayUnitsFromTimber matches on.
                            if (tree.NODE_SetAsCurrent(wallID))
                                tree.NODE_AttribSet("AperCount", iApCount.ToString(), true);

                            //pass two
                            tree.NODE_SetAsCurrent(logcabinID);
                            // For direction 0, the reference page is moved by ±2. dZusatz becomes
                            // sizeZ minus twice the depth. Example: sizeZ 20 and depth 6 give 8,
                            // so Tie becomes 14.
                            int iZusatz = 0;
                            double dZusatz = 0;
                            if (PlacingDirection == 0)   //! If PlacingDirection=0   Par.8="Lage" = 0
                            {
                                //! inter change lPageN
                                if (iRefSide + 2 >= 4)  //! 5 oder 6  change lPageN
                                    iZusatz = -2;
                                else
                                    iZusatz = 2;
                                dZusatz = WRFor.sizeZ - dTieMa2;

                                dZusatz -= dTieMa2; //Quer + Tief
                            }
                            // Only the first pass places the two cross cuts, one at the start
                            // position (Lage 0) and one at the end position (Lage 1).
                            if (iSchnitt == 0)
                            {
                                tree.CNC_UnitSetParameter("Bem", iCut);
                                tree.CNC_UnitSetParameter("Tie", dTieMa2 + dZusatz);
                                tree.CNC_UnitSetParameter("Nei", 0);
                                tree.CNC_UnitSetParameter("Lage", 0);
                                tree.CNC_UnitSetParameter("QmA", WRFor.sizeY + 1);
                                tree.CNC_UnitSetParameter("LaeA", dTiefe);
                                tree.CNC_UnitSetParameter("QmE", 0);
                                tree.CNC_UnitSetParameter("LaeE", dTiefe);
                                tree.CNC_UnitSetParameter("Kl", 0);
                                tree.CNC_SetReferencePage(iRefSide + iZusatz + 1);
                                wallID = tree.CNC_PlaceMachineUnit(new XYZW(dTiefe, 0, 0));

                                if (tree.NODE_SetAsCurrent(wallID))
                                    tree.NODE_AttribSet("AperCount", iApCount.ToString(), true);

                                //!pass three
                                tree.NODE_SetAsCurrent(logcabinID);
                                tree.CNC_UnitSetParameter("Bem", iCut);
                                tree.CNC_UnitSetParameter("Tie", dTieMa2 + dZusatz);
                                tree.CNC_UnitSetParameter("Nei", 0);
                                tree.CNC_UnitSetParameter("Lage", 1);
                                tree.CNC_UnitSetParameter("QmA", WRFor.sizeY + 1);
                                tree.CNC_UnitSetParameter("LaeA", dTiefe + dBreQu);
                                tree.CNC_UnitSetParameter("QmE", 0);
                                tree.CNC_UnitSetParameter("LaeE", dTiefe + dBreQu);
                                tree.CNC_UnitSetParameter("Kl", 0);
                                tree.CNC_SetReferencePage(iRefSide + iZusatz + 1);
                                wallID = tree.CNC_PlaceMachineUnit(new XYZW(dTiefe + dBreQu, 0, 0));

                                if (tree.NODE_SetAsCurrent(wallID))
                                    tree.NODE_AttribSet("AperCount", iApCount.ToString(), true);
                            }
                        }
                    }
                }

                //Variablen zuweisen, die noch nicht direkt gerechnet wurden
                tree.NODE_SetAsCurrent(logcabinID);
                // Page for the lap: the bottom-page value, moved to the opposite side with wrap
                // when lLinks is 0. Example: 3 becomes 5, which wraps to 1.
                int lH = (int)withRSct;
                if (lLinks == 0)
                {
                    lH += 2;
                    if (lH > 4)
                        lH -= 4;
                }

                //!SHIFT-ENTF breite Balkenaussparung Längenanpassung
                if (CutoffMachiningStation == 4 && dTieNe < 0.01)
                    dTieNe = 0.01;

                //!placements
                if (tree.CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                {
                    // The lap is placed at 90 degrees with length dBreQu and depth dTieNe,
                    // starting at dTiefe on page lH.
                    tree.CNC_UnitSetParameter("Wi", 90);
                    tree.CNC_UnitSetParameter("Nei", 0);
                    tree.CNC_UnitSetParameter("RL", 1);
                    tree.CNC_UnitSetParameter("L", dBreQu);
                    tree.CNC_UnitSetParameter("T", dTieNe);
                    tree.CNC_UnitSetParameter("B", 0);
                    tree.CNC_SetReferencePage(lH);
                    int strNID = tree.CNC_PlaceMachineUnit(new XYZW(dTiefe, 0, 0));

                    if (tree.NODE_SetAsCurrent(strNID))
                    {
                        tree.NODE_AttribSet("AperCount", iApCount.ToString(), true);

                        // Stations other than 4 get the "cnc" attribute "0" on the lap node.
                        if (CutoffMachiningStation != 4)
                            tree.NODE_AttribSet("cnc", "0", false);
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            finally
            {
                //ueberspiele der Cog-Ram Teilung
                if (withRam != null)
                {
                    try
                    {
                        withRam.NODE_SetAsCurrent(0);
                        int iClients = withRam.NODE_ClientGetCnt();
                        for (int iC = 0; iC < iClients; iC++)
                        {
                            //Balken ram einfuegen as first child
                            int struct1 = withRam.NODE_ClientGetID(iC);
                            tree.BOUGH_InsertNode(logcabinID, true, withRam, struct1);
                        }
                        tree.SOLID_Compute(logcabinID);
                    }
                    catch (Exception ex)
                    {
                        Globals.AddError(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the log's children with the numbers 102 and 101 into a new tree under its root,
        /// then deletes them from the log and recomputes its solid. All are copied before any is
        /// deleted. It returns null when there are none. The caller must reinsert the returned
        /// nodes, or they stay missing from the log.
        /// </summary>
        private NCTreeStructW GetTreeWithAlongcutsOfLogcabin(NCTreeStructW tree, int logcabinID)
        {
            if (tree == null || !tree.NODE_SetAsCurrent(logcabinID))
                return null;
            longArrayW searchIDs = new longArrayW();
            searchIDs.Add(102);
            searchIDs.Add(101);
            longArrayW list = tree.BOUGH_GetTreeIDArray(logcabinID, searchIDs);
            if (list == null || list.Count < 1)
                return null;
            NCTreeStructW retTree = new NCTreeStructW();
            for (int i = 0; i < list.Count; i++)
                retTree.BOUGH_InsertNode(0, true, tree, list.ItemVal(i));
            for (int i = 0; i < list.Count; i++)
                tree.BOUGH_Delete(list.ItemVal(i));
            tree.SOLID_Compute(logcabinID);
            return retTree;
        }

        public bool SetWallApertureSlideways(NCTreeStructW tree, int apertureID, int layerID, LogcabinApertureParamW Param,
            double left, double right, double bottom, double top)
        {
            // Removes earlier slideways and their timber units for the aperture, then places up to
            // two SLIDEWAY components beside it. It returns false when no side is requested, when
            // the aperture has no 41010 parent or on an exception. It returns true otherwise,
            // including when the BEAM component cannot be selected.
            try
            {
                if (tree == null)
                    return false;
                if (tree.NODE_SetAsCurrent(layerID) == false)
                    return false;
                int wallLayerNumber = tree.NODE_GetWallLayerNumber();

                //! delete all slideways in hrb on the way :
                if (DeleteSlideWays(tree, apertureID, wallLayerNumber) | DeleteSlideWayUnitsFromTimber(tree, apertureID, wallLayerNumber))
                    tree.SOLID_Compute(layerID);

                //! are slideways requires, than create it:
                if (Param.m_Slideways.m_OnLeftSide == false && Param.m_Slideways.m_OnRightSide == false)
                    return false;

                //proof about material lining slide :
                if (new IniAwsFiles().GetMaterial(Param.m_Slideways.m_MatName) == null)
                {
                    MaterialDefaults matDefaults = new MaterialDefaults();
                    Param.m_Slideways.m_MatName = matDefaults.GetMatStringByMachine(60004);
                }

                // The layer axis origin, mapped into aperture coordinates, supplies the depth
                // dStiefZ for both slideways.
                EqRay withER = new FormularCut(tree, layerID, ePageTypes.NONE_PAGE).GetAxis();

                FormularCut withFC = new FormularCut(tree, apertureID, ePageTypes.NONE_PAGE);
                int imachine;
                if (IsParentWallFromHRBModul(tree, apertureID, out imachine))
                {
                    VecXYZ withV = withFC.matrixInvers.MultPoint(withER.Org);
                    // Offsets from the aperture origin: half the slideway thickness in X and the
                    // overhangs in Y. Example: SizeZ 4 puts vMax.X at -2 and vMin.X at +2.
                    VecXYZ vMaxSlWay = new VecXYZ(), vMinSlWay = new VecXYZ();
                    vMaxSlWay.X -= 0.5 * Param.m_Slideways.m_SizeZ;
                    vMaxSlWay.Y -= Param.m_Slideways.m_OverhangBottom;
                    vMinSlWay.X += 0.5 * Param.m_Slideways.m_SizeZ;
                    vMinSlWay.Y += Param.m_Slideways.m_OverhangTop;

                    double dStiefZ = withV.Z;

                    if (tree.NODE_SelectComponent("BEAM") == true)
                    {
                        double dSlideSizY = Param.m_Slideways.m_SizeY, di = Param.m_Slideways.m_SizeZ;

                        //links
                        if (Param.m_Slideways.m_OnLeftSide)
                        {
                            // Left slideway: X is -SizeZ/2 - left. Y runs from -OverhangBottom -
                            // bottom up to OverhangTop + aperture height + top. Example: SizeZ 4
                            // and left 1 give X -3.
                            tree.SetPlacingTyp(true);
                            tree.NODE_SetAsCurrent(apertureID);
                            XYZW pMin = new XYZW(vMaxSlWay.X - left, vMaxSlWay.Y - bottom, dStiefZ);
                            XYZW pMax = new XYZW(vMaxSlWay.X - left, vMinSlWay.Y + withFC.sizeY + top, dStiefZ);
                            int id = tree.NODE_PlaceComponent("SLIDEWAY", pMin, pMax, 0, di, dSlideSizY);
                            if (id > 0 && tree.NODE_SetAsCurrent(id))
                            {
                                // Machine number 60004 is what DeleteSlideWays and the slideway
                                // penetration filter look for. WallLayNum lets deletion be limited
                                // to this layer.
                                tree.NODE_SetMachineNumber(60004);

                                if (Param.m_Slideways.m_Rabbet > 0.01)
                                    tree.NODE_AttribSet("Rabbet", Param.m_Slideways.m_Rabbet.ToString(), false);
                                tree.NODE_AttribSet("Material", Param.m_Slideways.m_MatName, true);
                                tree.NODE_AttribSet("WallLayNum", wallLayerNumber.ToString(), true);
                            }
                        }

                        //rechts
                        if (Param.m_Slideways.m_OnRightSide)
                        {
                            tree.SetPlacingTyp(true);
                            tree.NODE_SetAsCurrent(apertureID);
                            // Right slideway: X is aperture width + SizeZ/2 + right, with the same
                            // Y range as the left one.
                            XYZW pMin = new XYZW(withFC.sizeX + vMinSlWay.X + right, vMaxSlWay.Y - bottom, dStiefZ);
                            XYZW pMax = new XYZW(withFC.sizeX + vMinSlWay.X + right, vMinSlWay.Y + withFC.sizeY + top, dStiefZ);
                            int id = tree.NODE_PlaceComponent("SLIDEWAY", pMin, pMax, 0, di, dSlideSizY);
                            if (id > 0 && tree.NODE_SetAsCurrent(id))
                            {
                                tree.NODE_SetMachineNumber(60004);

                                if (Param.m_Slideways.m_Rabbet > 0.01)
                                    tree.NODE_AttribSet("Rabbet", Param.m_Slideways.m_Rabbet.ToString(), false);
                                tree.NODE_AttribSet("Material", Param.m_Slideways.m_MatName, true);
                                tree.NODE_AttribSet("WallLayNum", wallLayerNumber.ToString(), true);
                            }
                        }
                    }
                }
                else
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private bool DeleteSlideWays(NCTreeStructW tree, int aperID, int wallLayerNumber)
        {
            // Deletes the aperture's 60004 children whose WallLayNum equals the given layer or is
            // missing. It returns true whenever such children exist, even if none matched. A
            // non-numeric WallLayNum throws, which is logged and gives false.
            try
            {
                if (tree == null)
                    return false;
                longArrayW list = tree.BOUGH_GetTreeIDArray(aperID, 60004, 60004);
                if (list == null || list.Count < 1)
                    return false;
                for (int i = 0; i < list.Count; i++)
                {
                    int slID = list.ItemVal(i);
                    if (tree.NODE_SetAsCurrent(slID))
                    {
                        AttributeW valString = tree.NODE_AttribGet("WallLayNum");
                        if (valString == null)
                        {
                            tree.BOUGH_Delete(slID);
                            continue;
                        }
                        if (int.Parse(valString.cVal) == wallLayerNumber)
                            tree.BOUGH_Delete(slID);
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private bool DeleteSlideWayUnitsFromTimber(NCTreeStructW tree, int aperID, int wallLayerNumber)
        {
            // Deletes the 800 and 503 units on one log of the aperture's wall whose AperCount
            // equals the aperture's. The log is the wall client at index wallLayerNumber - 1;
            // example: layer 1 gives client 0. Units with a negative AperCount are kept. It
            // returns true only if something was deleted.
            try
            {
                tree.NODE_SetAsCurrent(aperID);
                int apertNr = (int)TreeCNC.GetAttibuteLong(tree, "AperCount");
                longArrayW nrList = new longArrayW();
                nrList.Add(800);
                nrList.Add(503);

                int walID = tree.NODE_FindParent(aperID, 41010);
                if (tree.NODE_SetAsCurrent(walID) == false)
                    return false;

                int logID = tree.NODE_ClientGetID(wallLayerNumber - 1);
                longArrayW toDelList = tree.BOUGH_GetTreeIDArray(logID, nrList);
                if (toDelList == null || toDelList.Count < 1)
                    return false;

                bool ret = false;
                for (int i = 0; i < toDelList.Count; i++)
                {
                    tree.NODE_SetAsCurrent(toDelList.ItemVal(i));
                    int lAperNr = (int)TreeCNC.GetAttibuteLong(tree, "AperCount");
                    if (lAperNr >= 0)
                    {
                        if (lAperNr == apertNr)
                        {
                            tree.BOUGH_Delete(toDelList.ItemVal(i));
                            ret = true;
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private double CheckAboutFrontWorkingMeasures(int logid, NCTreeStructW tree)
        {
            // Returns the "Tie" of the first unit among these numbers whose movement starts at X ≈
            // 0 (within 0.01), otherwise 0. Movement index 1 is used when there are two movements,
            // otherwise index 0.
            try
            {
                longArrayW frontSct = new longArrayW();
                frontSct.Add(1700);
                frontSct.Add(1701);
                frontSct.Add(500);
                frontSct.Add(501);
                frontSct.Add(506);

                longArrayW withList = tree.BOUGH_GetTreeIDArray(logid, frontSct);
                if (withList == null || withList.Count < 1)
                    return 0;

                for (int i1 = 0; i1 < withList.Count; i1++)
                {
                    int iSaw = withList.ItemVal(i1);
                    if (tree.NODE_SetAsCurrent(iSaw))
                    {
                        int lSMAZ = tree.NODE_MovementGetCnt();
                        MovementW pmRn;
                        if (lSMAZ == 2)
                            pmRn = tree.NODE_MovementGet(1);
                        else
                            pmRn = tree.NODE_MovementGet(0);
                        //control working on front 
                        if (IsEqual(pmRn.dValX, 0.0, 0.01))
                            return tree.NODE_ParameterGet("Tie").dVal;
                    }
                }
                return 0.0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0.0;
            }
        }

        private double GetLogcabin_X_Movement(NCTreeStructW tree, int logID, bool positivDirection)
        {
            // Movement X of the log, minus LX when positivDirection is false. Example: movement
            // 120 and LX 500 give -380. With positivDirection true the result is 120.
            try
            {
                if (tree.NODE_SetAsCurrent(logID) == false)
                    return 0;

                ParameterW pRn = tree.NODE_ParameterGet("LX");
                double dPresLen = 0;
                if (pRn != null)
                {
                    if (positivDirection == false)
                        dPresLen = pRn.dVal;
                }
                double dMove = Get_X_Movement(tree, logID);
                return dMove - dPresLen;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }

        private double Get_X_Movement(NCTreeStructW tree, int nodeID)
        {
            // Returns 0 when the node cannot be made current or the chosen movement is null.
            // Movements of type 2 also give 0.
            try
            {
                if (tree.NODE_SetAsCurrent(nodeID) == false)
                    return 0;

                int lSMAZ = tree.NODE_MovementGetCnt();
                MovementW pmRn;
                if (lSMAZ == 2)
                    pmRn = tree.NODE_MovementGet(1);
                else
                    pmRn = tree.NODE_MovementGet(0);

                if (pmRn != null && pmRn.lTyp != 2)	//! Nicht von innen fahren
                    return pmRn.dValX;

                return 0;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns the signed distance from xQuader to the nearer of xMax and xMin. Example:
        /// xQuader 10, xMax 13 and xMin 8 give dX 3 and dY -2, so the result is -2. If either bound
        /// is within 0.0001 the result is 0.
        /// </summary>
        private double GetDistanceBoxToQuader(double xQuader, double xMax, double xMin)
        {
            double tol = 0.0001;
            if (IsEqual(xMax, xQuader, tol) || IsEqual(xMin, xQuader, tol))
                return 0.0;
            double dX = xMax - xQuader, dY = xMin - xQuader;
            // get smallest distance
            if (Math.Abs(dY) < Math.Abs(dX))
                return dY;
            return dX;
        }

        private bool HasLogcabinAutoAngleCutsOnStart(NCTreeStructW tree, int logID)
        {
            // Returns true when the log has more than two auto angle cuts. Otherwise it returns
            // true when any auto cut's X movement lies below half of LX. Without LX that threshold
            // is 0.
            try
            {
                if (tree == null || !tree.NODE_SetAsCurrent(logID))
                    return false;

                longArrayW withAcList = tree.BOUGH_GetTreeIDArray(logID, 100, 100);
                if (withAcList == null || withAcList.Count < 1)
                    return false;

                int iCount = withAcList.Count;
                int iFound = 0;

                for (int i = 0; i < iCount; i++)
                {
                    if (tree.NODE_SetAsCurrent(withAcList.ItemVal(i)))
                    {
                        AttributeW pWB = tree.NODE_AttribGet("AutoAngleCut");
                        if (pWB != null)
                            iFound++;
                    }
                }
                if (iFound > 2)
                    return true;

                //proof about if well working
                ParameterW withVR = tree.NODE_ParameterGet("LX");
                double dStepIn = 0;
                if (withVR != null)
                    dStepIn = withVR.dVal * 0.5;
                for (int i = 0; i < iCount; i++)
                {
                    if (tree.NODE_SetAsCurrent(withAcList.ItemVal(i)))
                    {
                        if (tree.NODE_AttribGet("AutoAngleCut") != null)
                            if (Get_X_Movement(tree, withAcList.ItemVal(i)) < dStepIn)
                                return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        /// <summary>
        /// The comparison is strict. Example: a difference of exactly dTol counts as not equal.
        /// </summary>
        public bool IsEqual(double a, double b, double dTol)
        {
            if (Math.Abs(a - b) < dTol)
                return true;
            return false;
        }

        /// <summary>
        /// Classifies the log orientation from its matrix. When local Y and Z both map to
        /// horizontal directions, the result is a ROT page chosen by the sign of local X's world Z.
        /// Otherwise the larger world Z of local Z or Y wins, with a tie going to Z. Example: the
        /// identity matrix gives TOP_PAGE.
        /// </summary>
        private ePageTypes GetBottomPage(NCTreeStructW tree, int id)  //PageType 
        {
            ePageTypes ret;
            Matrix43 withW23 = new Matrix43(tree.NODE_GetMatrix(id));

            VecXYZ withX = withW23.MultNormal(new VecXYZ(0, 1, 0));  //TransNeuAll().Mult
            VecXYZ withZ = withW23.MultNormal(new VecXYZ(0, 0, 1));
            double dTol = 0.000001;

            if (Math.Abs(withZ.Z) < dTol && Math.Abs(withX.Z) < dTol)
            {
                if (withW23.MultNormal(new VecXYZ(1, 0, 0)).Z < 0)
                    ret = ePageTypes.ROT_BACK_PAGE;//PazQPk.Page_Paz_Back;
                else
                    ret = ePageTypes.ROT_FRONT_PAGE;//PazQPk.Page_Paz_Front;
            }
            else
            {
                if (Math.Abs(withZ.Z) > Math.Abs(withX.Z) - dTol)
                {
                    if (withZ.Z > 0)
                        ret = ePageTypes.TOP_PAGE;
                    else
                        ret = ePageTypes.BOTTOM_PAGE;
                }
                else
                {
                    if (withX.Z > 0)
                        ret = ePageTypes.FRONT_PAGE;
                    else
                        ret = ePageTypes.BACK_PAGE;
                }
            }
            return ret;
        }

        public static bool IsNewAperAdministration(NCTreeStructW tree)
        {
            // Returns true when the tree has no 30001 nodes under node 0. A null tree or an
            // exception gives false.
            try
            {
                if (tree == null)
                    return false;
                longArrayW plates = tree.BOUGH_GetTreeIDArray(0, 30001, 30001);
                if (plates == null || plates.Count < 1)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public bool IsParentWallFromHRBModul(NCTreeStructW tree, int clientID, out int wallID)
        {
            // wallID stays -1 unless a 41010 parent is found, and the return value reports whether
            // one was found.
            wallID = -1;
            try
            {
                if (tree == null || tree.NODE_SetAsCurrent(clientID) == false)
                    return false;
                wallID = tree.NODE_FindParent(clientID, 41010);
                if (wallID < 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }
        
        public void SetAngleCutToLogcabinAutomatic(int storeyID, LogcabinAngleCutParam para)
        {
            // Applies SetAngleCutToLogcabin to each layer of the storey that has a 41010 parent.
            // Other layers are left unchanged.
            try
            {
                if (mTree == null)
                    return;

                longArrayW logList = mTree.BOUGH_GetTreeIDArray(storeyID, 40003, 40003);
                if (logList == null || logList.Count < 1)
                    return;

                int logCount = logList.Count;
                for (int i = 0; i < logCount; i++)
                {
                    int logID = logList.ItemVal(i), wallID;
                    if (IsParentWallFromHRBModul(mTree, logID, out wallID))
                        SetAngleCutToLogcabin(mTree, logID, para);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        public void SetAngleCutToLogcabin(NCTreeStructW tree, int layerID, LogcabinAngleCutParam para)
        {
            // For each log of the layer, existing auto angle cuts are removed first. When
            // mIsCutToCreate is set, two angled trims are then added at each log end that sits at
            // a layer boundary. Running it with mIsCutToCreate false therefore only clears the
            // cuts.
            try
            {
                if (tree == null) return;
                longArrayW polList = tree.BOUGH_GetTreeIDArray(layerID, 10002, 10003);
                if (polList == null || polList.Count < 1)
                    return;
                FormularCut withLay = new FormularCut(tree, layerID, ePageTypes.NONE_PAGE);

                int polCount = polList.Count;
                for (int i = 0; i < polCount; i++)
                {
                    int polID = polList.ItemVal(i);
                    DeleteAutoAngleCuts(tree, polID);

                    if (para.mIsCutToCreate)
                    {
                        ePageTypes page = GetBottomPage(tree, polID);
                        FormularCut withCO = new FormularCut(tree, polID, page);
                        if (tree.NODE_SetAsCurrent(polID))
                        {
                            XYZW p1 = new XYZW(), p2 = new XYZW();
                            // Box corners are mapped through the log's page matrix and then into
                            // layer space. After the shift in X below, they show whether an end
                            // reaches a layer boundary.
                            tree.NODE_GetBox(true, p1, p2);
                            VecXYZ v1 = VecXYZ.convert(p1).TransformCoordinate(withCO.matrix);
                            VecXYZ v2 = VecXYZ.convert(p2).TransformCoordinate(withCO.matrix);
                            VecXYZ logXMax = withLay.matrixInvers.MultPoint(v1);
                            VecXYZ logXMin = withLay.matrixInvers.MultPoint(v2);

                            //! set new max and min vector :
                            SetNewPointPosition(ref p1, ref p2, para.mLength);
                            XYZW maxP = new XYZW(p2.GetX(), p2.GetY(), p1.GetZ());
                            XYZW minP = new XYZW(p1.GetX(), p1.GetY(), p2.GetZ());

                            logXMax.X -= withLay.sizeX * 0.5;
                            logXMin.X -= withLay.sizeX * 0.5;

                            // The start end counts when its shifted X is within 0.01 of 0 or of
                            // the layer length.
                            if (IsEqual(logXMax.X, 0, 0.01) || IsEqual(logXMax.X, withLay.sizeX, 0.01))
                            {
                                // The end plane comes from the ROT_BACK page. For a top-page log,
                                // the under-angle plane starts at the box point and the
                                // above-angle plane sits sizeZ higher. For a bottom-page log, both
                                // start from minP lowered by the quill height. For other pages the
                                // start is first raised by sizeY.
                                EqPlane withEP1 = (new FormularCut(tree, polID, ePageTypes.ROT_BACK_PAGE)).GetPlaneXY(0);
                                EqPlane pln1, pln2;
                                VecXYZ p11 = VecXYZ.convert(p1).TransformCoordinate(withCO.matrix);
                                //! top plane ==> pln2
                                if (page == ePageTypes.TOP_PAGE)
                                {
                                    pln2 = MakePlaneWithAngles(para.mAngleUnder, p11, false, withEP1.N);
                                    p11.Z += withCO.sizeZ;
                                    pln1 = MakePlaneWithAngles(para.mAngleAbove, p11, true, withEP1.N);
                                }
                                else if (page == ePageTypes.BOTTOM_PAGE)
                                {
                                    p11 = VecXYZ.convert(minP).TransformCoordinate(withCO.matrix);
                                    p11.Z -= para.mQuillHeight;
                                    pln2 = MakePlaneWithAngles(para.mAngleAbove, p11, true, withEP1.N);
                                    p11.Z -= withCO.sizeZ;
                                    pln1 = MakePlaneWithAngles(para.mAngleUnder, p11, false, withEP1.N);
                                }
                                else
                                {
                                    p11.Z += withCO.sizeY;
                                    pln2 = MakePlaneWithAngles(para.mAngleUnder, p11, false, withEP1.N);
                                    p11.Z += withCO.sizeZ;
                                    pln1 = MakePlaneWithAngles(para.mAngleAbove, p11, true, withEP1.N);
                                }

                                int newwaID;
                                // The resulting trims are tagged "AutoAngleCut", so
                                // DeleteAutoAngleCuts and HasLogcabinAutoAngleCutsOnStart can find
                                // them later.
                                TrimComponent(polID, withEP1, pln2, null, true, 0, out newwaID);
                                SetAngleCutAttrib(tree, newwaID);

                                TrimComponent(polID, withEP1, pln1, null, true, 0, out newwaID);
                                SetAngleCutAttrib(tree, newwaID);
                            }

                            // The other end uses the same logic with the ROT_FRONT page and maxP,
                            // or p2 for bottom-page logs.
                            if (IsEqual(logXMin.X, 0, 0.01) || IsEqual(logXMin.X, withLay.sizeX, 0.01))
                            {
                                EqPlane withEP1 = (new FormularCut(tree, polID, ePageTypes.ROT_FRONT_PAGE)).GetPlaneXY(0);
                                EqPlane pln1, pln2;
                                VecXYZ p22 = VecXYZ.convert(maxP).TransformCoordinate(withCO.matrix);
                                //! top plane ==> pln2
                                if (page == ePageTypes.TOP_PAGE)
                                {
                                    pln2 = MakePlaneWithAngles(para.mAngleUnder, p22, false, withEP1.N);
                                    p22.Z += withCO.sizeZ;
                                    pln1 = MakePlaneWithAngles(para.mAngleAbove, p22, true, withEP1.N);
                                }
                                else if (page == ePageTypes.BOTTOM_PAGE)
                                {
                                    p22 = VecXYZ.convert(p2).TransformCoordinate(withCO.matrix);
                                    p22.Z -= para.mQuillHeight;
                                    pln2 = MakePlaneWithAngles(para.mAngleAbove, p22, true, withEP1.N);
                                    p22.Z -= withCO.sizeZ;
                                    pln1 = MakePlaneWithAngles(para.mAngleUnder, p22, false, withEP1.N);
                                }
                                else
                                {
                                    p22.Z += withCO.sizeY;
                                    pln2 = MakePlaneWithAngles(para.mAngleUnder, p22, false, withEP1.N);
                                    p22.Z += withCO.sizeZ;
                                    pln1 = MakePlaneWithAngles(para.mAngleAbove, p22, true, withEP1.N);
                                }

                                int newwaID;
                                TrimComponent(polID, withEP1, pln2, null, true, 0, out newwaID);
                                SetAngleCutAttrib(tree, newwaID);

                                TrimComponent(polID, withEP1, pln1, null, true, 0, out newwaID);
                                SetAngleCutAttrib(tree, newwaID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
        }

        private bool SetAngleCutAttrib(NCTreeStructW tree, int cutID)
        {
            try
            {
                // Marks one cut node. It returns false when the node cannot be made current.
                if (tree == null || tree.NODE_SetAsCurrent(cutID) == false)
                    return false;
                return tree.NODE_AttribSet("AutoAngleCut", "true", true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        public void DeleteAutoAngleCutsAutomatic(int storeyID)
        {
            // Removes the auto angle cuts from every log of every layer in the storey. Cuts
            // without the marker stay.
            try
            {
                if (mTree == null)
                    return;

                longArrayW logList = mTree.BOUGH_GetTreeIDArray(storeyID, 40003, 40003);
                if (logList == null || logList.Count < 1)
                    return;

                int logCount = logList.Count;
                for (int i = 0; i < logCount; i++)
                {
                    int logID = logList.ItemVal(i);
                    longArrayW polList = mTree.BOUGH_GetTreeIDArray(logID, 10002, 10003);
                    if (polList == null || polList.Count < 1)
                        continue;

                    FormularCut withLay = new FormularCut(mTree, logID, ePageTypes.NONE_PAGE);

                    int polCount = polList.Count;
                    for (int j = 0; j < polCount; j++)
                    {
                        int polID = polList.ItemVal(j);
                        DeleteAutoAngleCuts(mTree, polID);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return;
            }
        }

        private void DeleteAutoAngleCuts(NCTreeStructW tree, int logID)
        {
            // Deletes the 100 children of the node that carry "AutoAngleCut". Unmarked cuts of the
            // same number are kept.
            try
            {
                if (tree == null)
                    return;
                longArrayW withAcList = tree.BOUGH_GetTreeIDArray(logID, 100, 100);
                if (withAcList == null || withAcList.Count < 1)
                    return;
                int iCount = withAcList.Count;
                for (int i = 0; i < iCount; i++)
                {
                    if (tree.NODE_SetAsCurrent(withAcList.ItemVal(i)))
                    {
                        AttributeW pWB = tree.NODE_AttribGet("AutoAngleCut");
                        if (pWB != null)
                            tree.BOUGH_Delete(withAcList.ItemVal(i));
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }






        private EqPlane MakePlaneWithAngles(double angle, VecXYZ org, bool normalToNeg, VecXYZ pNorm)
        {
            // The normal's Z component is the cotangent of the angle. Example: 45 degrees gives 1
            // and 60 degrees about 0.577. It is negated when normalToNeg is set. An angle of 0
            // gives infinity, because double division does not throw.
            try
            {
                //! planes with angle min :
                double val = 1 / Math.Tan(angle * Math.PI / 180);
                if (normalToNeg)
                    val *= -1;
                return new EqPlane(org.X, org.Y, org.Z, pNorm.X, pNorm.Y, val);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        private void SetNewPointPosition(ref XYZW min, ref XYZW max, double len)
        {
            // Pulls both X values inward by len and keeps Y and Z. Example: min 0, max 100 and len
            // 5 give 5 and 95. When min is the larger X, the directions flip so the box still
            // shrinks. New XYZW objects replace the caller's references.
            try
            {
                if (min == null || max == null)
                    return;
                if (min.GetX() < max.GetX())
                {
                    min = new XYZW(min.GetX() + len, min.GetY(), min.GetZ());
                    max = new XYZW(max.GetX() - len, max.GetY(), max.GetZ());
                }
                else
                {
                    min = new XYZW(min.GetX() - len, min.GetY(), min.GetZ());
                    max = new XYZW(max.GetX() + len, max.GetY(), max.GetZ());
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private ePageTypes GetOppsidePage(ePageTypes type)
        {
            // Returns the opposite page of each pair. Any other value gives NONE_PAGE.
            switch (type)
            {
                case ePageTypes.TOP_PAGE:
                    return ePageTypes.BOTTOM_PAGE;
                case ePageTypes.BOTTOM_PAGE:
                    return ePageTypes.TOP_PAGE;
                case ePageTypes.FRONT_PAGE:
                    return ePageTypes.BACK_PAGE;
                case ePageTypes.BACK_PAGE:
                    return ePageTypes.FRONT_PAGE;
                case ePageTypes.ROT_FRONT_PAGE:
                    return ePageTypes.ROT_BACK_PAGE;
                case ePageTypes.ROT_BACK_PAGE:
                    return ePageTypes.ROT_FRONT_PAGE;
            }
            return ePageTypes.NONE_PAGE;
        }
    }


}

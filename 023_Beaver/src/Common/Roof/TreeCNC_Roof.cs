/*
 * Writes and reads roof batten settings as string attributes on one node of an NC tree. It also
 * switches groups of machine numbers on in the project's display filter and moves manually placed
 * timbers and 80206 nodes from their manual nodes back to the nodes they are moved to. Tree reads
 * and writes first make a node current with NODE_SetAsCurrent and then act on that current node,
 * so each call changes state that the following calls depend on. The filter methods share one
 * pattern: add the entries that are missing, switch the filter group on, and only when something
 * changed call SetButtons and UpdateSolidModel. The move-back methods look for timbers below 83000
 * nodes, move them to a rafters, sight rafters or ParEdgeID node, and delete the manual node they
 * came from.
 */
using System;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;

namespace Beaver.Common.Roof
{
    /// <summary>
    /// Holds only static helpers. The unqualified attribute getters used below, such as
    /// GetAttibuteDouble, are reached through the TreeCNC base, as the TreeCNC.GetAttibuteDouble
    /// calls further down show.
    /// </summary>
    public class TreeCNC_Roof : TreeCNC
    {
        /// <summary>
        /// Only forwards the tree to the TreeCNC constructor; none of the static methods need an
        /// instance.
        /// </summary>
        public TreeCNC_Roof(NCTreeStructW tree)
            : base(tree)
        {
        }

        /// <summary>
        /// Writes each batten setting of bat as an attribute on node battensID. Numeric values go
        /// through ToString, so they are stored in the current culture's number format. Nothing is
        /// written when the node cannot be made current. The keys here are the ones ReadRoofLayer
        /// reads back, so a key renamed on one side must be renamed on the other.
        /// </summary>
        public static void WriteRoofLayer(NCTreeStructW tree, int battensID, RoofBattensW bat)
        {
            // NODE_AttribSet writes to the current node, so this must succeed first; otherwise the
            // values would land on whichever node was current before.
            if (tree.NODE_SetAsCurrent(battensID) == false) return;

            // LayerName and AbsIdx are stored as given, without ToString, and ReadRoofLayer reads
            // them back with the string getter.
            tree.NODE_AttribSet("LayerName", bat.RoofLayerName, false);
            tree.NODE_AttribSet("AbsIdx", bat.AbsIdx, false);
            tree.NODE_AttribSet("ThVis", bat.ThickVis.ToString(), false);
            tree.NODE_AttribSet("ThInv", bat.ThickInvis.ToString(), false);
            tree.NODE_AttribSet("ThIns", bat.ThickInsul.ToString(), false);
            tree.NODE_AttribSet("ThSub", bat.ThickSubBat.ToString(), false);
            tree.NODE_AttribSet("ThRoof", bat.ThickRoof.ToString(), false);
            tree.NODE_AttribSet("WClad", bat.CladdingWidth.ToString(), false);
            tree.NODE_AttribSet("OfVis", bat.OffsetVis.ToString(), false);
            tree.NODE_AttribSet("OfInv", bat.OffsetInvis.ToString(), false);
            tree.NODE_AttribSet("OfIns", bat.OffsetInsul.ToString(), false);
            tree.NODE_AttribSet("OfSub", bat.OffsetSubBat.ToString(), false);
            tree.NODE_AttribSet("SRWClad", bat.SightRoofCladdingWidth.ToString(), false);
            tree.NODE_AttribSet("SRWCladTh", bat.SightRoofCladdingThick.ToString(), false);
            tree.NODE_AttribSet("SubBat", bat.SubBattenWidth.ToString(), false);
            // The ridge tile keys come from RoofBattensW's static key methods rather than
            // literals, so writer and reader match as long as both use them.
            tree.NODE_AttribSet(RoofBattensW.SRidgeTileType(), bat.RidgeTileType, false);
            tree.NODE_AttribSet(RoofBattensW.SRidgeTileWidth(), bat.RidgeTileWidth.ToString(), false);
            tree.NODE_AttribSet(RoofBattensW.SRidgeTileHeight(), bat.RidgeTileHeight.ToString(), false);
            // RoofDistance is not a field of bat but a sum: sub-batten thickness plus sub-batten
            // offset. For example, 30 and 10 store "40". ReadRoofLayer does not read this key
            // back.
            tree.NODE_AttribSet(RoofBattensW.SRoofDistance(), Convert.ToString(bat.ThickSubBat + bat.OffsetSubBat), false);
        }

        /// <summary>
        /// Fills bat from the attributes of node battensID and returns it. Returns null without
        /// touching bat when the node cannot be made current. Every field is overwritten with
        /// whatever the getter returns for its key, so a node that lacks a key still changes that
        /// field.
        /// </summary>
        public static RoofBattensW ReadRoofLayer(NCTreeStructW tree, int battensID, RoofBattensW bat)
        {
            // Leaves the caller's bat untouched on failure, since the check comes before any
            // assignment.
            if (false == tree.NODE_SetAsCurrent(battensID)) return null;

            // A caller-supplied object keeps its own IsBattensCreate value; only a newly created
            // one gets false.
            if (bat == null)
            {
                bat = new RoofBattensW();
                bat.IsBattensCreate = false;
            }

            // Every getter below reads from the current node, which is battensID after the check
            // above.
            bat.RoofLayerName = GetAttibuteString(tree, "LayerName");
            bat.AbsIdx = GetAttibuteString(tree, "AbsIdx");
            bat.ThickVis = GetAttibuteDouble(tree, "ThVis");
            bat.ThickInvis = GetAttibuteDouble(tree, "ThInv");
            bat.ThickInsul = GetAttibuteDouble(tree, "ThIns");
            bat.ThickSubBat = GetAttibuteDouble(tree, "ThSub");
            bat.ThickRoof = GetAttibuteDouble(tree, "ThRoof");
            bat.CladdingWidth = GetAttibuteDouble(tree, "WClad");
            bat.OffsetVis = GetAttibuteDouble(tree, "OfVis");
            bat.OffsetInvis = GetAttibuteDouble(tree, "OfInv");
            bat.OffsetInsul = GetAttibuteDouble(tree, "OfIns");
            bat.OffsetSubBat = GetAttibuteDouble(tree, "OfSub");
            bat.SightRoofCladdingWidth = GetAttibuteDouble(tree, "SRWClad");
            bat.SightRoofCladdingThick = GetAttibuteDouble(tree, "SRWCladTh");
            bat.SubBattenWidth = GetAttibuteDouble(tree, "SubBat");
            // The ridge tile fields use the same RoofBattensW key methods that WriteRoofLayer
            // uses.
            bat.RidgeTileType = GetAttibuteString(tree, RoofBattensW.SRidgeTileType());
            bat.RidgeTileWidth = GetAttibuteDouble(tree, RoofBattensW.SRidgeTileWidth());
            bat.RidgeTileHeight = GetAttibuteDouble(tree, RoofBattensW.SRidgeTileHeight());


            return bat;
        }


        /// <summary>
        /// Reports whether any of five machine numbers is present in filter group 1 of the project
        /// filter. It replaces numbers with a new collection holding those it finds, in the order
        /// 80462, 80461, 80460, 80463, 80464. With no filter the result is false and numbers is
        /// empty. On an exception the error is logged and false is returned.
        /// </summary>
        public static bool IsQUANTITYSurfaceSet(MDIParent mdi, ref intCollection numbers)
        {
            try
            {
                bool found = false;
                // numbers is replaced rather than appended to, so whatever the caller passed in is
                // lost even when nothing is found.
                numbers = new intCollection();


                if (mdi.project.mFilter != null)
                {
                    // The five checks are independent, so several numbers can be collected. found
                    // becomes true on the first match and stays true.
                    if (mdi.project.mFilter.Find(1, 80462))
                    {
                        found = true;
                        numbers.Add(80462);
                    }
                    if (mdi.project.mFilter.Find(1, 80461))
                    {
                        found = true;
                        numbers.Add(80461);
                    }
                    if (mdi.project.mFilter.Find(1, 80460))
                    {
                        found = true;
                        numbers.Add(80460);
                    }
                    if (mdi.project.mFilter.Find(1, 80463))
                    {
                        found = true;
                        numbers.Add(80463);
                    }
                    if (mdi.project.mFilter.Find(1, 80464))
                    {
                        found = true;
                        numbers.Add(80464);
                    }
                }


                return found;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Overload for callers that need only the yes/no answer; the collected numbers are
        /// discarded.
        /// </summary>
        public static bool IsQUANTITYSurfaceSet(MDIParent mdi)
        {
            try
            {
                // Starts as null only because the ref parameter needs an assigned variable; the
                // overload replaces it at once.
                intCollection numbers = null;
                return IsQUANTITYSurfaceSet(mdi, ref numbers);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds machine numbers to filter group 1 and switches that group on. When numbers is null
        /// or empty, all eight numbers checked below are added. Otherwise only those that appear in
        /// numbers are added, so the list filled by IsQUANTITYSurfaceSet can be passed straight in.
        /// Numbers already in the filter are not added again, and the model is rebuilt only if
        /// something was added or the group was switched on.
        /// </summary>
        public static void ShowOtherSurfaces(MDIParent mdi, intCollection numbers)
        {
            try
            {
                // isFalse means no selection was given and makes every condition below true. For
                // example, ShowOtherSurfaces(mdi) adds all eight numbers that are missing.
                bool isFalse = false;
                if (numbers == null || (numbers.Count < 1))
                {
                    isFalse = true;
                }

                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    // isFalse is tested first, so FindVal is never called on a null numbers. A
                    // FindVal result of -1 means the value is not in the list.
                    if (isFalse || numbers.FindVal(80462) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 80462) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 80462);
                            redraw = true;
                        }
                    }
                    if (isFalse || numbers.FindVal(80464) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 80464) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 80464);
                            redraw = true;
                        }
                    }
                    if (isFalse || numbers.FindVal(80461) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 80461) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 80461);
                            redraw = true;
                        }
                    }
                    if (isFalse || numbers.FindVal(80460) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 80460) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 80460);
                            redraw = true;
                        }
                    }
                    if (isFalse || numbers.FindVal(80463) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 80463) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 80463);
                            redraw = true;
                        }
                    }
                    // 60001, 80513 and 80512 are among the numbers this method can add, although
                    // IsQUANTITYSurfaceSet does not check for them.
                    if (isFalse || numbers.FindVal(60001) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 60001) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 60001);
                            redraw = true;
                        }
                    }

                    if (isFalse || numbers.FindVal(80513) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 80513) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 80513);
                            redraw = true;
                        }
                    }

                    if (isFalse || numbers.FindVal(80512) != -1)
                    {
                        if (mdi.project.mFilter.Find(1, 80512) == false)
                        {
                            mdi.project.mFilter.AddFilter(1, 80512);
                            redraw = true;
                        }
                    }
                    // The group is switched on even when no number was added, and that alone is
                    // enough to trigger the redraw.
                    if (mdi.project.mFilter.GetShow(1) == false)
                    {
                        mdi.project.mFilter.SetShow(1, true);
                        redraw = true;
                    }

                    // SetButtons runs before UpdateSolidModel. Both are skipped when nothing
                    // changed, so a repeated call does not redraw.
                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Passes null, which selects all eight numbers.
        /// </summary>
        public static void ShowOtherSurfaces(MDIParent mdi)
        {
            ShowOtherSurfaces(mdi, null);
        }

        /// <summary>
        /// Puts a fixed set of numbers into filter group 1, switches the group on and, when Verge
        /// is true, calls ShowVerge afterwards. Only 80400 is tested for presence. When it is
        /// missing, 80400 and 80410 to 80415 are added together; when it is present, the other six
        /// are not checked.
        /// </summary>
        public static void ShowSurfaces(MDIParent mdi, bool Verge)
        {
            try
            {
                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    if (mdi.project.mFilter.Find(1, 80400) == false)
                    {
                        mdi.project.mFilter.AddFilter(1, 80400);
                        mdi.project.mFilter.AddFilter(1, 80415);
                        mdi.project.mFilter.AddFilter(1, 80413);
                        mdi.project.mFilter.AddFilter(1, 80412);
                        mdi.project.mFilter.AddFilter(1, 80411);
                        mdi.project.mFilter.AddFilter(1, 80410);
                        mdi.project.mFilter.AddFilter(1, 80414);

                        redraw = true;
                    }
                    // 80469 is checked separately, so it is added even when the 80400 set was
                    // already there.
                    if (mdi.project.mFilter.Find(1, 80469) == false)
                    {
                        mdi.project.mFilter.AddFilter(1, 80469);
                        redraw = true;
                    }
                    // When the group is hidden, 80400 is passed to SetShow along with the flag.
                    if (mdi.project.mFilter.GetShow(1) == false)
                    {
                        mdi.project.mFilter.SetShow(1, true, 80400);
                        redraw = true;
                    }
                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }
                    // ShowVerge runs after this method's own redraw and can trigger a second one.
                    if (Verge)
                    {
                        ShowVerge(mdi);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Makes 80501 visible in filter group 1. When 80501 is missing, SetShow is called with
        /// 80501 instead of AddFilter. When it is present but the group is hidden, the group is
        /// switched on. When it is present and shown, nothing happens and there is no redraw.
        /// </summary>
        public static void ShowVerge(MDIParent mdi)
        {
            try
            {
                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    if (mdi.project.mFilter.Find(1, 80501) == false)
                    {
                        mdi.project.mFilter.SetShow(1, true, 80501);
                        redraw = true;
                    }
                    else if (mdi.project.mFilter.GetShow(1) == false)
                    {
                        mdi.project.mFilter.SetShow(1, true);
                        redraw = true;
                    }

                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes the numbers that ShowSurfaces adds, and 80501 from ShowVerge, but only when
        /// 80400 is in group 1. If 80400 is absent, nothing is removed even if the others remain.
        /// 80469 is not removed, and the group's show flag is left as it is.
        /// </summary>
        public static void ShowNoSurfaces(MDIParent mdi)
        {
            try
            {
                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    if (mdi.project.mFilter.Find(1, 80400))
                    {
                        mdi.project.mFilter.Remove(1, 80400);
                        mdi.project.mFilter.Remove(1, 80415);
                        mdi.project.mFilter.Remove(1, 80413);
                        mdi.project.mFilter.Remove(1, 80412);
                        mdi.project.mFilter.Remove(1, 80411);
                        mdi.project.mFilter.Remove(1, 80410);
                        mdi.project.mFilter.Remove(1, 80414);
                        mdi.project.mFilter.Remove(1, 80501);
                        redraw = true;
                    }
                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds 70009, and 70010 with 70021, to filter group 2, redrawing only on change. 70021 is
        /// added only when 70010 is missing, so the two are handled as a pair. Unlike the group 1
        /// methods, this one never switches group 2 on.
        /// </summary>
        public static void ShowRoofGridLines(MDIParent mdi)
        {
            try
            {
                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    if (mdi.project.mFilter.Find(2, 70009) == false)
                    {
                        mdi.project.mFilter.AddFilter(2, 70009);

                        redraw = true;
                    }

                    if (mdi.project.mFilter.Find(2, 70010) == false)
                    {
                        mdi.project.mFilter.AddFilter(2, 70010);
                        mdi.project.mFilter.AddFilter(2, 70021);
                        redraw = true;
                    }
                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds every number returned by RoofSurface.RoofEdgesTypes to filter group 1 that is not
        /// there yet. When the group is hidden, it is switched on with the first of those numbers.
        /// The redraw happens only when either step changed something.
        /// </summary>
        public static void ShowRoofEdges(MDIParent mdi)
        {
            try
            {
                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    // idx is fixed at 1, the filter group used for every number in the list.
                    int idx = 1;
                    intCollection edges = RoofSurface.RoofEdgesTypes();
                    foreach (intObj item in edges)
                    {
                        if (mdi.project.mFilter.Find(idx, item.mVal) == false)
                        {
                            mdi.project.mFilter.AddFilter(idx, item.mVal);
                            redraw = true;
                        }
                    }


                    if (mdi.project.mFilter.GetShow(idx) == false)
                    {
                        mdi.project.mFilter.SetShow(idx, true, edges[0].mVal);
                        redraw = true;
                    }
                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds 70011 and 70012 to filter group 2 when 70011 is missing. When the group is hidden,
        /// it calls SetShow once for each of the two numbers. Each loop runs exactly twice, for
        /// 70011 and 70012, and only 70011 decides whether both are added.
        /// </summary>
        public static void ShowRoofEavesPointLine(MDIParent mdi)
        {
            try
            {
                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    if (mdi.project.mFilter.Find(2, 70011) == false)
                    {
                        for (int i = 70011; i <= 70012; i++)
                        {
                            mdi.project.mFilter.AddFilter(2, i);
                            redraw = true;
                        }

                    }

                    if (mdi.project.mFilter.GetShow(2) == false)
                    {
                        // Filtered and now shown
                        for (int i = 70011; i <= 70012; i++)
                        {
                            mdi.project.mFilter.SetShow(2, true, i);
                            redraw = true;
                        }
                    }
                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Adds 10006, which the switch further down labels as a rafter number, to filter group 0
        /// and switches that group on. It redraws only when either step changed something.
        /// </summary>
        public static void ShowRafters(MDIParent mdi)
        {
            try
            {
                if (mdi.project.mFilter != null)
                {
                    bool redraw = false;
                    if (mdi.project.mFilter.Find(0, 10006) == false)
                    {
                        mdi.project.mFilter.AddFilter(0, 10006);
                        redraw = true;
                    }
                    if (mdi.project.mFilter.GetShow(0) == false)
                    {
                        mdi.project.mFilter.SetShow(0, true, 10006);
                        redraw = true;
                    }
                    if (redraw)
                    {
                        mdi.SetButtons();
                        mdi.view.UpdateSolidModel(false);
                    }

                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the list of machine numbers used to find timbers below manual nodes. Twelve
        /// numbers are always included, and eight more when selectManuals is false. Those eight are
        /// exactly the numbers that MoveIndividualManuellsBackToOrigin groups under its chimneys
        /// comment. Errors give an empty list.
        /// </summary>
        public static longArrayW MakeRoofTimbersFilter(bool selectManuals)
        {
            try
            {
                longArrayW filter = new longArrayW();


                filter.Add(10007);
                filter.Add(10011);
                filter.Add(10006);
                filter.Add(10112);
                filter.Add(10020);
                filter.Add(10019);
                filter.Add(10010);
                filter.Add(10013);
                filter.Add(10032);
                filter.Add(10031);
                filter.Add(10036);
                filter.Add(10035);

                // Passing true gives only the twelve numbers, as MoveManuelBackToOrigin uses.
                // Passing false gives all twenty, as FindAllManuelsFromCrease and
                // IsRoofStyleManuell use.
                if (selectManuals == false)
                {
                    filter.Add(10023);
                    filter.Add(10022);
                    filter.Add(10025);
                    filter.Add(10024);
                    filter.Add(10027);
                    filter.Add(10026);
                    filter.Add(10034);
                    filter.Add(10033);
                }

                return filter;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return new longArrayW();
            }
        }

        /// <summary>
        /// Copies MakeRoofTimbersFilter's list into an intCollection in the same order: twelve
        /// entries for true and twenty for false.
        /// </summary>
        public static intCollection MakeRoofTimbersFilterINT(bool selectManuals)
        {
            try
            {
                intCollection filter = new intCollection();
                longArrayW longArray = MakeRoofTimbersFilter(selectManuals);
                for (int i = 0; i < longArray.Count; i++)
                {
                    filter.Add(longArray.ItemVal(i));
                }

                return filter;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return new intCollection();
            }
        }

        /// <summary>
        /// Returns four of the chimney numbers; the try block only builds a literal collection.
        /// </summary>
        public static intCollection MakeChimneyTimbersFilter()
        {
            try
            {
                return new intCollection {
                    10026,//Chimney
                    10027,//Manual Chimney
                    10024,//Mid Chimney
                    10025};//Manual Mid Chimney
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return new intCollection();
            }
        }

        /// <summary>
        /// Returns true as soon as one 80101 or 80102 node under rootID has mRoofstuctureManuell
        /// set to true. Nodes that cannot be made current are skipped. An empty or null result from
        /// the tree gives false. The last node visited stays current afterwards.
        /// </summary>
        public static bool FindAnyRoofstuctureManuell(NCTreeStructW tree, int rootID)
        {
            try
            {
                bool found = false;

                longArrayW gableLongArray = tree.BOUGH_GetTreeIDArray(rootID, 80101, 80102);
                if (gableLongArray == null || gableLongArray.Count < 1)
                    return false;

                for (int i = 0; i < gableLongArray.Count; i++)
                {
                    // Each node must be made current before GetAttributeBool, because the getter
                    // reads the current node.
                    if (tree.NODE_SetAsCurrent(gableLongArray.ItemVal(i)) == false) continue;

                    if (TreeCNC.GetAttributeBool(tree, SetString.mRoofstuctureManuell) == true)
                    {
                        found = true;
                        break;
                    }
                }

                return found;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Collects all 80101 or 80102 nodes under rootID whose mRoofStyleManuell is true, then
        /// writes false to that attribute on each one. Reading and writing are separate passes, so
        /// every node is checked before any is changed. Returns true whenever the tree returned at
        /// least one node, whether or not any attribute was reset, and false when the result is
        /// empty or null.
        /// </summary>
        public static bool FindAnyRoofStyleManuell_ThenSetFalse(NCTreeStructW tree, int rootID)
        {
            try
            {
                longArrayW gableLongArray = tree.BOUGH_GetTreeIDArray(rootID, 80101, 80102);
                intCollection manuellToSetFalsePartIds = new intCollection();
                if (gableLongArray == null || gableLongArray.Count < 1)
                    return false;

                for (int i = 0; i < gableLongArray.Count; i++)
                {
                    // Nodes that cannot be made current are skipped and are not reset.
                    if (tree.NODE_SetAsCurrent(gableLongArray.ItemVal(i)) == false) continue;

                    if (TreeCNC.GetAttributeBool(tree, SetString.mRoofStyleManuell) == true)
                    {
                        manuellToSetFalsePartIds.Add(gableLongArray.ItemVal(i));
                    }
                }

                // Each stored ID is made current again, since the read pass left the last node
                // current.
                foreach (intObj item in manuellToSetFalsePartIds)
                {
                    if (tree.NODE_SetAsCurrent(item.mVal) == true)
                    {
                        // false.ToString() writes "False", the text that bool.ToString produces.
                        tree.NODE_AttribSet(SetString.mRoofStyleManuell, false.ToString(), true);
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Passes the same tree as the buffer tree, so in the chimney case the attribute is deleted
        /// from the tree that is being changed.
        /// </summary>
        public static bool MoveAllManuellsBackToOrigin(NCTreeStructW tree, int styleID)
        {
            return MoveAllManuellsBackToOrigin(tree, tree, styleID);
        }

        /// <summary>
        /// For each 80004 node under styleID, finds its manual timbers with the twenty-number
        /// filter and moves each one through MoveIndividualManuellsBackToOrigin, then clears
        /// mRoofstuctureManuell on styleID. The individual move results are ignored, so true only
        /// means that at least one 80004 node was found. With no 80004 node it returns false and
        /// leaves the flag on styleID as it was.
        /// </summary>
        public static bool MoveAllManuellsBackToOrigin(NCTreeStructW tree, NCTreeStructW buffertree, int styleID)
        {
            try
            {
                longArrayW creaseLongArray = tree.BOUGH_GetTreeIDArray(styleID, 80004, 80004);
                if (creaseLongArray == null || creaseLongArray.Count < 1)
                    return false;

                // The 80004 IDs are fetched before any move. The loop therefore visits each one
                // even after moves have deleted manual nodes.
                for (int i = 0; i < creaseLongArray.Count; i++)
                {
                    longArrayW manuellLongArray = FindAllManuelsFromCrease(tree, creaseLongArray.ItemVal(i));

                    if (manuellLongArray != null && manuellLongArray.Count >= 1)
                    {
                        for (int j = 0; j < manuellLongArray.Count; j++)
                        {
                            // The same timber list drives every move. A move can relocate or
                            // delete other timbers in the list, and their later calls then work on
                            // the changed tree.
                            MoveIndividualManuellsBackToOrigin(tree, buffertree, manuellLongArray.ItemVal(j));
                        }
                    }
                }

                // The moves changed the current node, so styleID must be made current again before
                // its flag is written.
                if (tree.NODE_SetAsCurrent(styleID))
                {
                    tree.NODE_AttribSet(SetString.mRoofstuctureManuell, false.ToString(), true);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Works in two passes. First, for each 80101 or 80102 node under BuildSecID, it looks up
        /// manual timbers. A node whose lookup gives an empty list has its mRoofstuctureManuell
        /// cleared and its 83000 nodes deleted, while the first node with any manual timber ends
        /// the method with true. Second, each direct child of every 44001 node is checked for
        /// mRoofStyleManuell, and the first true ends the method with true. The method can
        /// therefore change the tree while it answers.
        /// </summary>
        public static bool IsRoofStyleManuell(NCTreeStructW tree, int BuildSecID)
        {
            try
            {
                longArrayW gableLongArray = tree.BOUGH_GetTreeIDArray(BuildSecID, 80101, 80102);
                if (gableLongArray == null)
                    return false;

                bool found = false;
                for (int i = 0; i < gableLongArray.Count; i++)
                {
                    if (tree.NODE_SetAsCurrent(gableLongArray.ItemVal(i)) == false) continue;
                    // Uses the twenty-number filter, so chimney timbers also count as manual
                    // timbers here.
                    longArrayW computerWillSaysItIsNotUsed = FindManuell_Timbers(tree, gableLongArray.ItemVal(i), TreeCNC_Roof.MakeRoofTimbersFilter(false));

                    // Remove Manuell Tag
                    if (computerWillSaysItIsNotUsed != null && computerWillSaysItIsNotUsed.Count < 1)
                    {
                        // The 83000 IDs are read before the flag write and the deletions, so the
                        // loop below deletes each of them although none held a timber matching the
                        // filter.
                        longArrayW longArrayWWithManaulTimbersIds = tree.BOUGH_GetTreeIDArray(gableLongArray.ItemVal(i), 83000, 83000);

                        // FindManuell_Timbers moved the current node, so the node is made current
                        // again before its flag is read and written.
                        tree.NODE_SetAsCurrent(gableLongArray.ItemVal(i));
                        if (TreeCNC.GetAttributeBool(tree, SetString.mRoofstuctureManuell) == true)
                        {
                            tree.NODE_AttribSet(SetString.mRoofstuctureManuell, false.ToString(), true);
                        }

                        if (longArrayWWithManaulTimbersIds != null && longArrayWWithManaulTimbersIds.Count >= 1)
                        {
                            for (int j = 0; j < longArrayWWithManaulTimbersIds.Count; j++)
                            {
                                tree.BOUGH_Delete(longArrayWWithManaulTimbersIds.ItemVal(j));
                            }
                        }
                    }
                    else if(computerWillSaysItIsNotUsed != null && computerWillSaysItIsNotUsed.Count > 0)
                    {
                        // Breaking on the first node with manual timbers means later nodes keep
                        // their flags and 83000 nodes untouched.
                        found = true;
                        break;
                    }
                }

                if (found == true)
                {
                    return true;
                }


                longArrayW levelOnePartLongArray = tree.BOUGH_GetTreeIDArray(BuildSecID, 44001, 44001);
                for (int i = 0; i < levelOnePartLongArray.Count && found == false; i++)
                {
                    if (tree.NODE_SetAsCurrent(levelOnePartLongArray.ItemVal(i)) == false) continue;

                    // childCount is read while the 44001 node is current, so it counts that node's
                    // direct children.
                    int childCount = tree.NODE_ClientGetCnt();
                    for (int j = 0; j < childCount; j++)
                    {
                        // The parent is made current again for every child, because
                        // NODE_ClientSetAsCurrent moves the current node to child j. A negative
                        // result from that call skips the child.
                        if (tree.NODE_SetAsCurrent(levelOnePartLongArray.ItemVal(i)) == false) continue;

                        if (tree.NODE_ClientSetAsCurrent(j) < 0)
                        {
                            continue;
                        }

                        if (TreeCNC.GetAttributeBool(tree, SetString.mRoofStyleManuell) == true)
                        {
                            return true;
                        }

                    }
                }

                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Dispatches on the machine number of PartID. Rafter numbers go to MoveManuelBackToOrigin
        /// with 10006 and sight rafter numbers with 10031, which both send the timbers to a rafters
        /// node. Six other timber numbers pass -1, which looks up the origin through
        /// FindManuell_TimbersOriginID. Chimney numbers are handled only below an 80013 or 80206
        /// node. Any other number, including 10013, returns false.
        /// </summary>
        public static bool MoveIndividualManuellsBackToOrigin(NCTreeStructW tree, NCTreeStructW buffertree, int PartID)
        {
            try
            {
                if (tree.NODE_SetAsCurrent(PartID) == false) return false;
                // NODE_GetMachineNumber without an ID reads the node made current on the line
                // above.
                int machineNo = tree.NODE_GetMachineNumber();

                switch (machineNo)
                {
                    //Rafters
                    case 10006:
                    case 10007:
                    case 10011:
                        return MoveManuelBackToOrigin(tree, PartID, 10006);

                    //Sight Rafters
                    case 10031:
                    case 10032:
                        return MoveManuelBackToOrigin(tree, PartID, 10031);

                    case 10010:
                    case 10019:
                    case 10020:
                    case 10035:
                    case 10036:
                    case 10112:
                        return MoveManuelBackToOrigin(tree, PartID, -1);

                    //Chimneys, Manuell Chimneys
                    case 10022:
                    case 10023:
                    case 10024:
                    case 10025:
                    case 10026:
                    case 10027:
                    case 10033:
                    case 10034:
                        // Below an 80013 or 80206 ancestor, the part's mRoofStyleManuell attribute
                        // is deleted in buffertree. Below an 80206 ancestor, that whole 80206 node
                        // can also be moved back.
                        if (TreeCNC.FindParent(tree, PartID, 80013) > -1
                            || TreeCNC.FindParent(tree, PartID, 80206) > -1)
                        {
                            bool returnValue = false;
                            if (buffertree.NODE_SetAsCurrent(PartID))
                            {
                                // The deletion happens in buffertree, which may be a different
                                // tree. The flag check below reads tree instead and leaves PartID
                                // out by ID rather than by its flag.
                                returnValue = buffertree.NODE_AttribDelete(SetString.mRoofStyleManuell);
                            }


                            int roofLightID = TreeCNC.FindParent(tree, PartID, 80206);
                            if (roofLightID > -1)
                            {
                                bool foundStyleManuell = false;
                                // Scans the 10000 to 10151 nodes under the 80206 node, skipping
                                // PartID itself. One other node that is still flagged keeps the
                                // 80206 node where it is.
                                longArrayW longArray = tree.BOUGH_GetTreeIDArray(roofLightID, 10000, 10151);
                                for (int i = 0; i < longArray.Count; i++)
                                {
                                    if (longArray.ItemVal(i) != PartID)
                                    {
                                        if (tree.NODE_SetAsCurrent(longArray.ItemVal(i)))
                                        {
                                            if (TreeCNC.GetAttributeBool(tree, SetString.mRoofStyleManuell) == true)
                                            {
                                                foundStyleManuell = true;
                                                break;
                                            }
                                        }

                                    }
                                }

                                if (foundStyleManuell == false)
                                {
                                    // Only when no other flagged node remains is the 80206 node
                                    // moved back, and that move's result replaces the deletion
                                    // result.
                                    returnValue = MoveManuelRoofLightBackToOrigin(tree, roofLightID);
                                }
                            }

                            return returnValue;
                        }

                        // A chimney number with neither ancestor falls through to return false.
                        break;
                    default:
                        return false;
                }

                return false;
            }
            catch (System.Exception ex)
            {
                // Only the message is logged here, not the exception object.
                Globals.AddError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the node a manual part is to be moved back to, or -1. Below an 80013 or 80206
        /// node, it returns PartID itself when that part has mRoofStyleManuell true. Otherwise,
        /// below an 83000 node, it reads ParEdgeID from the part's parent and returns it when it is
        /// positive: "57" gives 57 and "0" gives -1. Int32.Parse throws on text that is not a
        /// number, which is caught and logged and also gives -1.
        /// </summary>
        public static int FindManuell_TimbersOriginID(NCTreeStructW tree, int PartID)
        {
            int ID = -1;

            try
            {
                //style Manual
                if (TreeCNC.FindParent(tree, PartID, 80013) > -1
                    || TreeCNC.FindParent(tree, PartID, 80206) > -1)
                {
                    if (tree.NODE_SetAsCurrent(PartID) == false) return ID;

                    if (TreeCNC.GetAttributeBool(tree, SetString.mRoofStyleManuell) == true)
                    {
                        return PartID;
                    }
                }
                //TimberStructureManual
                else if (TreeCNC.FindParent(tree, PartID, 83000) > -1)
                {
                    if (tree.NODE_SetAsCurrent(PartID) == false) return ID;
                    // ParEdgeID is stored on the part's parent, the 83000 node holding it, not on
                    // the part.
                    int parentID = tree.NODE_GetParentID();
                    if (tree.NODE_SetAsCurrent((parentID)) == false) return ID;
                    AttributeW edgeAttribute = tree.NODE_AttribGet("ParEdgeID");
                    if (edgeAttribute == null) return ID;
                    int edgeID = Int32.Parse(edgeAttribute.cVal);
                    if (edgeID > 0)
                        ID = edgeID;
                    return ID;
                }
                return ID;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return ID;
            }
        }

        /// <summary>
        /// Returns the timbers whose machine numbers appear in filterByMachine below the first
        /// 83000 node under rootID; other 83000 nodes are not searched. A null or empty filter, or
        /// no 83000 node, gives an empty list, as does a logged error.
        /// </summary>
        public static longArrayW FindManuell_Timbers(NCTreeStructW tree, int rootID, longArrayW filterByMachine)
        {
            try
            {
                longArrayW manuallyTimbers = new longArrayW();

                if (filterByMachine == null || filterByMachine.Count < 1)
                {
                    return manuallyTimbers;
                }

                longArrayW manual_timbersNodes = tree.BOUGH_GetTreeIDArray(rootID, 83000, 83000);

                if (manual_timbersNodes != null && manual_timbersNodes.Count < 1)
                {
                    return manuallyTimbers;
                }

                // Making the 83000 node current only checks that it can be reached. The lookup
                // below works by ID.
                if (tree.NODE_SetAsCurrent(manual_timbersNodes.ItemVal(0)) == false) return manuallyTimbers;

                manuallyTimbers = tree.BOUGH_GetTreeIDArray(manual_timbersNodes.ItemVal(0), filterByMachine);

                return manuallyTimbers;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return new longArrayW();
            }
        }

        /// <summary>
        /// Moves every 80206 node under RoofStyleID to the node that ProjectData.GoToRoofLights
        /// returns for its 80004 ancestor, and returns the list of 80206 IDs. Nodes with no 80004
        /// ancestor stay where they are but are still in the list. Returns null when there is no
        /// 80206 node and an empty list after a logged error, so callers must handle both.
        /// </summary>
        public static longArrayW MoveManualRoofLightsBackToTemplateNode(NCTreeStructW tree, int RoofStyleID)
        {
            try
            {
                longArrayW manualRoofLights = tree.BOUGH_GetTreeIDArray(RoofStyleID, 80206, 80206);

                if (manualRoofLights == null || manualRoofLights.Count < 1)
                {
                    return null;
                }

                for (int i = 0; i < manualRoofLights.Count; i++)
                {
                    int roofLightID = manualRoofLights.ItemVal(i);
                    // A negative result means no 80004 ancestor, and that node is skipped.
                    int creaseID = TreeCNC.FindParent(tree, roofLightID, 80004);
                    if (creaseID >= 0)
                    {
                        int roofLightNodeId = ProjectData.GoToRoofLights(tree, creaseID);
                        tree.BOUGH_MoveLogical(roofLightNodeId, roofLightID, true);
                    }
                }

                return manualRoofLights;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return new longArrayW();
            }
        }

        /// <summary>
        /// Finds timbers numbered 10013 and 10010 in the first 83000 node under creaseID and moves
        /// each one to the node named by ParEdgeID on its parent. Returns the IDs found, whether or
        /// not they were moved, null when none were found, and an empty list on error. The emptied
        /// 83000 node is not deleted here.
        /// </summary>
        public static longArrayW MoveManualCollarsBackToTemplateNode(NCTreeStructW tree, int creaseID)
        {
            try
            {
                longArrayW findMachines = new longArrayW();
                findMachines.Add(10013);
                findMachines.Add(10010);
                
                longArrayW structureManual = FindManuell_Timbers(tree, creaseID, findMachines);
                if (structureManual == null || structureManual.Count < 1)
                {
                    return null;
                }

                for (int i = 0; i < structureManual.Count; i++)
                {
                    int ID = structureManual.ItemVal(i);

                    if (tree.NODE_SetAsCurrent(ID) == false) continue;

                    // The parent is the manual node holding the timber; ParEdgeID is read from
                    // that parent, not from the timber.
                    int parentID = tree.NODE_GetParentID();

                    if (tree.NODE_SetAsCurrent((parentID)) == false) continue;

                    AttributeW edgeAttribute = tree.NODE_AttribGet("ParEdgeID");
                    int edgeIDToMoveBackTo = -1;
                    if (edgeAttribute != null)
                    {
                        // DefaultValues.ToInt converts the text. Only a positive value moves the
                        // timber, so a timber stays where it is when its parent has no such
                        // attribute or its value is not positive.
                        edgeIDToMoveBackTo = DefaultValues.ToInt(edgeAttribute.cVal);
                        if (edgeIDToMoveBackTo > 0)
                            tree.BOUGH_MoveLogical(edgeIDToMoveBackTo, ID, true);
                    }

                }
                return structureManual;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return new longArrayW();
            }
        }

        /// <summary>
        /// Picks timber numbers from the type of raftersNodeId: the sight rafter numbers 10031 and
        /// 10032 when it is an 80211 node, and the rafter numbers 10006, 10007 and 10011 otherwise.
        /// Each match in the first 83000 node under creaseID is moved under raftersNodeId. Returns
        /// false when nothing was found and true otherwise, whatever the moves return. The emptied
        /// manual node is left in place.
        /// </summary>
        public static bool MoveManualRaftersBackToRafterNode(NCTreeStructW tree, int creaseID, int raftersNodeId)
        {
            try
            {
                longArrayW findMachines = new longArrayW();
                // Reads the machine number by ID, so the current node is not needed.
                if (tree.NODE_GetMachineNumber(raftersNodeId) == 80211)
                {
                    findMachines.Add(10031);
                    findMachines.Add(10032);
                }
                else
                {
                    findMachines.Add(10006);
                    findMachines.Add(10007);
                    findMachines.Add(10011);
                }

                longArrayW structureManual = FindManuell_Timbers(tree, creaseID, findMachines);
                if (structureManual == null || structureManual.Count < 1)
                {
                    return false;
                }

                for (int i = 0; i < structureManual.Count; i++)
                {
                    tree.BOUGH_MoveLogical(raftersNodeId, structureManual.ItemVal(i), true);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes every 83000 node under rootID together with what it holds. Returns true when at
        /// least one existed, whatever each delete returned, and false when there were none or on
        /// error.
        /// </summary>
        public static bool Delete_ManuellTimbersNode(NCTreeStructW tree, int rootID)
        {
            try
            {
                longArrayW manualTimbersNodes = tree.BOUGH_GetTreeIDArray(rootID, 83000, 83000);

                if (manualTimbersNodes == null || manualTimbersNodes.Count < 1)
                {
                    return false;
                }

                for (int j = 0; j < manualTimbersNodes.Count; j++)
                {
                    tree.BOUGH_Delete(manualTimbersNodes.ItemVal(j));
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return false;
            }
        }

        #region private_methods

        /// <summary>
        /// Finds the origin node for PartID by group. For 10006 it is the rafters node of the
        /// part's 80004 ancestor, for 10031 the sight rafters node, and for other numbers it comes
        /// from FindManuell_TimbersOriginID. It then moves every timber under the part's parent
        /// that matches the twelve-number filter to the origin and deletes that parent. One call
        /// therefore moves PartID's siblings as well, not just PartID.
        /// </summary>
        private static bool MoveManuelBackToOrigin(NCTreeStructW tree, int PartID, int machine)
        {
            try
            {
                int originID = -1;
                int creaseID = TreeCNC.FindParent(tree, PartID, 80004);
                if (machine == 10006)
                {
                    // The rafter groups need an 80004 ancestor to find their rafters node; other
                    // parts do not use creaseID.
                    if (creaseID < 0) return false;

                    originID = GetRaftersNodeID(tree, creaseID);

                }
                else if (machine == 10031)
                {
                    if (creaseID < 0) return false;

                    originID = GetRaftersNodeID(tree, creaseID, true);
                }
                else
                {
                    originID = FindManuell_TimbersOriginID(tree, PartID);
                }

                if (originID < 0) return false;
                if (tree.NODE_SetAsCurrent(PartID) == false) return false;

                int structureManuellNodeId = tree.NODE_GetParentID();

                // A part with no parent, or one already sitting directly under its origin, is left
                // alone.
                if (structureManuellNodeId < 0 || structureManuellNodeId == originID)
                {
                    return false;
                }

                // MakeRoofTimbersFilter(true) leaves out the chimney numbers, so only the twelve
                // non-chimney numbers are moved here.
                longArrayW timberNodeID = tree.BOUGH_GetTreeIDArray(structureManuellNodeId, TreeCNC_Roof.MakeRoofTimbersFilter(true));

                if (timberNodeID != null && timberNodeID.Count > 0)
                {
                    for (int i = 0; i < timberNodeID.Count; i++)
                    {
                        int ID = timberNodeID.ItemVal(i);

                        if (ID >= 0)
                        {
                            tree.BOUGH_MoveLogical(originID, ID, true);
                        }
                    }

                    // The parent is deleted only when at least one timber was found under it, and
                    // the delete result becomes the method's result.
                    return tree.BOUGH_Delete(structureManuellNodeId); ;
                }

                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Chooses between ProjectData.GoToRafters and GoToSightRafters for creaseID, and returns
        /// -1 after a logged error. MoveManuelBackToOrigin reads any negative value as no origin.
        /// </summary>
        private static int GetRaftersNodeID(NCTreeStructW tree, int creaseID, bool sightRafter = false)
        {
            try
            {
                if (sightRafter == false)
                {
                    return ProjectData.GoToRafters(tree, creaseID);
                }
                else
                {
                    return ProjectData.GoToSightRafters(tree, creaseID);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Uses the twenty-number filter, so chimney timbers are included and are later routed by
        /// MoveIndividualManuellsBackToOrigin.
        /// </summary>
        private static longArrayW FindAllManuelsFromCrease(NCTreeStructW tree, int creaseID)
        {
            try
            {
                longArrayW filter = TreeCNC_Roof.MakeRoofTimbersFilter(false);
                return FindManuell_Timbers(tree, creaseID, filter);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return new longArrayW();
            }
        }

        #endregion


        #region Other SubTree Methods

        /// <summary>
        /// Copies the IDs under StartID for machine numbers 80399 to 80450 into an intCollection.
        /// Returns an empty collection when StartID cannot be made current or on error, but null
        /// when the tree returns null, so callers must check for both.
        /// </summary>
        public static intCollection FindAllSurfaces(MDIParent Mdi, int StartID)
        {
            try
            {
                if (Mdi.NcTree.NODE_SetAsCurrent(StartID))
                {
                    longArrayW gableLongArray = new longArrayW();
                    gableLongArray = Mdi.NcTree.BOUGH_GetTreeIDArray(StartID, 80399, 80450);

                    if (gableLongArray == null) return null;

                    intCollection ids = new intCollection();

                    for (int i = 0; i < gableLongArray.Count; i++)
                    {
                        ids.Add(gableLongArray.ItemVal(i));
                    }

                    return ids;
                }

                return new intCollection();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return new intCollection();
            }
        }

        /// <summary>
        /// Works like FindAllSurfaces but only for 80469, the number IsSightRoofSurface tests for.
        /// It also returns null when the tree returns null.
        /// </summary>
        public static intCollection FindAllViewSurfaces(MDIParent Mdi, int StartID)
        {
            try
            {
                if (Mdi.NcTree.NODE_SetAsCurrent(StartID))
                {
                    longArrayW gableLongArray = new longArrayW();
                    gableLongArray = Mdi.NcTree.BOUGH_GetTreeIDArray(StartID, 80469, 80469);

                    if (gableLongArray == null) return null;

                    intCollection ids = new intCollection();

                    for (int i = 0; i < gableLongArray.Count; i++)
                    {
                        ids.Add(gableLongArray.ItemVal(i));
                    }

                    return ids;
                }

                return new intCollection();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return new intCollection();
            }
        }

        /// <summary>
        /// Collects the 80004 IDs under StartID. Unlike the two methods above, a null array from
        /// the tree gives an empty collection rather than null.
        /// </summary>
        public static intCollection FindAllCreases(MDIParent Mdi, int StartID)
        {
            try
            {
                if (Mdi.NcTree.NODE_SetAsCurrent(StartID))
                {
                    longArrayW gableLongArray = new longArrayW();
                    gableLongArray = Mdi.NcTree.BOUGH_GetTreeIDArray(StartID, 80004, 80004);

                    if (gableLongArray == null)
                        return new intCollection();

                    intCollection ids = new intCollection();

                    for (int i = 0; i < gableLongArray.Count; i++)
                    {
                        ids.Add(gableLongArray.ItemVal(i));
                    }

                    return ids;
                }

                return new intCollection();
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return new intCollection();
            }
        }



        #endregion


        #region RoofLights Timber Methods

        /// <summary>
        /// Replaces RoofLightID with the result of FindParent for 80206 and stops with false when
        /// that is negative. It moves the node to the node that ProjectData.GoToRoofLights returns
        /// for the node's 80004 ancestor. The node's former parent is deleted only after a
        /// successful move.
        /// </summary>
        public static bool MoveManuelRoofLightBackToOrigin(NCTreeStructW tree, int RoofLightID)
        {
            try
            {
                RoofLightID = TreeCNC.FindParent(tree, RoofLightID, 80206);
                if (RoofLightID < 0) return false;

                int creaseID = TreeCNC.FindParent(tree, RoofLightID, 80004);
                if (creaseID < 0) return false;

                int originID = ProjectData.GoToRoofLights(tree, creaseID);
                if (originID < 0) return false;

                if (tree.NODE_SetAsCurrent(RoofLightID) == false) return false;

                // The former parent is read before the move; it is the node deleted afterwards.
                int structureManuellNodeId = tree.NODE_GetParentID();

                // && short-circuits: the parent is deleted only when the move reported success and
                // a parent was found.
                if (tree.BOUGH_MoveLogical(originID, RoofLightID, true) && structureManuellNodeId > -1)
                {
                    return tree.BOUGH_Delete(structureManuellNodeId);
                }

                return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds 44000 and 44002 to filter group 1 when 44000 is missing. When the group is hidden,
        /// it switches the group on for both numbers, and it redraws only on change. It has no
        /// try/catch, so exceptions reach the caller. ShowRoofOpenings is called afterwards when
        /// showOpenings is true, even if the filter is null, since it checks the filter itself.
        /// </summary>
        public static void ShowRoofLights(MDIParent mdi, bool showOpenings)
        {
            if (mdi.project.mFilter != null)
            {
                bool redraw = false;
                if (mdi.project.mFilter.Find(1, 44000) == false)
                {
                    mdi.project.mFilter.AddFilter(1, 44000);
                    mdi.project.mFilter.AddFilter(1, 44002);
                    redraw = true;
                }
                if (mdi.project.mFilter.GetShow(1) == false)
                {
                    mdi.project.mFilter.SetShow(1, true, 44000);
                    mdi.project.mFilter.SetShow(1, true, 44002);
                    redraw = true;
                }
                if (redraw)
                {
                    mdi.SetButtons();
                    mdi.view.UpdateSolidModel(false);
                }

            }
            if (showOpenings)
            {
                ShowRoofOpenings(mdi);
            }
        }
        /// <summary>
        /// Uses the same pattern for 80456, 80457 and 80458 in group 1. Only 80456 is tested for
        /// presence, so the other two are added together with it.
        /// </summary>
        public static void ShowRoofOpenings(MDIParent mdi)
        {
            if (mdi.project.mFilter != null)
            {
                bool redraw = false;
                if (mdi.project.mFilter.Find(1, 80456) == false)
                {
                    mdi.project.mFilter.AddFilter(1, 80456);
                    mdi.project.mFilter.AddFilter(1, 80457);
                    mdi.project.mFilter.AddFilter(1, 80458);
                    redraw = true;
                }
                if (mdi.project.mFilter.GetShow(1) == false)
                {
                    mdi.project.mFilter.SetShow(1, true, 80456);
                    mdi.project.mFilter.SetShow(1, true, 80457);
                    mdi.project.mFilter.SetShow(1, true, 80458);
                    redraw = true;
                }
                if (redraw)
                {
                    mdi.SetButtons();
                    mdi.view.UpdateSolidModel(false);
                }

            }
        }

        #endregion


        /// <summary>
        /// Switches filter group 1 on and adds 80461, redrawing the solid model if either call
        /// returns true. Unlike the other show methods, it does not call SetButtons.
        /// </summary>
        public static void ShowTileSurface(MDIParent parent)
        {
            bool redraw = false;

            if (parent.project.mFilter != null)
            {
                redraw = parent.mProject.mFilter.SetShow(1, true);
                // AddFilter sits on the left of ||, so it always runs. With redraw first, a true
                // result from SetShow would skip adding 80461.
                redraw = parent.mProject.mFilter.AddFilter(1, 80461) || redraw;
            }

            if (redraw)
            {
                parent.view.UpdateSolidModel(false);
            }
        }

        /// <summary>
        /// Reads the sight roof flag from node creaseID, and returns false when that node cannot be
        /// made current.
        /// </summary>
        public static bool IsSightRoof(NCTreeStructW tree, int creaseID)
        {
            if (tree.NODE_SetAsCurrent(creaseID) == false)
                return false;
            return TreeCNC.GetAttributeBool(tree, RoofCreaseW.SSightRoof());
        }

        public static bool IsSightRoofEdge(NCTreeStructW tree, int edgeID)
        {
            // True when edgeID has an 80469 ancestor, the same number IsSightRoofSurface tests
            // for.
            return tree.NODE_FindParent(edgeID, 80469) >= 0;
        }

        /// <summary>
        /// Compares only the node's own machine number with 80469; an ancestor with that number
        /// does not count.
        /// </summary>
        public static bool IsSightRoofSurface(NCTreeStructW tree, int surfaceId)
        {
            if (tree.NODE_GetMachineNumber(surfaceId) == 80469)
                return true;
            return false;
        }

        /// <summary>
        /// Reads sight rafter height, width and distance from node creaseID. All three out values
        /// are set to 0 first, so they stay 0 when the node cannot be made current, and the return
        /// value shows whether they were read.
        /// </summary>
        public static bool GetSightRafterDimensionAndDistance(int creaseID, NCTreeStructW tree, out double width, out double height, out double distance)
        {
            width = 0;
            height = 0;
            distance = 0;
            try
            {
                if (tree.NODE_SetAsCurrent(creaseID) == false)
                    return false;

                height = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterHeight());
                width = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterWidth());
                distance = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SSightRafterDistance());
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }

            return false;
        }

        /// <summary>
        /// Walks up from id to its nearest 80101 or 80102 ancestor. If that node has an 80200
        /// ancestor, it walks up once more from there to the next 80101 or 80102. Returns true when
        /// the node it reaches has any 80469 node below it. An id of -1 gives false at once.
        /// </summary>
        public static bool IsSightRoofSelected(NCTreeStructW tree, int id)
        {
            try
            {
                if (id == -1)
                    return false;

                longArrayW gableAndHipLongArray = new longArrayW();
                gableAndHipLongArray.Add(80101);
                gableAndHipLongArray.Add(80102);

                int gableOrHipID = tree.NODE_FindParent(id, gableAndHipLongArray);
                // EdgeTyp is the 80200 ancestor of the first node found; -1 means there is none,
                // and that first node is kept.
                int EdgeTyp = tree.NODE_FindParent(gableOrHipID, 80200);
                if (EdgeTyp != -1)
                    gableOrHipID = tree.NODE_FindParent(EdgeTyp, gableAndHipLongArray);

                longArrayW SightLongArray = tree.BOUGH_GetTreeIDArray(gableOrHipID, 80469, 80469);
                return SightLongArray != null && SightLongArray.Count > 0;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when node id itself has machine number 80416; an id of -1 is rejected
        /// before the tree is queried.
        /// </summary>
        public static bool IsCurvedSurfaceSelected(NCTreeStructW tree, int id)
        {
            try
            {
                if (id == -1)
                    return false;

                if (tree.NODE_GetMachineNumber(id) == 80416)
                {
                    return true;
                }
               
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }
    }
}

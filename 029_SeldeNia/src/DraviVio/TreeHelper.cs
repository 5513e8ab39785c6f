/*
 * Static helpers that read data from an NCTreeStructW: node IDs filtered by machine number, layer
 * or name, parent lookups, box length, parameters, attributes and point movements. Almost every
 * method first selects a node with NODE_SetCurrent or NODE_SetAsCurrent and then reads from the
 * tree's current node, so each call leaves that node selected for whoever uses the tree next.
 * Failures never reach the caller: exceptions go to Globals.AddError and a fixed fallback value
 * (-999, -1, 0, empty string, empty array or null) is returned. The 3D wall region builds on
 * GetParent, GetAttLong and GetTreeIDsByName.
 */
using System;
using System.Collections.Generic;
using MCppLink;
using BeaverDll;
using BeaverDll.Common;
using VelveRix;
using IHrbWall = VelveRix.IHrbWall;

namespace SeldeNia.DraviVio
{
    public class TreeHelper
    {
        /// <summary>
        /// Node ID used as the start of the whole tree when searching by machine number.
        /// </summary>
        public const int ROOT = 0;

        #region Constructor

        public TreeHelper()
        {

        }

        #endregion

        /// <summary>
        /// Get the treeID's of an structure for a special machine number filter in a Layer
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="LayerID"></param>
        /// <param name="machineFilter"></param>
        /// <returns></returns>
        public static longArrayW treeIDsFromLayer(NCTreeStructW tree, int LayerID, longArrayW machineFilter)
        {
            // Returned on every path, including early exits and exceptions, so callers get an
            // empty array rather than null.
            longArrayW ret = new longArrayW();
            try
            {
                // With no machine numbers to match, no search is made.
                if (machineFilter == null || machineFilter.Count < 1)
                    return ret;
                if (!tree.NODE_SetAsCurrent(ROOT))
                    return ret;
                // The whole tree is searched from ROOT, and the results are then narrowed to one
                // layer. For example, filter {40003} giving IDs 5, 9 and 12 with layer numbers 1,
                // 2 and 1, and LayerID 1, returns 5 and 12.
                longArrayW ids = tree.BOUGH_GetTreeIDArray(ROOT, machineFilter);
                if (ids == null || ids.Count < 1)
                    return ret;
                for (int i = 0; i < ids.Count; i++)
                {
                    int tID = ids.ItemVal(i);
                    // Each candidate must be made current before its layer number can be read; IDs
                    // that cannot be selected are skipped.
                    if (!tree.NODE_SetAsCurrent(tID))
                        continue;
                    if (LayerID == tree.NODE_GetLayerNumber())
                        ret.Add(tID);
                }
                return ret;
            }
            catch (Exception e)
            {
                // Anything collected before the exception is still returned.
                Globals.AddError(e);
                return ret;
            }
        }

        /// <summary>
        /// returns the array of tree id's inside the root for the given machine number filter
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="rootID"></param>
        /// <param name="machineFilter"></param>
        /// <returns></returns>
        public static longArrayW treeIDsByMachine(NCTreeStructW tree, int rootID, longArrayW machineFilter)
        {
            // This empty array is returned only on early exits or an exception; on success it is
            // replaced by whatever array the tree returns.
            longArrayW ret = new longArrayW();

            try
            {
                // machine filter is needed
                if (machineFilter == null || machineFilter.Count<1)
                    return ret;

                // try to set the node with the ID
                if (!tree.NODE_SetCurrent(rootID))
                    return ret;

                // get the array
                ret = tree.BOUGH_GetTreeIDArray(rootID, machineFilter);

                // The search runs from rootID, not ROOT, so only nodes below the given node are
                // found.
                return ret;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return ret;
            }
        }

        #region Treehelper for 3D Wall


        /// <summary>
        /// Get the ID Id of the parent story node of the actual node
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="NodeID"></param>
        /// <param name="StoreyName"></param>
        /// <returns></returns>
        public static int GetParentStoreyID(NCTreeStructW tree, int NodeID, out string StoreyName)
        {
            // Assigned before the try so the out parameter is set on every path; it stays empty
            // unless the parent node can be selected.
            StoreyName = "";
            try
            {
                int iParentNodeId = -1;

                // Searches upward with machine number 80001; a failed search gives -1, which is
                // then passed to NODE_SetCurrent.
                iParentNodeId = GetParent(tree, NodeID, 80001);
                if (!tree.NODE_SetCurrent(iParentNodeId))
                    return -1;

                // The parent is current after the check above, so its own name is read.
                StoreyName = tree.NODE_GetName();

                return iParentNodeId;

            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return -1;
            }

        }


        /// <summary>
        /// Get the ID Id of the parent building section node of the actual node
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="NodeID"></param>
        /// <param name="BuildSecName"></param>
        /// <returns></returns>
        public static int GetParentBuildingSectionID(NCTreeStructW tree, int NodeID, out string BuildSecName)
        {
            // Set first so the out parameter is assigned even when the lookup fails.
            BuildSecName = "";
            try
            {
                int iParentNodeId = -1;
                // Same pattern as GetParentStoreyID, using machine number 80002.
                iParentNodeId = GetParent(tree, NodeID, 80002);
                if (!tree.NODE_SetCurrent(iParentNodeId))
                    return -1;

                BuildSecName = tree.NODE_GetName();


                return iParentNodeId;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return -1;
            }

        }


        /// <summary>
        /// Get the first Parent of the actual Node with the machine number
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="nodeID"></param>
        /// <param name="MachNo"></param>
        /// <returns></returns>
        public static int GetParent(NCTreeStructW tree, int nodeID, int MachNo)
        {
            try
            {
                int parentNodeID = -1;
                // The start node must be selectable; otherwise -1 is returned without searching.
                if (!tree.NODE_SetCurrent(nodeID))
                    return parentNodeID;

                // The same machine number is passed for both of the search's number arguments.
                parentNodeID = tree.NODE_FindParent(nodeID, MachNo,MachNo);
                return parentNodeID;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return -1;
            }
        }


        /// <summary>
        /// Get the double value of a parameter of the node
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="NodeID"></param>
        /// <param name="paraName"></param>
        /// <returns></returns>
        private static double GetNodeParaDbl(NCTreeStructW tree, int NodeID, string paraName)
        {
            // Shared by GetNodeWidth and GetNodeHeight; -999 is returned both when the node cannot
            // be selected and when the parameter is missing.
            try
            {
                if (!tree.NODE_SetCurrent(NodeID))
                    return -999;

                ParameterW para = tree.NODE_ParameterGet(paraName);
                if (para != null)
                    return para.dVal;

                return -999;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return -999;
            }


        }


        /// <summary>
        /// Returns the length of a structure Item
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="iNodeID"></param>
        /// <returns></returns>
        public static double GetNodeLength(NCTreeStructW tree, int iNodeID)
        {
            try
            {
                // Uses NODE_SetAsCurrent, like treeIDsFromLayer, rather than NODE_SetCurrent.
                if (!tree.NODE_SetAsCurrent(iNodeID))
                    return -999;

                XYZW ptMin = new XYZW(0, 0, 0);
                XYZW ptMax = new XYZW(0, 0, 0);
                double dLength = -999.0;

                // NODE_GetBox fills the two points; only the X extent is used. For example, a box
                // from X 100 to X 2600 gives 2500. If no box is returned, -999 is kept.
                if (tree.NODE_GetBox(true, ptMin, ptMax))
                    dLength = ptMax.GetX() - ptMin.GetX();

                return dLength;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return -999;
            }

        }


        /// <summary>
        /// Returns the Width of a node
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="iNodeID"></param>
        /// <returns></returns>
        public static double GetNodeWidth(NCTreeStructW tree, int iNodeID)
        {
            // Reads the parameter named "WY"; -999 marks a missing node or parameter.
            return GetNodeParaDbl(tree, iNodeID, "WY");
        }

        /// <summary>
        /// Returns the Height of a node
        /// </summary>
        /// <param name="tree">The structure</param>
        /// <param name="NodeID">The node id</param>
        /// <returns>The Height</returns>
        public static double GetNodeHeight(NCTreeStructW tree, int NodeID)
        {
            // Reads the parameter named "HZ", with the same -999 fallback.
            return GetNodeParaDbl(tree, NodeID, "HZ");
        }


        /// <summary>
        /// Returns 0 for an unselectable node, a missing "Cnt" attribute, or text that int.Parse
        /// rejects; each case ends as the same 0.
        /// </summary>
        public static int GetNodeCnt(NCTreeStructW tree, int NodeID)
        {
            try
            {
                if (!tree.NODE_SetCurrent(NodeID))
                    return 0;

                AttributeW att = tree.NODE_AttribGet("Cnt");
                if (att != null)
                    return int.Parse(att.cVal);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Reads any attribute as raw text; a missing node, a missing attribute or an exception all
        /// give string.Empty.
        /// </summary>
        public static string GetAttString(NCTreeStructW tree, int NodeID, string attName)
        {
            try
            {
                if (!tree.NODE_SetCurrent(NodeID))
                    return string.Empty;

                AttributeW att = tree.NODE_AttribGet(attName);
                if (att != null)
                {
                    return att.cVal;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return string.Empty;
            }

            return string.Empty;
        }
        /// <summary>
        /// Returns the material name
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="NodeID"></param>
        /// <returns></returns>
        public string GetNodeMaterial(NCTreeStructW tree, int NodeID)
        {
            try
            {
                return GetAttString(tree, NodeID, "Material");
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return string.Empty;
            }

        }

        /// <summary>
        /// Converts the attribute's text to int; -1 is returned for an unselectable node, a missing
        /// attribute or text that cannot be converted.
        /// </summary>
        public static int GetAttLong(NCTreeStructW tree, int NodeID, string attName)
        {
            try
            {
                if (!tree.NODE_SetCurrent(NodeID))
                    return -1;

                AttributeW att = tree.NODE_AttribGet(attName);
                if (att != null)
                    return Convert.ToInt32(att.cVal);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

            return -1;
        }

        /// <summary>
        /// The fallbacks differ: -1 when the node cannot be selected, 0 when the attribute is
        /// missing or conversion fails.
        /// </summary>
        public static double GetAttDouble(NCTreeStructW tree, int NodeID, string attName)
        {
            try
            {
                if (!tree.NODE_SetCurrent(NodeID))
                    return -1;

                AttributeW att = tree.NODE_AttribGet(attName);
                if (att != null)
                    return Convert.ToDouble(att.cVal);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

            return 0;
        }

        public static double GetParameter(NCTreeStructW tree, int NodeID, string paraName)
        {
            try
            {
                // Unlike the other readers, the result of selecting the node is not tested before
                // the parameter is read.
                tree.NODE_SetCurrent(NodeID);

                ParameterW para = tree.NODE_ParameterGet(paraName);
                if (para != null)
                    return para.dVal;

                // A missing parameter gives 0 here, while GetNodeParaDbl gives -999 for the same
                // case.
                return 0;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return 0;
            }

        }

        /// <summary>
        /// Maps machine numbers to wall layer types. Numbers without a case, such as 40005, fall
        /// through to Z_None.
        /// </summary>
        public static IHrbWall.eILayerTypes LayerTypeFromMachineNumber(int MachNo)
        {
            try
            {
                IHrbWall.eILayerTypes Typ = IHrbWall.eILayerTypes.Z_None;

                switch(MachNo)
                {
                    case 40001:
                        return IHrbWall.eILayerTypes.Z_Point;
                        
                    case 40002:
                        return IHrbWall.eILayerTypes.Z_Line;

                    case 40003:
                        return IHrbWall.eILayerTypes.Z_Wall;
                        
                    case 40004:
                        return IHrbWall.eILayerTypes.Z_Opening;
                        
                    case 40007:
                        return IHrbWall.eILayerTypes.Z_Layer;

                    case 40006:
                        return IHrbWall.eILayerTypes.Z_Reference;
                    case 40008:
                        return IHrbWall.eILayerTypes.Z_Snap;
                }

                return Typ;
                
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return IHrbWall.eILayerTypes.Z_None;
            }

        }

        /// <summary>
        /// Rounds with Math.Round, which rounds midpoints to the even neighbour (2.5 with 0 digits
        /// gives 2). A digits value outside 0–15 makes Math.Round throw; the catch then returns val
        /// unrounded.
        /// </summary>
        public static double Round87(double val, int digits)
        {
            try
            {
                double ret = 0;
                ret = System.Math.Round(val, digits);
                return ret;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return val;
            }
        }
        /// <summary>
        /// Get the last WallNumber
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="wallID"></param>
        /// <returns></returns>
        public static int GetLastWallNumber(NCTreeStructW tree, int wallID)
        {
            try
            {
                // Finds the parent with machine number 80002, then collects all nodes with machine
                // number 41010 below it.
                int storeyID = tree.NODE_FindParent(wallID, 80002);
                longArrayW treeIds = tree.BOUGH_GetTreeIDArray(storeyID, 41010, 41010);
                if (treeIds != null && treeIds.Count > 0)
                {
                    // Starting at 0 means a wall whose "WandNr" cannot be read (GetAttLong gives
                    // -1) never lowers the result. For example, numbers 3, -1 and 7 give 7, and no
                    // walls give 0.
                    int MaxWall = 0;
                    for (int i = 0; i < treeIds.Count; i++)
                    {
                        int nr = GetAttLong(tree, treeIds.ItemVal(i), "WandNr");
                        MaxWall = System.Math.Max(MaxWall, nr);
                    }
                    return MaxWall;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return 0;
        }


        /// <summary>
        /// Overloaded method if the point movement in Y dimension is not required
        /// </summary>
        /// <param name="dMoveX"></param>
        /// <param name="dMoveZ"></param>
        /// <param name="nodeID"></param>
        /// <param name="tree"></param>
        public static void GetPointMovements(ref double dMoveX, ref double dMoveZ, int nodeID, NCTreeStructW tree)
        {
            try
            {
                // assign the point node
                if (!tree.NODE_SetAsCurrent(nodeID))
                    return;

                // get the movement values
                int movementCount = tree.NODE_MovementGetCnt();
                MovementW Movement = null;

                // With exactly two movements the second (index 1) is used; any other count,
                // including zero or one, reads index 0.
                if (movementCount == 2)
                {
                    Movement = tree.NODE_MovementGet(1);
                }
                else
                {
                    Movement = tree.NODE_MovementGet(0);
                }

                if (Movement != null)
                {
                    // Type 2 leaves the caller's values untouched.
                    if (Movement.lTyp == 2) // Assignment for movemnet Locked as 2
                        return;

                    dMoveX = Movement.dValX;
                    dMoveZ = Movement.dValZ;
                }
               
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }



        /// <summary>
        /// Overloaded method along Y dimension
        /// </summary>
        /// <param name="dMoveX"></param>
        /// <param name="dMoveY"></param>
        /// <param name="dMoveZ"></param>
        /// <param name="nodeID"></param>
        /// <param name="tree"></param>
        public static void GetPointMovements(ref double dMoveX, ref double dMoveY, ref double dMoveZ, int nodeID, NCTreeStructW tree)
        {
            try
            {
                // assign the point node
                if (!tree.NODE_SetAsCurrent(nodeID))
                    return;

                // get the movement values
                int movementCount = tree.NODE_MovementGetCnt();
                MovementW Movement = null;

                if (movementCount == 2)
                {
                    Movement = tree.NODE_MovementGet(1);
                }
                else
                {
                    Movement = tree.NODE_MovementGet(0);
                }

                if (Movement != null)
                {
                    if (Movement.lTyp == 2) // Assignment for movemnet Locked as 2
                        return;

                    dMoveX = Movement.dValX;
                    dMoveY = Movement.dValY;
                    dMoveZ = Movement.dValZ;
                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Collects the IDs of direct children of the layer whose names match five resource
        /// strings, in the fixed order CornerStud1, ExtraStud1, CornerStud2, ExtraStud2,
        /// ConnectionStud. Returns null rather than an empty list when nothing matches or an
        /// exception occurs.
        /// </summary>
        public static List<int> GetCornerStuds(NCTreeStructW tree, int layerID, Plugin plug)
        {
            try
            {
                // Without a plugin, a Plugin(0) is created only to look up the resource names.
                if (plug == null)
                    plug = new Plugin(0);

                List<int> studIDs = new List<int>();

                // GetTreeIDsByName returns null when no child matches, so every result is
                // null-checked before its IDs are added.
                List<int> temp = GetTreeIDsByName(tree, layerID, plug.GetStringFromResMan("CornerStud1"));
                if (temp != null)
                {
                    foreach (int id in temp)
                        studIDs.Add(id);
                }

                temp = GetTreeIDsByName(tree, layerID, plug.GetStringFromResMan("ExtraStud1"));
                if (temp != null)
                {
                    foreach (int id in temp)
                        studIDs.Add(id);
                }


                temp = GetTreeIDsByName(tree, layerID, plug.GetStringFromResMan("CornerStud2"));
                if (temp != null)
                {
                    foreach (int id in temp)
                        studIDs.Add(id);
                }

                temp = GetTreeIDsByName(tree, layerID, plug.GetStringFromResMan("ExtraStud2"));
                if (temp != null)
                {
                    foreach (int id in temp)
                        studIDs.Add(id);
                }

                temp = GetTreeIDsByName(tree, layerID, plug.GetStringFromResMan("ConnectionStud"));
                if (temp != null)
                {
                    foreach (int id in temp)
                        studIDs.Add(id);
                }

                // An empty result is turned into null at the end of the method.
                if (studIDs.Count > 0)
                    return studIDs;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }


        /// <summary>
        /// Scans only the direct children (clients) of layerID and compares names exactly and
        /// case-sensitively; returns null when the layer cannot be selected, nothing matches, or an
        /// exception occurs.
        /// </summary>
        public static List<int> GetTreeIDsByName(NCTreeStructW tree, int layerID, string name)
        {
            try
            {
                if (tree.NODE_SetCurrent(layerID))
                {
                    
                    // The child count is read while the layer is current, before the loop changes
                    // the selection.
                    int nodeCount = tree.NODE_ClientGetCnt();
                    List<int> ids = new List<int>();

                    for (int i = 0; i < nodeCount; i++)
                    {
                        // Selecting a child makes it the current node, so the layer has to be
                        // selected again before each next child is chosen by index.
                        tree.NODE_SetCurrent(layerID);
                        tree.NODE_ClientSetAsCurrent(i);

                        if (tree.NODE_GetName() == name)
                            ids.Add(tree.NODE_GetCurrentID());
                    }

                    if (ids.Count > 0)
                        return ids;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        #endregion
    }
}

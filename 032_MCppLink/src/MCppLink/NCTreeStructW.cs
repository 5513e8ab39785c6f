/*
 * Wraps a native tree handle, m_pTree, that holds nodes, joints, solids and CNC data, and lets
 * managed callers address nodes by integer IDs. Most members are thin pass-throughs: they check
 * the handle, call the matching native function, keep the wrapper reachable with GC.KeepAlive and
 * turn the reply into a bool, int or string, with a neutral value when there is no handle. The
 * other members work on the managed NcTreeStore reached through S. There, nodes carry matrices,
 * attributes, parameters, movements, plate polygons and face points, and the current node, current
 * parent, current joint, selected type and pending parameters are shared between calls. Placing a
 * component needs a type selected first, then its parameters set, then the place call; errors from
 * XML saving and loading join the static native error list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

#pragma warning disable CS1572, CS1573, CS1574, CS1580, CS1581, CS1584, CS1587, CS1589  // Missing constructs in XML docs.
#pragma warning disable CS8073  // Unnecessary null comparison.

namespace MCppLink
{
    /// <summary>
    /// The twin to the ncTreeStructu.cs -- the C++ variant.
    /// Notice: It has no Get!!! methods, because Point3 has a constructor that can be used instead.
    /// Furthermore many redundant methods are left out.
    /// </summary>
    public unsafe partial class NCTreeStructW : IDisposable
    {
        /// <summary>
        /// Values for the boolean argument of SOLID_DoBooelean and the typ of
        /// NODE_SetBoolOperation; both hand the integer through unchanged, so these constants only
        /// name the values.
        /// </summary>
        public const int BOOL_NOTHING = 0;
        public const int BOOL_DIFFERENCE = 1;
        public const int BOOL_UNION = 2;
        public const int BOOL_INTERSECTION = 3;

        /// <summary>
        /// Handle of the tree's node store (NcTreeStore), owned by this wrapper. Every member checks it for null first and then
        /// returns a neutral value (false, 0, -1 or null) instead of calling into native code.
        /// </summary>
        private CNCTreeStruct* m_pTree;

        /// <summary>
        /// The error list is static, shared by all instances and not tied to one tree; SaveAsXML
        /// and LoadFromXML add their exception messages to it through AddError, and
        /// ErrorListGetItem copies the native TCHAR text into a managed string.
        /// </summary>
        public static void ErrorListClear() { ClearError(); }
        public static int ErrorListGetCnt() { return GetErrorCnt(); }
        public static string ErrorListGetItem(int index) { return StringW.ConvertTCHAR(GetError(index)); }

        /// <summary>
        /// Without a handle these three return false or 0; GetGenLevel takes an item index, while
        /// BOUGH_SetGenLevel further down writes mGenLevel on the managed nodes.
        /// </summary>
        public bool AddGenLevel(int level) { if (m_pTree == null) return false; bool isTrue = NODE_AddGenLevel(m_pTree, level); GC.KeepAlive(this); return isTrue; }
        public int GetGenLevel(int lItem) { if (m_pTree == null) return 0; int val = NODE_GetGenLevel(m_pTree, lItem); GC.KeepAlive(this); return val; }
        public bool ClearGenLevels() { if (m_pTree == null) return false; bool isTrue = NODE_ClearGenLevels(m_pTree); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Delegates with wait set to true; the two-argument overload is the one that writes.
        /// </summary>
        public bool SaveAsXML(string FileName) { return SaveAsXML(FileName, true); }

        /// <summary>
        /// Asks the native side through CheckIfFileWriting; without a handle it reports false.
        /// </summary>
        public bool IsFileWriting() { if (m_pTree == null) return false; bool isTrue = CheckIfFileWriting(m_pTree); GC.KeepAlive(this); return isTrue; }

        // wait until a file is ready to read
        public void WaitForFileInUse(string FileName)
        {
            // Polls the modules loaded into this process, not open file handles. The loop ends
            // only when a full pass finds no module whose ModuleName equals FileName, so FileName
            // must be a bare module file name, and the call blocks for as long as such a module
            // stays loaded.
            Process process = System.Diagnostics.Process.GetCurrentProcess();
            // Somebody else or we are just writing to this file ?
            for (bool FileNotClose = true; FileNotClose; )
            {
                // Reset at the start of each pass; it stays false, and the loop ends, only when
                // the scan below completes without a match.
                FileNotClose = false;
                // Refresh drops the cached process information so that Modules is read again;
                // without it every pass would see the same module list and a match would repeat
                // forever.
                process.Refresh();
                foreach (ProcessModule module in process.Modules)
                {
                    // Plain string equality, so "Tree.dll" and "tree.dll" differ, and a full path
                    // never equals a ModuleName.
                    if (module.ModuleName == FileName)
                    {
                        FileNotClose = true; // Warten, bis die Datei wieder zu ist
                        // Blocks the calling thread for one second on each pass that finds a
                        // match.
                        Thread.Sleep(1000);
                        // Leaves the scan so that the next pass starts over with a refreshed
                        // module list.
                        break; // nochmal von vorne beginnen
                    }//if
                }//foreach
            }//for
        }


        /// <summary>
        /// Returns true whenever a handle exists, whatever the native SetNCPlacementType does with
        /// bLocal; only a missing handle gives false.
        /// </summary>
        public bool SetPlacingTyp(bool bLocal) { if (m_pTree == null) return false; SetNCPlacementType(m_pTree, bLocal); GC.KeepAlive(this); return true; }

        /// <summary>
        /// The native value arrives in a double and the int cast truncates it toward zero, so 41.9
        /// would come back as 41; -1 means there is no handle.
        /// </summary>
        public int GetLastID() { if (m_pTree == null) return -1; double val = GetBoughLastID(m_pTree); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// Same double-to-int truncation as GetLastID; -1 without a handle.
        /// </summary>
        public int GetCntIDs() { if (m_pTree == null) return -1; double val = NODE_GetCntElemSource(m_pTree); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// Passes lSrcID and lNextID to the native call that changes the IDs and moves the nodes;
        /// false without a handle.
        /// </summary>
        public bool MoveIDs(int lSrcID, int lNextID) { if (m_pTree == null) return false; bool isTrue = BOUGH_ChangeIDsAndMoveNodes(m_pTree, lSrcID, lNextID); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// IDoffset goes to the native side unchanged; the result is truncated to int, and -1 comes
        /// back without a handle.
        /// </summary>
        public int GetMinID(int IDoffset) { if (m_pTree == null) return -1; double val = BOUGH_GetMinID(m_pTree, IDoffset); GC.KeepAlive(this); return (int)val; }
        public bool RenovateIDs() { if (m_pTree == null) return false; bool isTrue = BOUGH_ChangeIDs(m_pTree); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// Returns the native int directly, without the double step; JOINT_Create further down
        /// takes its IDs from the managed store's NewID instead.
        /// </summary>
        public int CreateNewID() { if (m_pTree == null) return -1; int intValue = BOUGH_IDCreateNew(m_pTree); GC.KeepAlive(this); return intValue; }

        /// <summary>
        /// Counts of the native standard visualisation materials and standard materials. Both give
        /// 0, not -1, without a handle, so a caller cannot tell an empty library from a missing
        /// tree.
        /// </summary>
        public int StandardVisuMatGetCnt() { if (m_pTree == null) return 0; int iCount = NODE_StandardVisuMatGetCnt(m_pTree); GC.KeepAlive(this); return iCount; }
        public int StandardMaterialGetCnt() { if (m_pTree == null) return 0; int iCount = NODE_StandardMaterialGetCnt(m_pTree); GC.KeepAlive(this); return iCount; }

        //
        // SOLID computation
        //

        public bool SOLID_Compute(int lRoot, bool turbo) { try { if (m_pTree == null) return false; bool val = NODE_SolidCompute(m_pTree, lRoot, turbo); GC.KeepAlive(this); return val; } catch (Exception exception) { string s = exception.Message; } GC.KeepAlive(this); return false; }
        /// <summary>
        /// Same as the two-argument overload with turbo true. A managed exception thrown during the
        /// call is caught and reported as false, so no exception leaves this method.
        /// </summary>
        public bool SOLID_Compute(int lRoot) { try { if (m_pTree == null) return false; bool val = NODE_SolidCompute(m_pTree, lRoot, true); GC.KeepAlive(this); return val; } catch (Exception exception) { string s = exception.Message; } GC.KeepAlive(this); return false; }

        /// <summary>
        /// Returns the native int as it is; 0 without a handle.
        /// </summary>
        public int SOLID_ComputeOtherwise() { if (m_pTree == null) return 0; int val = NODE_ChildsAreSolidCompute(m_pTree); GC.KeepAlive(this); return val; }

        /// <summary>
        /// lRootID names the bough handed to the native area computation; false without a handle.
        /// </summary>
        public bool SOLID_ComputeAreas(int lRootID) { if (m_pTree == null) return false; bool isTrue = NODE_CompAreasFromBough(m_pTree, lRootID); GC.KeepAlive(this); return isTrue; }


        //
        // SOLID COLLECTION
        //
        public int SOLID_CollectionCreate(int lRoot) { if (m_pTree == null) return -1; int val = NODE_SolidCollectionCreate(m_pTree, lRoot); GC.KeepAlive(this); return val; }
        /// <summary>
        /// Solid must not be null, because its GetDataPtr is read before the native call and a null
        /// Solid throws NullReferenceException. item is a position in the solid collection, which
        /// SOLID_GetTreeID maps to a node ID.
        /// </summary>
        public bool SOLID_CollectionGetItem(int item, SurfaceSolidW Solid) { if (m_pTree == null) return false; bool isTrue = NODE_SolidCollectionGetItem(m_pTree, item, Solid.GetDataPtr()); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// Builds the collection's materials on the native side and returns the native count; 0
        /// without a handle.
        /// </summary>
        public int SOLID_CollectionCreateMaterials() { if (m_pTree == null) return 0; int val = NODE_SolidCollectionCreateMaterials(m_pTree); GC.KeepAlive(this); return val; }
        /// <summary>
        /// 0 without a handle, the same value an empty collection gives.
        /// </summary>
        public int SOLID_CollectionGetCntMaterials() { if (m_pTree == null) return 0; int val = NODE_SolidCollectionGetCntMaterials(m_pTree); GC.KeepAlive(this); return val; }
        /// <summary>
        /// iMat is passed to the native call unchanged; false without a handle.
        /// </summary>
        public bool SOLID_GetTextureOffset(int iMat) { if (m_pTree == null) return false; bool isTrue = NODE_GetTextureOffset(m_pTree, iMat); GC.KeepAlive(this); return isTrue; }


        //
        // pTessOPtions must no be null!!!!
        //

        public bool SOLID_Tessel(int item, TesselSolidObjW TessObj) { if (m_pTree == null) return false; unsafe { void* pSolid = NODE_SolidCollectionGetPointer(m_pTree, item); if (pSolid == null) { GC.KeepAlive(this); return false; } void* pMaterial = NODE_SolidCollectionGetMaterialPointer(m_pTree, item); var pTessPar = (CGluTessAreaObj*)TessObj.GetDataPtr(); if (pTessPar == null) { GC.KeepAlive(this); return false; } TessObj.SetFilterNumber(SOLID_GetMachineNumber(item)); TessObj.SetLayerNumber(SOLID_GetLayerNumber(item)); TessObj.SetWallLayerNumber(SOLID_GetWallLayerNumber(item)); byte SolidSharp = (byte)((SOLID_GetSharp(item) == 0) ? 0 : 1); TessObj.SetSharp(SolidSharp != 0); bool isTrue = CGluTessAreaObj_AssumeSolid(pTessPar, pMaterial, pSolid, true); GC.KeepAlive(this); return isTrue; } }

        /// <summary>
        /// These per-item getters feed SOLID_Tessel, which copies the machine, layer and wall layer
        /// numbers into the tessellation object before the solid is handed over; all give 0 without
        /// a handle.
        /// </summary>
        public int SOLID_GetMachineNumber(int item) { if (m_pTree == null) return 0; int val = NODE_SolidGetMachineNumber(m_pTree, item); GC.KeepAlive(this); return val; }
        public int SOLID_GetWallLayerNumber(int item) { if (m_pTree == null) return 0; int val = NODE_SolidGetWallLayerNumber(m_pTree, item); GC.KeepAlive(this); return val; }
        public int SOLID_GetLayerNumber(int item) { if (m_pTree == null) return 0; int val = NODE_SolidGetLayerNumber(m_pTree, item); GC.KeepAlive(this); return val; }
        /// <summary>
        /// Maps a collection item to its node ID, truncated from the double. -1 means there is no
        /// handle, and SOLID_GetLine3D and SOLID_GetSymbol3D return an empty object for any
        /// negative ID.
        /// </summary>
        public int SOLID_GetTreeID(int item) { if (m_pTree == null) return -1; double val = NODE_SolidGetTreeID(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// Turns the native bool into 1 or 0; SOLID_Tessel turns it back into a bool, where any
        /// nonzero value counts as sharp.
        /// </summary>
        public int SOLID_GetSharp(int item) { if (m_pTree == null) return 0; bool isTrue = NODE_SolidGetSharp(m_pTree, item); GC.KeepAlive(this); return isTrue ? 1 : 0; }


        /// <summary>
        /// The X value of the solid movement of lNodeID; 0 without a handle.
        /// </summary>
        public double SOLID_MovementGetX(int lNodeID) { if (m_pTree == null) return 0.0f; double val = NODE_SolidMovementGetX(m_pTree, lNodeID); GC.KeepAlive(this); return val; }

        /// <summary>
        /// lPlaceType goes to the native side unchanged; false without a handle.
        /// </summary>
        public bool SOLID_MovementSet(int lNodeID, int lPlaceType) { if (m_pTree == null) return false; bool isTrue = NODE_SolidMovementSet(m_pTree, lNodeID, lPlaceType); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// lIndex is a parameter position, not a name; false without a handle.
        /// </summary>
        public bool SOLID_ParameterSet(int lNodeID, int lIndex, double dValue) { if (m_pTree == null) return false; bool isTrue = NODE_SolidParameterSet(m_pTree, lNodeID, lIndex, dValue); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// typ is passed through unchanged; the BOOL_ constants above name its values.
        /// </summary>
        public bool NODE_SetBoolOperation(int typ) { if (m_pTree == null) return false; bool isTrue = NODE_SetBoolOperation(m_pTree, typ); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// The eight-argument form; it supplies the reference page and the joint output that the
        /// full overload takes.
        /// </summary>
        public int CNC_PlaceSawAlong(int BeamID,
           Ray TrimDirection,
           EqPlaneW TargetPlane1,
           EqPlaneW TargetPlane2,
           double CutDistance,
           bool addSaw,
           double dLx,
           int typ)
        {
            // Receives the full overload's jointId output, which is then dropped, so callers of
            // this form cannot read it.
            int jointId = 0;
            // Passes reference page 0 and the local jointId by reference.
            return CNC_PlaceSawAlong(BeamID, TrimDirection, TargetPlane1, TargetPlane2, CutDistance, addSaw, dLx, typ, 0, ref jointId);
        }

        /// <summary>
        /// Takes the support node, its page and the component node for the marking; -1 without a
        /// handle, otherwise the native int result.
        /// </summary>
        public int CNC_PlaceMarking(int suppNodeID, int suppPage, int compoNodeID)
        {
            if (m_pTree == null) return -1;
            int val = CNC_PlaceMarking(m_pTree, suppNodeID, suppPage, compoNodeID);
            // Keeps the wrapper reachable until the native call has returned, so the garbage
            // collector cannot treat it as dead while m_pTree is still in use; most native calls
            // in this class are followed by the same line.
            GC.KeepAlive(this);
            return val;
        }


        /// <summary>
        /// Fills the lists with the node's points in its own axes, because bTransform is false, and
        /// with its faces; TexCoord receives nothing.
        /// </summary>
        public bool NODE_GetFaceObj(int lNodeID, List<Point3> Points,
            List<Point3> TexCoord, /* normals not used */
            List<Face> Faces)
        {
            // Calls the generic NODE_GetFaceObj with T inferred as Point3.
            return NODE_GetFaceObj(lNodeID, Points, TexCoord, Faces, false);
        }

        public void NODE_MirrorFaceObj(int lNodeID)
        {
            // Without a handle nothing happens and no failure is reported, since the method
            // returns void.
            if (m_pTree != null)
            {

                NODE_MirrorFaceObj(m_pTree, lNodeID);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// NODE_SetAsCurrent and NODE_SetCurrent call the same native function and differ only in
        /// its last flag, true here and false below. NODE_GetBox over a list of IDs uses this
        /// variant to switch the current node and to restore it.
        /// </summary>
        public bool NODE_SetAsCurrent(int lNodeID) { if (m_pTree == null) return false; bool isTrue = NODE_ChangeElemSourceAsCurrentwith(m_pTree, lNodeID, true); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetCurrent(int lNodeID) { if (m_pTree == null) return false; bool isTrue = NODE_ChangeElemSourceAsCurrentwith(m_pTree, lNodeID, false); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// The parent-child test runs on the native side; false without a handle.
        /// </summary>
        public bool NODE_HasChildWithId(int lNodeID, int lChildID) { if (m_pTree == null) return false; bool isTrue = NODE_HasChildWithId(m_pTree, lNodeID, lChildID); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetInZeroPosition(int lNodeID) { if (m_pTree == null) return false; bool isTrue = NODE_SetElemSourceInZeroPosition(m_pTree, lNodeID); GC.KeepAlive(this); return isTrue; }

        //clients of the current node
        public int NODE_ClientGetCnt() { if (m_pTree == null) return -1; double val = NODE_ClientGetCnt(m_pTree); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// Reads a client of the node nodeID, while the overload below reads a client of the
        /// current node; both truncate the double to int and give -1 without a handle.
        /// </summary>
        public int NODE_ClientGetID(int nodeID, int item) { if (m_pTree == null) return -1; double val = NODE_ClientGetID(m_pTree, nodeID, item); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientGetID(int itemClient) { if (m_pTree == null) return -1; double val = NODE_ClientGetID(m_pTree, itemClient); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// These calls change which node is current on the native side and return the native reply
        /// truncated to int; -1 without a handle.
        /// </summary>
        public int NODE_ClientSetAsCurrent(int item) { if (m_pTree == null) return -1; double val = NODE_ClientSetAsCurrent(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientSetCurrent(int item) { if (m_pTree == null) return -1; double val = NODE_ClientSetCurrent(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientSetCurrentAsParent() { if (m_pTree == null) return -1; double val = NODE_ClientSetCurrentAsParent(m_pTree); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientSetCurrentAsParent(int item) { if (m_pTree == null) return -1; double val = NODE_ClientSetCurrentAsParent(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// id, num1 and num2 go to the native side unchanged.
        /// </summary>
        public int NODE_ParentSetCurrent(int id, int num1, int num2) { if (m_pTree == null) return -1; double val = NODE_ParentSetCurrent(m_pTree, id, num1, num2); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientParentAsCurrent() { if (m_pTree == null) return -1; double val = NODE_ClientParentAsCurrent(m_pTree); GC.KeepAlive(this); return (int)val; }

        /// <summary>
        /// Bool form: the four values go to the native search unchanged and its success comes back
        /// as a bool; false without a handle.
        /// </summary>
        public bool NODE_FindParent(int rootID, int cntSteps, int filter1, int filter2) { if (m_pTree == null) return false; bool isTrue = NODE_ClientSetCurrentParentThatPassesFilter(m_pTree, rootID, cntSteps, filter1, filter2); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// Range form: FilterBegin and FilterEnd go to the three-argument native search, whose
        /// reply is truncated to int; 0, not -1, without a handle.
        /// </summary>
        public int NODE_FindParent(int rootID, int FilterBegin, int FilterEnd) { if (m_pTree == null) return 0; double val = NODE_ClientSetCurrentParentThatPassesFilter(m_pTree, rootID, FilterBegin, FilterEnd); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// A single number is searched as the range Filter to Filter, so NODE_FindParent(root, 20)
        /// asks the same as NODE_FindParent(root, 20, 20).
        /// </summary>
        public int NODE_FindParent(int rootID, int Filter) { if (m_pTree == null) return 0; double val = NODE_ClientSetCurrentParentThatPassesFilter(m_pTree, rootID, Filter, Filter); GC.KeepAlive(this); return (int)val; }


        public bool NODE_Client_CNC_IsCuttingUnit(int item, bool bBegin) { if (m_pTree == null) return false; bool isTrue = NODE_Client_CNC_IsCuttingUnit(m_pTree, item, bBegin); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// dTol goes to the native penetration test with the parent box unchanged.
        /// </summary>
        public bool NODE_Client_CNC_IsPenetrateWithParentBox(int ClientID, double dTol) { if (m_pTree == null) return false; bool isTrue = NODE_Client_CNC_IsPenetrateWithParentBox(m_pTree, ClientID, dTol); GC.KeepAlive(this); return isTrue; }

        //Balken solid
        public int NODE_SolidGetCnt() { if (m_pTree == null) return -1; double val = NODE_SolidGetCnt(m_pTree); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// itemSolid is a position among the node's solids; the ID is truncated from the double.
        /// </summary>
        public int NODE_SolidGetID(int itemSolid) { if (m_pTree == null) return -1; double val = NODE_SolidGetID(m_pTree, itemSolid); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// StringW.ConvertTCHAR copies the native buffer into a managed string; a null buffer gives
        /// null, and so does a missing handle.
        /// </summary>
        public string NODE_SolidGetName(int itemSolid) { if (m_pTree == null) return null; unsafe { char* name = NODE_SolidGetName(m_pTree, itemSolid); if (name == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(name); } }
        public int NODE_SolidParameterGetCnt(int itemSolid) { if (m_pTree == null) return -1; double val = NODE_SolidParameterGetCnt(m_pTree, itemSolid); GC.KeepAlive(this); return (int)val; }
        public bool NODE_SolidParameterSet(int itemSolid, int itemPara, double dValue) { if (m_pTree == null) return false; bool isTrue = NODE_SolidParameterSet(m_pTree, itemSolid, itemPara, dValue); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// -1 without a handle, which a caller can tell apart from a count of 0.
        /// </summary>
        public int NODE_SolidMovementGetCnt(int itemSolid) { if (m_pTree == null) return -1; double val = NODE_SolidMovementGetCnt(m_pTree, itemSolid); GC.KeepAlive(this); return (int)val; }

        public bool NODE_MovementsClear() { if (m_pTree == null) return false; bool isTrue = NODE_MovementsClear(m_pTree); GC.KeepAlive(this); return isTrue; }

        //all nodetyps
        public string NODE_GetName(int nodeId) { if (m_pTree == null) return null; unsafe { char* name = NODE_GetName(m_pTree, nodeId); if (name == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(name); } }

        public string NODE_GetName()
        {
            if (m_pTree == null) return null;
            // Name of the current node; null when the native buffer is null or there is no handle.
            unsafe { char* name = NODE_GetName(m_pTree); if (name == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(name); }
        }


        /// <summary>
        /// Index form, where item is the parameter position; the name-based NODE_ParameterSet
        /// overloads further down end in this call after finding or appending the name.
        /// </summary>
        public bool NODE_ParameterSet(int nodeID, int item, double val) { if (m_pTree == null) return false; bool isTrue = NODE_ParameterSet(m_pTree, nodeID, item, val); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// The native count truncated from the double; -1 without a handle.
        /// </summary>
        public int NODE_ParameterCnt() { if (m_pTree == null) return -1; double val = NODE_ParameterCnt(m_pTree); GC.KeepAlive(this); return (int)val; }

        /// <summary>
        /// The call takes no node ID, so the native side picks the node; the line is given by an
        /// origin and a direction in X and Y only.
        /// </summary>
        public bool NODE_Symbol3DAddLine(double orgx, double orgy, double dirx, double diry) { if (m_pTree == null) return false; bool isTrue = NODE_Symbol3DAddLine(m_pTree, orgx, orgy, dirx, diry); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// 0 without a handle, the same value a symbol without lines gives.
        /// </summary>
        public int NODE_GetCntSymbol3DLines() { if (m_pTree == null) return 0; int val = NODE_GetCntSymbol3DLines(m_pTree); GC.KeepAlive(this); return val; }


        /// <summary>
        /// The native function takes the length before the node ID, the reverse of this method's
        /// parameter order.
        /// </summary>
        public bool NODE_TrimArrowSymbol3D(int lNodeID, double dLen) { if (m_pTree == null) return false; bool isTrue = NODE_TrimArrowSymbol3D(m_pTree, dLen, lNodeID); GC.KeepAlive(this); return isTrue; }

        public int NODE_MovementGetCnt() { if (m_pTree == null) return -1; double val = NODE_MovementGetCnt(m_pTree); GC.KeepAlive(this); return (int)val; }

        /// <summary>
        /// bRot, bAdd and the three values go to the native call unchanged; false without a handle.
        /// </summary>
        public bool NODE_MovementSet(int lNodeID, bool bRot, bool bAdd, double dX, double dY, double dZ) { if (m_pTree == null) return false; bool isTrue = NODE_MovementSet(m_pTree, lNodeID, bRot, bAdd, dX, dY, dZ); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Calls the native NODE_LocalMove; bMoveClients is passed unchanged.
        /// </summary>
        public bool NODE_LocalMoveBough(int lNodeID, bool bMoveClients, double dX, double dY, double dZ) { if (m_pTree == null) return false; bool isTrue = NODE_LocalMove(m_pTree, lNodeID, bMoveClients, dX, dY, dZ); GC.KeepAlive(this); return isTrue; }

        public int NODE_AttribCnt() { if (m_pTree == null) return -1; double val = NODE_AttribCnt(m_pTree); GC.KeepAlive(this); return (int)val; }

        /// <summary>
        /// With a node ID this gives 0 without a handle, while the current-node overload below
        /// gives -1.
        /// </summary>
        public int NODE_GetMachineNumber(int lNodeID) { if (m_pTree == null) return 0; int val = NODE_GetMachineNumber(m_pTree, lNodeID); GC.KeepAlive(this); return val; }
        public int NODE_GetMachineNumber()
        {
            if (m_pTree == null) return -1;
            int val = NODE_GetMachineNumber(m_pTree); GC.KeepAlive(this); return val;
        }

        public bool NODE_SetGenLevel(int level) { if (m_pTree == null) return false; bool isTrue = NODE_SetGenLevel(m_pTree, level); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// The node ID comes before the number here, unlike NODE_SetLayerNumber further down, which
        /// takes the number first.
        /// </summary>
        public bool NODE_SetMachineNumber(int nodeID, int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetMachineNumber(m_pTree, nodeID, number); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetMachineNumber(int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetMachineNumber(m_pTree, number); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// -1 without a handle, both here and in the current-node overload below.
        /// </summary>
        public int NODE_GetWallLayerNumber(int nodeID) { if (m_pTree == null) return -1; int val = NODE_GetWallLayerNumber(m_pTree, nodeID); GC.KeepAlive(this); return val; }
        public int NODE_GetWallLayerNumber()
        {
            if (m_pTree == null) return -1;
            int val = NODE_GetWallLayerNumber(m_pTree);
            GC.KeepAlive(this);
            return val;
        }

        public bool NODE_SetWallLayerNumber(int nodeID, int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetWallLayerNumber(m_pTree, nodeID, number); GC.KeepAlive(this); return isTrue; }

        public bool NODE_SetWallLayerNumber(int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetWallLayerNumber(m_pTree, number); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// 0 without a handle here, -1 in the current-node overload below.
        /// </summary>
        public int NODE_GetLayerNumber(int nodeID) { if (m_pTree == null) return 0; int val = NODE_GetLayerNumber(m_pTree, nodeID); GC.KeepAlive(this); return val; }
        public int NODE_GetLayerNumber()
        {
            if (m_pTree == null) return -1;
            int intValue = NODE_GetLayerNumber(m_pTree);
            GC.KeepAlive(this);
            return intValue;
        }

        /// <summary>
        /// The number comes before the node ID here, the reverse of NODE_SetMachineNumber and
        /// NODE_SetWallLayerNumber; swapping the two arguments addresses a different node.
        /// </summary>
        public bool NODE_SetLayerNumber(int number, int nodeID) { if (m_pTree == null) return false; bool isTrue = NODE_SetLayerNumber(m_pTree, number, nodeID); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetLayerNumber(int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetLayerNumber(m_pTree, number); GC.KeepAlive(this); return isTrue; }

        public int NODE_CNC_GetReferencePage() { if (m_pTree == null) return -1; int val = NODE_CNC_GetReferencePage(m_pTree); GC.KeepAlive(this); return val; }

        public bool NODE_CNC_DeleteCuttingUnits(bool bBegin) { if (m_pTree == null) return false; bool isTrue = NODE_CNC_DeleteCuttingUnits(m_pTree, bBegin); GC.KeepAlive(this); return isTrue; }

        public bool NODE_CNC_TestAreCuttingUnitsOnTheEnd(bool bBegin) { if (m_pTree == null) return false; bool isTrue = NODE_CNC_TestAreCuttingUnitsOnTheEnd(m_pTree, bBegin); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Writes the two axis points straight into the native buffers of P1 and P2, so a null P1
        /// or P2 throws NullReferenceException. NODE_GetAxisPoints with a matrix, NODE_GetAxisPoint
        /// and NODE_ComponentIsPointOnBegin all read the axis through this overload.
        /// </summary>
        public bool NODE_GetAxisPoints(int lNodeID, bool bLocal, Point3 P1, Point3 P2) { if (m_pTree == null) return false; unsafe { void* p1 = P1.GetDataPtr(); void* p2 = P2.GetDataPtr(); bool isTrue = NODE_GetAxisPoints(m_pTree, lNodeID, bLocal, (CXYZ*)p1, (CXYZ*)p2); GC.KeepAlive(this); return isTrue; } }

        public bool NODE_GetAxisPoints(Point3 Begin, Point3 End)
        {
            if (m_pTree == null) return false;
            // A point without a native buffer makes the call fail before any native code runs.
            if (Begin.GetDataPtr() == null) return false;
            if (End.GetDataPtr() == null) return false;
            unsafe { void* p1 = Begin.GetDataPtr(); void* p2 = End.GetDataPtr(); bool isTrue = NODE_GetAxisPoints(m_pTree, (CXYZ*)p1, (CXYZ*)p2); GC.KeepAlive(this); return isTrue; }
        }

        public bool NODE_GetBox(bool bLocal, Point3 MinP, Point3 MaxP, bool withHLP_Numbers)
        {
            if (m_pTree == null) return false;
            // Both output points need native buffers; the native call writes the minimum and
            // maximum corners into them.
            if (MinP.GetDataPtr() == null) return false;
            if (MaxP.GetDataPtr() == null) return false;
            unsafe { void* p1 = MinP.GetDataPtr(); void* p2 = MaxP.GetDataPtr(); bool isTrue = NODE_GetBox(m_pTree, bLocal, (CXYZ*)p1, (CXYZ*)p2, withHLP_Numbers); GC.KeepAlive(this); return isTrue; }
        }

        /// <summary>
        /// withHLP_Numbers defaults to false.
        /// </summary>
        public bool NODE_GetBox(bool bLocal, Point3 MinP, Point3 MaxP) { return NODE_GetBox(bLocal, MinP, MaxP, false); }

        /// <summary>
        /// The box around the nodes of ids (each box as NODE_GetBox(bLocal) gives it); the current node stays current.
        /// </summary>
        public unsafe bool NODE_GetBox(bool bLocal, Point3 MinP, Point3 MaxP, longArrayW ids)
        {
            // A null ids list or a point without a buffer returns false before anything changes,
            // so MinP and MaxP keep their old values.
            if (m_pTree == null || ids == null || MinP.GetDataPtr() == null || MaxP.GetDataPtr() == null) return false;
            // The loop below switches the current node, so the starting ID is kept for restoring
            // it.
            int current = NODE_GetCurrentID();
            // The result points are written through their buffers as three doubles each, in the
            // order X, Y, Z.
            double* min = (double*)MinP.GetDataPtr(), max = (double*)MaxP.GetDataPtr();
            bool found = false;
            for (int i = 0; i < ids.Count; i++)
            {
                // Fresh points for each ID, so a failed box never carries over values from the
                // previous node.
                Point3 a = new Point3(), b = new Point3();
                // IDs that cannot be made current or have no box are skipped and do not count;
                // NODE_GetBox reads the node that is current after the switch.
                if (!NODE_SetAsCurrent(ids.ItemVal(i)) || !NODE_GetBox(bLocal, a, b, false)) continue;
                double[] lo = { a.GetX(), a.GetY(), a.GetZ() }, hi = { b.GetX(), b.GetY(), b.GetZ() };
                for (int k = 0; k < 3; k++)
                {
                    // The first box found sets the corners and later boxes only widen them: boxes
                    // (0,0,0)-(1,1,1) and (2,-1,0)-(3,0,5) give a min of (0,-1,0) and a max of
                    // (3,1,5).
                    min[k] = found ? Math.Min(min[k], lo[k]) : lo[k];
                    max[k] = found ? Math.Max(max[k], hi[k]) : hi[k];
                }
                found = true;
            }
            // Restored with NODE_SetAsCurrent whatever the outcome, also when no box was found.
            NODE_SetAsCurrent(current);
            // False for an empty list or when every ID was skipped; the corners are then left as
            // they were.
            return found;
        }


        /// <summary>
        /// 0.0 without a handle; otherwise the native double for lPartID is returned as it is.
        /// </summary>
        public double CNC_DislocationClients(int lPartID) { if (m_pTree == null) return 0.0; double val = CNC_DislocationClients(m_pTree, lPartID); GC.KeepAlive(this); return val; }


        public bool NODE_ComputeTheMovementsAndParameter() { if (m_pTree == null) return false; bool isTrue = NODE_ComputeTheMovementsAndParameter(m_pTree); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// dTolerance goes unchanged to the native test of the two nodes.
        /// </summary>
        public bool NODE_IsCollision(int lNodeID1, int lNodeID2, double dTolerance) { if (m_pTree == null) return false; bool isTrue = NODE_IsCollision(m_pTree, lNodeID1, lNodeID2, dTolerance); GC.KeepAlive(this); return isTrue; }


        public int NODE_GetJointID(int nodeID) { if (m_pTree == null) return -1; int val = NODE_GetJointID(m_pTree, nodeID); GC.KeepAlive(this); return val; }

        public int NODE_GetJointID()
        {
            if (m_pTree == null) return -1;
            int val = NODE_GetJointID(m_pTree); GC.KeepAlive(this); return val;
        }

        /// <summary>
        /// cntSteps goes to the native side unchanged; the one-argument overload further down
        /// passes 1.
        /// </summary>
        public int NODE_GetParentID(int nodeID, int cntSteps) { if (m_pTree == null) return -1; int val = NODE_GetParentID(m_pTree, nodeID, cntSteps); GC.KeepAlive(this); return val; }
        public int NODE_GetParentID()
        {
            if (m_pTree == null) return -1;
            // Parent of the current node, truncated from the double.
            double val = NODE_GetParentID(m_pTree); GC.KeepAlive(this); return (int)val;
        }


        public int NODE_GetCurrentID()
        {
            if (m_pTree == null) return -1;
            // NODE_GetBox over a list saves and restores the current node through this value.
            int val = NODE_GetCurrentID(m_pTree); GC.KeepAlive(this); return val;
        }

        //
        // JOINT / Connection
        //

        public int JOINT_GetCnt() { if (m_pTree == null) return -1; double val = JOINT_GetCnt(m_pTree); GC.KeepAlive(this); return (int)val; }

        // setzen und nodes expandieren
        public bool JOINT_SetAsCurrent(int JointID) { if (m_pTree == null) return false; bool isTrue = JOINT_SetAsCurrent(m_pTree, JointID); GC.KeepAlive(this); return isTrue; }

        // nur die aktuelle joint setzen ohne node zu expandieren
        public bool JOINT_SetItemAsCurrent(int itemJoint) { if (m_pTree == null) return false; bool isTrue = JOINT_SetItemAsCurrent(m_pTree, itemJoint); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Copies the current joint's name into a managed string; null for a null buffer or a
        /// missing handle.
        /// </summary>
        public string JOINT_GetName() { if (m_pTree == null) return null; unsafe { char* jointName = JOINT_GetName(m_pTree); if (jointName == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(jointName); } }
        public int JOINT_GetID() { if (m_pTree == null) return -1; double val = JOINT_GetID(m_pTree); GC.KeepAlive(this); return (int)val; }
        public int JOINT_GetMachineNumber() { if (m_pTree == null) return -1; int val = JOINT_GetMachineNumber(m_pTree); GC.KeepAlive(this); return val; }
        public int JOINT_GetCntNodes() { if (m_pTree == null) return -1; double val = JOINT_GetCntNodes(m_pTree); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// itemNode is a position among the current joint's nodes; -1 without a handle.
        /// </summary>
        public int JOINT_GetNodeID(int itemNode) { if (m_pTree == null) return -1; double val = JOINT_GetNodeID(m_pTree, itemNode); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// autoDelete and checkIsExist go to the native call unchanged; the one-argument overload
        /// below calls a separate one-argument native function.
        /// </summary>
        public bool JOINT_Add(int nodeID, bool autoDelete, bool checkIsExist) { if (m_pTree == null) return false; bool isTrue = JOINT_Add(m_pTree, nodeID, autoDelete, checkIsExist); GC.KeepAlive(this); return isTrue; }
        public bool JOINT_Add(int nodeID) { if (m_pTree == null) return false; bool isTrue = JOINT_Add(m_pTree, nodeID); GC.KeepAlive(this); return isTrue; }
        public bool JOINT_Delete(bool bWithNodes) { if (m_pTree == null) return false; bool isTrue = JOINT_Delete(m_pTree, bWithNodes); GC.KeepAlive(this); return isTrue; }
        public bool JOINT_ExistNode(int id) { if (m_pTree == null) return false; bool isTrue = JOINT_ExistNode(m_pTree, id); GC.KeepAlive(this); return isTrue; }

        //
        // interface to producthandler
        //

        public int JOINT_GetNodeIdBy(int machine1, int machine2)
        {
            // The two numbers go to the native lookup unchanged; -1 without a handle.
            if (m_pTree == null) return -1;
            int val = JOINT_GetNodeIdBy(m_pTree, machine1, machine2);
            GC.KeepAlive(this);
            return val;
        }

        public bool CNC_SetReferencePage(int RefPage) { if (m_pTree == null) return false; bool isTrue = CNC_SetReferencePage(m_pTree, RefPage); GC.KeepAlive(this); return isTrue; }


        //
        // Processings
        //

        public bool CNC_TrimmAndComputePenetrates(longArrayW pTimbersDest,
                                                   longArrayW pTimbersColl,
                                                   EqPlaneW TargetPlane1,
                                                   double dCutDistance,
                                                   MachineParamW MParamW,
                                                   // Parameter Output
                                                   bool createJoints,
                                                   longArrayW pNewIdsW,
                                                   Ray trimDir)
        {
            // Forwards with dEnlarge 0.0 to the nine-argument overload further down.
            return CNC_TrimmAndComputePenetrates(pTimbersDest,
                pTimbersColl,
                TargetPlane1,
                dCutDistance,
                MParamW,
                createJoints,
        pNewIdsW,
        trimDir, 0.0);
        }


        //
        // Bough insert and replace
        //
        public bool BOUGH_InsertClients(int lDestinationNodeID, NCTreeStructW pSourceTree, int lSourceParentNodeID) { if (pSourceTree == null) return false; if (m_pTree == null) { return false; } unsafe { CNCTreeStruct* pSrc = pSourceTree.m_pTree; if (pSrc == null) { return false; } bool isTrue = NODE_InsertElemSourceClients(m_pTree, lDestinationNodeID, pSrc, lSourceParentNodeID, true); GC.KeepAlive(this); return isTrue; } }

        /// <summary>
        /// Both trees need a handle, else -1. The native call gets true as its third argument and
        /// the source handle as its fourth.
        /// </summary>
        public int BOUGH_InsertNode(int lDesID, NCTreeStructW pSrcTree, int lSrcID) { if (pSrcTree == null) return -1; if (m_pTree == null) { return -1; } unsafe { CNCTreeStruct* pSrc = pSrcTree.m_pTree; if (pSrc == null) { return -1; } int intValue = NODE_InsertElemSourceNode(m_pTree, lDesID, true, pSrc, lSrcID); GC.KeepAlive(this); return intValue; } }

        /// <summary>
        /// With bTransferTheSourceIDs the five-argument native call is made with false last;
        /// without it a separate four-argument call is made. Either way the native int comes back,
        /// and -1 when either tree has no handle.
        /// </summary>
        public int BOUGH_InsertNode(int lDestinationNodeID, bool bTransferTheSourceIDs, NCTreeStructW pSourceTree, int lSourceNodeID) { if (pSourceTree == null) return -1; if (m_pTree == null) { return -1; } unsafe { CNCTreeStruct* pSrc = pSourceTree.m_pTree; if (pSrc == null) { return -1; } if (bTransferTheSourceIDs) { int val = NODE_InsertElemSourceNode(m_pTree, lDestinationNodeID, pSrc, lSourceNodeID, false); GC.KeepAlive(this); return val; } int val_1 = NODE_InsertElemSourceNode(m_pTree, lDestinationNodeID, pSrc, lSourceNodeID); GC.KeepAlive(this); return val_1; } }

        public bool BOUGH_TranslateCoordinates(int lNodeID, double dx, double dy, double dz) { if (m_pTree == null) return false; bool isTrue = NODE_TranslateCoordinates(m_pTree, lNodeID, dx, dy, dz); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// copyMaterial goes unchanged to the native NODE_Replace; the source tree's handle is read
        /// directly, and both wrappers must hold a handle, else false.
        /// </summary>
        public bool BOUGH_Replace(int lDestinationNodeID, NCTreeStructW pSourceTree, int lSourceNodeID, bool copyMaterial) { if (pSourceTree == null) return false; if (m_pTree == null) { return false; } unsafe { CNCTreeStruct* pSrc = pSourceTree.m_pTree; if (pSrc == null) { return false; } bool isTrue = NODE_Replace(m_pTree, lDestinationNodeID, pSrc, lSourceNodeID, copyMaterial); GC.KeepAlive(this); return isTrue; } }
        /// <summary>
        /// copyMaterial defaults to false.
        /// </summary>
        public bool BOUGH_Replace(int lDestinationNodeID, NCTreeStructW pSourceTree, int lSourceNodeID) { return BOUGH_Replace(lDestinationNodeID, pSourceTree, lSourceNodeID, false); }


        /// <summary>
        /// The two-flag form; the shorter overloads further down default to deleting the root and
        /// keeping the joints.
        /// </summary>
        public bool BOUGH_Delete(int lNodeID, bool bDeleteRoot, bool bDeleteJoints) { if (m_pTree == null) return false; bool isTrue = NODE_Delete(m_pTree, lNodeID, bDeleteRoot, bDeleteJoints); GC.KeepAlive(this); return isTrue; }

        public bool BOUGH_MoveLogical(int DestinationNodeID, int SourceNodeID, bool staticPosition)
        {
            if (m_pTree == null) return false;
            // staticPosition is passed unchanged with the destination and source IDs.
            bool isTrue = BOUGH_MoveLogical(m_pTree, DestinationNodeID, SourceNodeID, staticPosition);
            GC.KeepAlive(this);
            return isTrue;
        }

        /// <summary>
        /// Void, so without a handle nothing happens and nothing is reported.
        /// </summary>
        public void BOUGH_SimplifyModel(int lRootID) { if (m_pTree != null) { BOUGH_SimplifyModel(m_pTree, lRootID); GC.KeepAlive(this); } }


        /// <summary>
        /// Hands out the raw handle without a null check or GC.KeepAlive; the pointer stays owned
        /// by this wrapper, so a caller must keep the wrapper alive while using it.
        /// </summary>
        public unsafe void* GetDataPtr() { return m_pTree; }

        //**************************************
        //* Niemetschek stuff below: ***********
        //*************************************

        public unsafe byte* GetByteArrayNodeTextForNemetschek_WithoutChildNode(int nodeID, int* byteLen) { if (m_pTree == null) return null; byte* blob = GetByteArrayForNodeText(m_pTree, nodeID, byteLen); GC.KeepAlive(this); return blob; }

        /// <summary>
        /// The buffer and its length go to the native reader unchanged with parentAsAttib; false
        /// without a handle.
        /// </summary>
        public unsafe bool ReadTextFromByteArray(byte* blob, int blobLen, bool parentAsAttib) { if (m_pTree == null) return false; bool isTrue = ReadTextFromByteArray(m_pTree, blob, blobLen, parentAsAttib); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Returns the native pointer itself, not a copy; both branches return the same value, so
        /// null means either no name or no handle.
        /// </summary>
        public unsafe char* GetName_Unmanaged() { if (m_pTree == null) return null; char* bufferTarget = NODE_GetName(m_pTree); if (bufferTarget == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return bufferTarget; }

        /// <summary>
        /// The output pointers come per axis, x1 and x2 before y1, y2 and z1, z2; each must point
        /// to writable memory.
        /// </summary>
        public unsafe bool GetLine3DNemetschek(int parentNOde, double* x1, double* x2, double* y1, double* y2, double* z1, double* z2) { if (m_pTree == null) return false; bool isTrue = GetLine3DNemetschek(m_pTree, parentNOde, x1, x2, y1, y2, z1, z2); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Raw native pointer, not converted to a managed string; null without a handle.
        /// </summary>
        public unsafe char* GetTexturePath(int nodeId) { if (m_pTree == null) return null; char* path = GetTexturePath(m_pTree, nodeId); if (path == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return path; }

        //after reading from byte array delete mem
        public unsafe bool DeleteNemeBlob() { if (m_pTree == null) return false; DeleteNemeBlob(m_pTree); GC.KeepAlive(this); return true; }
        //***************

        public unsafe bool SOLID_DoBooelean(int node1ID, int node2ID, int boolean)
        {
            // Any managed exception from the handle check or the native call ends in the catch and
            // gives false.
            try
            {
                if (m_pTree == null) return false;
                // boolean is passed unchanged with the two node IDs; the BOOL_ constants name its
                // values.
                bool ret = Boolean(m_pTree, node1ID, node2ID, boolean);
                GC.KeepAlive(this);
                return ret;
            }
            catch (Exception e)
            {
                String s = e.Message;
            }
            GC.KeepAlive(this);
            return false;
        }

        public int BOUGH_InsertNodeForNemtschek(int lDestinationNodeID, NCTreeStructW pSourceTree,
            int lSourceNodeID, int lastBoughIdMachine)
        {
            if (pSourceTree == null) return -1;
            if (m_pTree == null) { return -1; }
            unsafe
            {
                CNCTreeStruct* pSrc = pSourceTree.m_pTree;
                if (pSrc == null) { return -1; }
                // Like BOUGH_InsertNode, with lastBoughIdMachine as an extra argument for the
                // native insert; -1 when either tree has no handle.
                int intValue = NODE_InsertElemSourceNodeForNemetschek(m_pTree, lDestinationNodeID, pSrc, lSourceNodeID, lastBoughIdMachine);
                GC.KeepAlive(this);
                return intValue;
            }
        }


        // OPTIMIZATION
        // this call SHOULD be performed prior to a massive in-memory update
        // it will prevent exporting the tree while writing. Means: When the tree is being exported while
        // building, the export destroys the tree.
        public static void SetIsWriting()
        {
            // Static: the native IsWriting call takes no tree, so it is not tied to one instance.
            IsWriting();
        }

        //
        // Members the callers use, over the managed node store. -1 as a node ID means the current
        // node.
        //

        private NcTreeStore S { get { return m_pTree == null ? null : Store(m_pTree); } }

        /// <summary>
        /// Writes the tree to the XML file. The file is complete when the call returns, so wait
        /// only tells the callers' wish to have it ready to read.
        /// </summary>
        public bool SaveAsXML(string FileName, bool wait)
        {
            if (m_pTree == null) return false;
            // S is read once, so the flag and the save below act on the same store object.
            NcTreeStore s = S;
            // The flag stays set for the whole save and is cleared in finally, also when Save
            // throws, so it cannot remain set after a failure.
            s.mWriting = true;
            // True only when Save returns without an exception; a failure's message goes to the
            // static error list and the method returns false.
            try { s.Save(FileName); return true; }
            catch (Exception exception) { AddError(exception.Message); return false; }
            finally { s.mWriting = false; }
        }

        /// <summary>
        /// Replaces the tree by the one in the file; on failure the tree stays as it was.
        /// </summary>
        public bool LoadFromXML(string FileName)
        {
            if (m_pTree == null) return false;
            // The file is read into a fresh NcTreeStore, never into the live one; only a complete
            // load reaches the copy below.
            NcTreeStore s = new NcTreeStore(1);
            try { s.Load(FileName); }
            catch (Exception exception) { AddError(exception.Message); return false; }
            // The live store object is reused and only its node, joint and next-ID fields take the
            // loaded ones; fields not named here, such as mSelected and mPending, keep their
            // values.
            NcTreeStore old = S;
            old.mNodes = s.mNodes; old.mJoints = s.mJoints; old.mNextID = s.mNextID;
            // Current and parent are reset to ID 0 and the current joint to -1, since the old
            // current IDs need not exist in the loaded tree.
            old.mCurrent = old.mParent = 0; old.mCurrentJoint = -1;
            return true;
        }

        // nodes
        public int NODE_CreateLogicalClient(string name) { if (m_pTree == null) return -1; NcTreeNode n = S.Create(-1, name, true); return n == null ? -1 : n.mID; }
        /// <summary>
        /// The node is logical and created under parentID with the given matrix; a failed Create
        /// gives -1 and the matrix is then not used.
        /// </summary>
        public int NODE_CreateLogicalClient(int parentID, string name, Matrix43W matrix) { if (m_pTree == null) return -1; NcTreeNode n = S.Create(parentID, name, true); if (n == null) return -1; n.mMatrix = NcTreeStore.FromW(matrix); return n.mID; }
        /// <summary>
        /// A non-logical node, which BOUGH_GetComNodeIDs counts as a component, created with parent
        /// argument -1; -1 on failure.
        /// </summary>
        public int NODE_CreateClient(string name) { if (m_pTree == null) return -1; NcTreeNode n = S.Create(-1, name, false); return n == null ? -1 : n.mID; }
        /// <summary>
        /// False for a missing handle, an unknown ID or a non-logical node.
        /// </summary>
        public bool NODE_IsLogical(int nodeID) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); return n != null && n.mLogical; }
        /// <summary>
        /// Renames the current node; a null name is stored as an empty string.
        /// </summary>
        public bool NODE_SetName(string name) { NcTreeNode n = m_pTree == null ? null : S.Cur; if (n == null) return false; n.mName = name ?? ""; return true; }
        /// <summary>
        /// One step up, through the native NODE_GetParentID.
        /// </summary>
        public int NODE_GetParentID(int nodeID) { return NODE_GetParentID(nodeID, 1); }
        /// <summary>
        /// Makes the current node the current parent, as NODE_ClientSetCurrentAsParent().
        /// </summary>
        public int NODE_ClientSetAsCurrent() { return NODE_ClientSetCurrentAsParent(); }
        /// <summary>
        /// The ID of the current parent's client with that name, or -1.
        /// </summary>
        public int NODE_ClientFind(string name) { if (m_pTree == null) return -1; NcTreeStore s = S; List<int> clients = s.Get(s.mParent).mClients; int i = clients.FindIndex(c => s.Get(c).mName == name); return i < 0 ? -1 : clients[i]; }
        /// <summary>
        /// The managed search starts at rootID with -1 as its second argument and a predicate that
        /// tests the list with Contains. The hit is made current with SetCurrent(id, true); -1
        /// comes back when that fails, when nothing is found, or for a null list.
        /// </summary>
        public int NODE_FindParent(int rootID, longArrayW filter) { if (m_pTree == null || filter == null) return -1; NcTreeStore s = S; int id = s.FindParent(rootID, -1, m => filter.Contains(m)); return s.SetCurrent(id, true) ? id : -1; }

        // matrices: NODE_GetMatrix and NODE_GetCurrentMatrix place the node in the world
        public Matrix43W NODE_GetMatrix(int nodeID) { if (m_pTree == null || S.Get(nodeID) == null) return new Matrix43W(); return NcTreeStore.ToW(S.Global(nodeID)); }
        /// <summary>
        /// -1 picks the current node.
        /// </summary>
        public Matrix43W NODE_GetCurrentMatrix() { return NODE_GetMatrix(-1); }
        /// <summary>
        /// The inverse of the current node's global matrix, which takes world points into the
        /// node's axes.
        /// </summary>
        public Matrix43W NODE_GetCurrentMatrixInv() { if (m_pTree == null) return new Matrix43W(); return NcTreeStore.ToW(NcTreeStore.Inverse(S.Global(-1))); }
        /// <summary>
        /// NcTreeStore.Local gives the node's own matrix, as NODE_CNC_GetPosToParent also reads it;
        /// an unknown node gives a default Matrix43W.
        /// </summary>
        public Matrix43W NODE_LocalMatrix(int nodeID) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); return n == null ? new Matrix43W() : NcTreeStore.ToW(NcTreeStore.Local(n)); }
        /// <summary>
        /// Overwrites mMatrix of the current node with the converted matrix; false without a
        /// current node.
        /// </summary>
        public bool NODE_SetMatrix(Matrix43W matrix) { NcTreeNode n = m_pTree == null ? null : S.Cur; if (n == null) return false; n.mMatrix = NcTreeStore.FromW(matrix); return true; }
        /// <summary>
        /// Elements 9, 10 and 11 of the twelve-value matrix are its origin, the same places
        /// NODE_GetFaceObj adds as the translation, so this is the node's position from its local
        /// matrix.
        /// </summary>
        public XYZW NODE_CNC_GetPosToParent() { NcTreeNode n = m_pTree == null ? null : S.Cur; if (n == null) return new XYZW(); double[] m = NcTreeStore.Local(n); return new XYZW(m[9], m[10], m[11]); }
        /// <summary>
        /// The solid's own movement within its axes: the sum of the node's moves.
        /// </summary>
        public XYZW SOLID_MovementGet(int nodeID) { return NODE_MovementGet(nodeID, false); }
        /// <summary>
        /// Moves (bTranslate) and turns the bough by the matrix, in its parent's axes.
        /// </summary>
        public bool BOUGH_TranslationCoordinates(int nodeID, Matrix43W matrix) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); if (n == null) return false; n.mMatrix = NcTreeStore.Mul(n.mMatrix, NcTreeStore.FromW(matrix)); return true; }
        /// <summary>
        /// Calls BOUGH_TranslationCoordinates with the same arguments.
        /// </summary>
        public bool BOUGH_TranslationCoordinatesForNemetschek(int nodeID, Matrix43W matrix) { return BOUGH_TranslationCoordinates(nodeID, matrix); }

        /// <summary>
        /// Page 1 to 6 is the face +Y, -Z, -Y, +Z, begin (-X) or end (+X) of the node, numbered as
        /// GetRefSide numbers them and turned as TreeCNC.GetRefSideMatrix turns them: its origin at
        /// a corner of the face, X along the face (the node's X on faces 1 to 4), Z into the node,
        /// with the face's length, width and the depth behind it. Any other page is the node's axes.
        /// </summary>
        public NodeRefpageW NODE_GetReferencePageTrans(int nodeID, int refPage)
        {
            NodeRefpageW page = new NodeRefpageW();
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            // An unknown node or a missing handle returns the default page unchanged.
            if (n == null) return page;
            // The sizes come from the parameters L, B and H; a missing one reads as 0, so every
            // offset and size built from it is 0 too.
            double l = NODE_ParameterGet(n.mID, "L").dVal, b = NODE_ParameterGet(n.mID, "B").dVal, h = NODE_ParameterGet(n.mID, "H").dVal;
            // each page: its X, Y and Z axes and its origin in the node's axes, then length, width, depth
            double[][] faces =
            {
                new[] { 1.0, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, l, b, h },
                new[] { 1.0, 0, 0, 0, 0, 1, 0, -1, 0, 0, 0.5 * b, -0.5 * h, l, h, b },
                new[] { 1.0, 0, 0, 0, 1, 0, 0, 0, 1, 0, -0.5 * b, -0.5 * h, l, b, h },
                new[] { 1.0, 0, 0, 0, 0, -1, 0, 1, 0, 0, -0.5 * b, 0.5 * h, l, h, b },
                new[] { 1.0, 0, 0, 0, -1, 0, 0, 0, -1, 0, 0.5 * b, 0.5 * h, l, b, h },
                new[] { 0.0, 1, 0, 0, 0, 1, 1, 0, 0, 0, -0.5 * b, -0.5 * h, b, h, l },
                new[] { 0.0, -1, 0, 0, 0, 1, -1, 0, 0, l, 0.5 * b, -0.5 * h, b, h, l },
            };
            // Pages 1 to 6 pick their row, and any other value, such as 0, 7 or a negative one,
            // picks row 0, the node's own axes with sizes l, b, h. For page 6 with l = 1000, the
            // origin is (1000, b/2, -h/2) in the node, X runs along (0,-1,0), Z along (-1,0,0),
            // and the sizes are b, h, l.
            double[] f = faces[refPage >= 1 && refPage <= 6 ? refPage : 0];
            // The page's placement within the node is combined with the node's global matrix, in
            // the same operand order as the other Mul calls in this class, with the local
            // placement first.
            double[] m = NcTreeStore.Mul(f, S.Global(n.mID));
            page.mpMatrix = NcTreeStore.ToW(m);
            // The inverse is kept as well, for taking world points into the page's axes.
            page.mpMatrixInv = NcTreeStore.ToW(NcTreeStore.Inverse(m));
            // The last three values of the row are the page's length, width and depth.
            page.mLx = f[12];
            page.mWy = f[13];
            page.mHz = f[14];
            return page;
        }

        /// <summary>
        /// The box of the bough in the axes the matrix takes world points into.
        /// </summary>
        public bool NODE_GetBox(int nodeID, Matrix43W matrix, Point3 MinP, Point3 MaxP, bool withHLP_Numbers)
        {
            if (m_pTree == null || MinP.GetDataPtr() == null || MaxP.GetDataPtr() == null) return false;
            // Both output buffers are needed; the matrix is converted to the store's twelve values
            // and the native Box fills the corners.
            return Box(m_pTree, nodeID, NcTreeStore.FromW(matrix), (CXYZ*)MinP.GetDataPtr(), (CXYZ*)MaxP.GetDataPtr());
        }

        public bool NODE_GetBox(int nodeID, Matrix43W matrix, Point3 MinP, Point3 MaxP) { return NODE_GetBox(nodeID, matrix, MinP, MaxP, false); }

        /// <summary>
        /// The global axis points of the component, taken into the axes of the matrix.
        /// </summary>
        public unsafe bool NODE_GetAxisPoints(int lNodeID, Matrix43W matrix, Point3 P1, Point3 P2)
        {
            XYZW g1 = new XYZW(), g2 = new XYZW();
            // A null matrix or a point without a buffer returns false, and so does a missing
            // handle, because the inner NODE_GetAxisPoints returns false then; the inner call asks
            // for global points.
            if (matrix == null || P1.GetDataPtr() == null || P2.GetDataPtr() == null || !NODE_GetAxisPoints(lNodeID, false, g1, g2)) return false;
            // Each global point goes through matrix.MultPoint, and the results are written into
            // the output buffers below as three doubles.
            XYZW t1 = matrix.MultPoint(g1.GetX(), g1.GetY(), g1.GetZ()), t2 = matrix.MultPoint(g2.GetX(), g2.GetY(), g2.GetZ());
            double* p1 = (double*)P1.GetDataPtr(), p2 = (double*)P2.GetDataPtr();
            p1[0] = t1.GetX(); p1[1] = t1.GetY(); p1[2] = t1.GetZ();
            p2[0] = t2.GetX(); p2[1] = t2.GetY(); p2[2] = t2.GetZ();
            return true;
        }

        /// <summary>
        /// The far end of the component axis (bEnd), else its begin, as the callers read it.
        /// </summary>
        public XYZW NODE_GetAxisPoint(int nodeID, bool bEnd, bool bLocal, bool withMovement)
        {
            XYZW p1 = new XYZW(), p2 = new XYZW();
            if (m_pTree == null) return p1;
            // The reply is not checked, so on failure the default XYZW comes back, the same as
            // without a handle.
            NODE_GetAxisPoints(nodeID, bLocal, p1, p2);
            // bEnd picks the second axis point, otherwise the first; bLocal is passed on to the
            // native call.
            return bEnd ? p2 : p1;
        }

        /// <summary>
        /// 0 when the ray's origin lies nearer the begin of the component axis, 1 when nearer its
        /// end.
        /// </summary>
        public int NODE_ComponentIsPointOnBegin(int nodeID, Ray ray)
        {
            XYZW p1 = new XYZW(), p2 = new XYZW();
            // -1 for a missing handle or when the axis points cannot be read.
            if (m_pTree == null || !NODE_GetAxisPoints(nodeID, false, p1, p2)) return -1;
            // Squared distance from the ray origin; the square root is left out because it does
            // not change which point is nearer.
            Func<XYZW, double> dist = p => Math.Pow(p.GetX() - ray.OrgX, 2) + Math.Pow(p.GetY() - ray.OrgY, 2) + Math.Pow(p.GetZ() - ray.OrgZ, 2);
            // A tie counts as begin. Axis (0,0,0)-(10,0,0) with origin (5,0,0) gives 25 against 25
            // and returns 0; origin (6,0,0) gives 36 against 16 and returns 1.
            return dist(p1) <= dist(p2) ? 0 : 1;
        }

        // attributes
        public AttributeW NODE_AttribGet(string name) { NcTreeNode n = m_pTree == null ? null : S.Cur; return n == null ? null : n.mAttribs.Find(a => a.cName == name); }
        /// <summary>
        /// Attribute by its position in the current node's list, null when out of range. The
        /// returned object is the stored one, so changing it changes the node.
        /// </summary>
        public AttributeW NODE_AttribGet(int item) { NcTreeNode n = m_pTree == null ? null : S.Cur; return n == null || item < 0 || item >= n.mAttribs.Count ? null : n.mAttribs[item]; }
        /// <summary>
        /// The value of the attribute of nodeID, or null.
        /// </summary>
        public string NODE_AttribGet(string name, int nodeID) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); AttributeW a = n == null ? null : n.mAttribs.Find(x => x.cName == name); return a == null ? null : a.cVal; }

        /// <summary>
        /// Sets the attribute of nodeID, adding it when it is missing.
        /// </summary>
        public bool NODE_AttribSet(string name, string val, int nodeID, bool bForCompare, bool bForList, int iUnit)
        {
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            // A missing node or handle, or a null or empty name, returns false without adding
            // anything.
            if (n == null || string.IsNullOrEmpty(name)) return false;
            // Names are matched exactly and case-sensitively, and only the first match is updated.
            AttributeW a = n.mAttribs.Find(x => x.cName == name);
            // A missing attribute is appended to the end of the node's list and then filled like
            // an existing one.
            if (a == null) n.mAttribs.Add(a = new AttributeW { cName = name });
            a.cVal = val ?? "";
            // All three flags are overwritten on every call, so the short overloads below, which
            // pass false, false and -1, clear flags set earlier on the same attribute.
            a.bForCompare = bForCompare;
            a.bForList = bForList;
            a.iUnit = iUnit;
            return true;
        }

        /// <summary>
        /// nodeID -1 addresses the current node in these overloads.
        /// </summary>
        public bool NODE_AttribSet(string name, string val) { return NODE_AttribSet(name, val, -1, false, false, -1); }
        /// <summary>
        /// The int is stored as text through ToString.
        /// </summary>
        public bool NODE_AttribSet(string name, int val) { return NODE_AttribSet(name, val.ToString(), -1, false, false, -1); }
        public bool NODE_AttribSet(string name, string val, bool bForCompare) { return NODE_AttribSet(name, val, -1, bForCompare, false, -1); }
        public bool NODE_AttribSet(string name, string val, int nodeID, bool bForCompare) { return NODE_AttribSet(name, val, nodeID, bForCompare, false, -1); }
        public bool NODE_AttribSet(string name, string val, bool bForCompare, bool bForList, int iUnit) { return NODE_AttribSet(name, val, -1, bForCompare, bForList, iUnit); }
        public bool NODE_AttribSet(string name, string val, bool bForCompare, bool bForList) { return NODE_AttribSet(name, val, -1, bForCompare, bForList, -1); }
        /// <summary>
        /// Removes every attribute of that name from the current node; true if at least one was
        /// removed.
        /// </summary>
        public bool NODE_AttribDelete(string name) { NcTreeNode n = m_pTree == null ? null : S.Cur; return n != null && n.mAttribs.RemoveAll(a => a.cName == name) > 0; }
        /// <summary>
        /// Removes the attribute from each node of the bough; true if any node had it.
        /// </summary>
        public bool BOUGH_DeleteAttrib(int rootID, string name) { if (m_pTree == null) return false; NcTreeStore s = S; int cnt = 0; foreach (int id in s.Bough(rootID)) cnt += s.Get(id).mAttribs.RemoveAll(a => a.cName == name); return cnt > 0; }

        // parameters
        /// <summary>
        /// A missing parameter comes back empty, with dVal 0.
        /// </summary>
        public ParameterW NODE_ParameterGet(int nodeID, string name) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); ParameterW p = n == null ? null : n.Param(name); return p ?? new ParameterW(); }
        public ParameterW NODE_ParameterGet(string name) { return NODE_ParameterGet(-1, name); }
        /// <summary>
        /// Value by position; out of range or a missing node gives 0, the same value a stored 0
        /// gives.
        /// </summary>
        public double NODE_ParameterGet(int nodeID, int item) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); return n == null || item < 0 || item >= n.mParams.Count ? 0 : n.mParams[item].dVal; }
        /// <summary>
        /// Out of range gives a new empty ParameterW, in range the stored object itself, so writes
        /// to it reach the node.
        /// </summary>
        public ParameterW NODE_ParameterGet(int item) { NcTreeNode n = m_pTree == null ? null : S.Cur; return n == null || item < 0 || item >= n.mParams.Count ? new ParameterW() : n.mParams[item]; }

        public bool NODE_ParameterSet(string name, double val)
        {
            NcTreeNode n = m_pTree == null ? null : S.Cur;
            if (n == null) return false;
            int item = n.ParamIndex(name);
            // A missing name is appended as a new parameter at the end, and its index is used
            // below.
            if (item < 0) { n.mParams.Add(new ParameterW { cName = name }); item = n.mParams.Count - 1; }
            // The value is set by index through the native NODE_ParameterSet with the node's ID.
            return NODE_ParameterSet(n.mID, item, val);
        }
        /// <summary>
        /// Sets the parameter name of nodeID (-1: the current node), as NODE_ParameterGet(nodeID, name) reads it.
        /// </summary>
        public bool NODE_ParameterSet(int nodeID, string name, double val)
        {
            // nodeID -1 resolves to the current node, and n.mID is what the index-based call then
            // gets.
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            if (n == null) return false;
            int item = n.ParamIndex(name);
            if (item < 0) { n.mParams.Add(new ParameterW { cName = name }); item = n.mParams.Count - 1; }
            return NODE_ParameterSet(n.mID, item, val);
        }

        // movements
        public MovementW NODE_MovementGet(int item) { NcTreeNode n = m_pTree == null ? null : S.Cur; return n == null || item < 0 || item >= n.mMoves.Count ? null : n.mMoves[item]; }
        /// <summary>
        /// The first movement of the current node, or null when it has none.
        /// </summary>
        public MovementW NODE_MovementGet() { return NODE_MovementGet(0); }
        /// <summary>
        /// The sum of the node's rotations (bRot) or moves.
        /// </summary>
        public XYZW NODE_MovementGet(int nodeID, bool bRot)
        {
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            double x = 0, y = 0, z = 0;
            // Only type 1 (move) or type 2 (rotation) is summed, so mirrors never enter the
            // result. Moves (10,0,0) and (5,2,0) with a rotation (0,0,90) give (15,2,0) for bRot
            // false and (0,0,90) for true; an unknown node gives (0,0,0).
            if (n != null) foreach (MovementW m in n.mMoves) if (m.lTyp == (bRot ? 2 : 1)) { x += m.dValX; y += m.dValY; z += m.dValZ; }
            return new XYZW(x, y, z);
        }

        /// <summary>
        /// Adds a movement of typ (1 move, 2 rotation, 3 mirror) with the values as expressions.
        /// </summary>
        public bool NODE_MovementAdd(int typ, string x, string y, string z)
        {
            NcTreeNode n = m_pTree == null ? null : S.Cur;
            if (n == null) return false;
            // The strings are kept as given and parsed once here into the double values; typ is
            // stored without a check.
            n.mMoves.Add(new MovementW { lTyp = typ, cValX = x, cValY = y, cValZ = z, dValX = NcTreeStore.Parse(x), dValY = NcTreeStore.Parse(y), dValZ = NcTreeStore.Parse(z) });
            return true;
        }

        // ID lists
        /// <summary>
        /// The callers ask with -1, 0 for the direct clients of any kind (the parts under the root, a node's children).
        /// </summary>
        public longArrayW BOUGH_GetTreeIDArray(int rootID, int filterBegin, int filterEnd) { if (m_pTree == null) return new longArrayW(); if (filterBegin == -1 && filterEnd == 0) return NODE_GetClientIDs(rootID, int.MinValue, int.MaxValue); return S.Filter(S.Bough(rootID), n => n.mMachine >= filterBegin && n.mMachine <= filterEnd); }
        /// <summary>
        /// Keeps the bough nodes whose machine number is in the list; a null list gives an empty
        /// array.
        /// </summary>
        public longArrayW BOUGH_GetTreeIDArray(int rootID, longArrayW filter) { if (m_pTree == null || filter == null) return new longArrayW(); return S.Filter(S.Bough(rootID), n => filter.Contains(n.mMachine)); }
        /// <summary>
        /// The range filterBegin to filterEnd without the numbers within except1 and except2.
        /// </summary>
        public longArrayW BOUGH_GetTreeIDArray(int rootID, int filterBegin, int filterEnd, int except1, int except2) { if (m_pTree == null) return new longArrayW(); return S.Filter(S.Bough(rootID), n => n.mMachine >= filterBegin && n.mMachine <= filterEnd && (n.mMachine < Math.Min(except1, except2) || n.mMachine > Math.Max(except1, except2))); }
        /// <summary>
        /// Area objects are nodes with a plate polygon; the root counts only with withRoot.
        /// </summary>
        public longArrayW BOUGH_GetTreeIDArrayOfAreaObjs(int rootID, bool withRoot) { if (m_pTree == null) return new longArrayW(); return S.Filter(S.Bough(rootID), n => n.mPolygon != null && (withRoot || n.mID != rootID)); }
        /// <summary>
        /// The full int range lets every machine number pass.
        /// </summary>
        public longCollectionW BOUGH_GetTreeIDs(int rootID) { return BOUGH_GetTreeIDs(rootID, int.MinValue, int.MaxValue); }
        /// <summary>
        /// filterBegin -1 with filterEnd 0 takes the direct-client path of BOUGH_GetTreeIDArray
        /// here too.
        /// </summary>
        public longCollectionW BOUGH_GetTreeIDs(int rootID, int filterBegin, int filterEnd) { longCollectionW ids = new longCollectionW(0); foreach (int id in BOUGH_GetTreeIDArray(rootID, filterBegin, filterEnd).mArray) ids.Add(id); return ids; }
        public longArrayW BOUGH_GetClientIDs(int nodeID) { return NODE_GetClientIDs(nodeID, int.MinValue, int.MaxValue); }
        /// <summary>
        /// The bounds are inclusive: with 10 and 20, a client with machine number 20 passes and one
        /// with 21 does not. An unknown node gives an empty array.
        /// </summary>
        public longArrayW NODE_GetClientIDs(int nodeID, int filterBegin, int filterEnd) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); if (n == null) return new longArrayW(); return S.Filter(n.mClients, c => c.mMachine >= filterBegin && c.mMachine <= filterEnd); }
        /// <summary>
        /// The components, the nodes that are not logical, of the bough.
        /// </summary>
        public longArrayW BOUGH_GetComNodeIDs(int rootID) { if (m_pTree == null) return new longArrayW(); return S.Filter(S.Bough(rootID), n => !n.mLogical); }
        /// <summary>
        /// The nodes outside the bough that share a joint with a node of it.
        /// </summary>
        public longArrayW BOUGH_GetConnectedIDs(int rootID, bool withJoints)
        {
            longArrayW res = new longArrayW();
            if (m_pTree == null) return res;
            List<int> bough = S.Bough(rootID);
            // Every joint is checked, and one with at least one client in the bough contributes
            // its other clients.
            foreach (NcTreeNode j in S.mJoints.Values)
                if (j.mClients.Exists(bough.Contains))
                    foreach (int id in j.mClients) if (!bough.Contains(id) && !res.Contains(id)) res.Add(id);
            return res;
        }

        /// <summary>
        /// Goes through BOUGH_GetTreeIDArray, so -1 and 0 set the level on the direct clients only;
        /// returns true even when no node matched.
        /// </summary>
        public bool BOUGH_SetGenLevel(int rootID, int level, int filterBegin, int filterEnd) { if (m_pTree == null) return false; foreach (int id in BOUGH_GetTreeIDArray(rootID, filterBegin, filterEnd).mArray) S.Get(id).mGenLevel = level; return true; }

        // boughs
        public bool BOUGH_Delete(int lNodeID) { return BOUGH_Delete(lNodeID, true, false); }
        /// <summary>
        /// Keeps the joints, since bDeleteJoints is false.
        /// </summary>
        public bool BOUGH_Delete(int lNodeID, bool bDeleteRoot) { return BOUGH_Delete(lNodeID, bDeleteRoot, false); }
        /// <summary>
        /// Deletes the nodes of the bough, not its root, whose machine numbers lie within
        /// filterBegin and filterEnd.
        /// </summary>
        public bool BOUGH_Delete_CNC(int rootID, int filterBegin, int filterEnd) { if (m_pTree == null) return false; foreach (int id in BOUGH_GetTreeIDArray(rootID, filterBegin, filterEnd).mArray) if (id != rootID) S.Delete(id, true, false); return true; }
        /// <summary>
        /// Deletes the clients with a machine number of removeList below the nodes of machine
        /// number machine in the bough.
        /// </summary>
        public bool BOUGH_Delete_CNC(int rootID, int machine, bool bDeleteJoints, longArrayW removeList)
        {
            if (m_pTree == null || removeList == null) return false;
            // Visits each bough node whose machine number equals machine.
            foreach (int id in BOUGH_GetTreeIDArray(rootID, machine, machine).mArray)
                foreach (int c in NODE_GetClientIDs(id, int.MinValue, int.MaxValue).mArray)
                    if (removeList.Contains(S.Get(c).mMachine)) S.Delete(c, true, bDeleteJoints);
            return true;
        }

        /// <summary>
        /// withJoints also copies the source's joints that lie wholly in the bough.
        /// </summary>
        public int BOUGH_InsertNode(int lDestinationNodeID, bool bTransferTheSourceIDs, NCTreeStructW pSourceTree, int lSourceNodeID, bool withJoints) { if (pSourceTree == null || m_pTree == null || pSourceTree.m_pTree == null) return -1; return S.Insert(lDestinationNodeID, pSourceTree.S, lSourceNodeID, bTransferTheSourceIDs, withJoints); }

        /// <summary>
        /// Inserts the clients of lSourceParentNodeID under lDestinationNodeID and places them
        /// in the world with the matrix (null: none): their place in the source tree, moved by the
        /// matrix, is where they stand, whatever the destination's own placement.
        /// </summary>
        public bool BOUGH_InsertClients(int lDestinationNodeID, NCTreeStructW pSourceTree, int lSourceParentNodeID, bool bTransferIDs, Matrix43W matrix)
        {
            // All three handles are needed, else false.
            if (pSourceTree == null || m_pTree == null || pSourceTree.m_pTree == null) return false;
            NcTreeNode des = S.Get(lDestinationNodeID), src = pSourceTree.S.Get(lSourceParentNodeID);
            if (des == null || src == null) return false;
            // place carries a client from its source parent's world placement, through matrix,
            // into the destination's axes. With translations only, a source parent at (100,0,0),
            // an identity matrix, a destination at (30,0,0) and a client at local (5,0,0) give the
            // client a local (75,0,0), still at (105,0,0) in the world.
            double[] place = NcTreeStore.Mul(NcTreeStore.Mul(pSourceTree.S.Global(src.mID), NcTreeStore.FromW(matrix)), NcTreeStore.Inverse(S.Global(des.mID)));
            // The client list is copied first, so an insert into the same tree under the source
            // parent cannot change the list being walked.
            foreach (int c in new List<int>(src.mClients))
            {
                // Inserts with bTransferIDs and reads the new node back by its returned ID.
                NcTreeNode n = S.Get(S.Insert(des.mID, pSourceTree.S, c, bTransferIDs));
                n.mMatrix = NcTreeStore.Mul(n.mMatrix, place);
            }
            return true;
        }

        // plates
        /// <summary>
        /// A plate with the polygon in its own XY plane as a client of the current parent. It
        /// becomes the current node.
        /// </summary>
        public int PLATE_Create(string name, PolygonW poly, int machine, double thickness, Matrix43W matrix)
        {
            if (m_pTree == null || poly == null) return -1;
            // The plate is created with parent argument -1 as a non-logical node.
            NcTreeNode n = S.Create(-1, name, false);
            if (n == null) return -1;
            n.mMachine = machine;
            n.mThickness = thickness;
            n.mMatrix = NcTreeStore.FromW(matrix);
            // Setting the polygon is what makes the node count as a plate for PlatePolygon and
            // BOUGH_GetTreeIDArrayOfAreaObjs.
            PLATE_SetPolygon(n.mID, poly);
            return n.mID;
        }

        public bool PLATE_SetPolygon(int nodeID, PolygonW poly)
        {
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            // A null poly leaves any existing polygon in place and returns false.
            if (n == null || poly == null) return false;
            // A new list replaces any earlier polygon as a whole.
            n.mPolygon = new List<PolyPointW>();
            // Points are cloned, so later edits to poly do not reach the node.
            for (int i = 0; i < poly.Count; i++) n.mPolygon.Add(poly.Item(i).Clone());
            return true;
        }

        /// <summary>
        /// A copy of the plate polygon; Flag holds the node ID, or -1 when the node is no plate.
        /// </summary>
        private PolygonW PlatePolygon(int nodeID)
        {
            PolygonW poly = new PolygonW();
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            // The Flag value -1 marks both a missing node and a node without a polygon, and the
            // callers test only for that.
            poly.Flag = n == null || n.mPolygon == null ? -1 : n.mID;
            if (poly.Flag == -1) return poly;
            foreach (PolyPointW p in n.mPolygon) poly.Add(p.Clone());
            // The plate thickness travels in mDepth and the node name in mName.
            poly.mDepth = n.mThickness;
            poly.mName = n.mName;
            return poly;
        }

        /// <summary>
        /// Thickness 0.
        /// </summary>
        public int PLATE_Create(string name, PolygonW poly, int machine, Matrix43W matrix) { return PLATE_Create(name, poly, machine, 0.0, matrix); }

        public PolygonW PLATE_GetPolygon() { return PLATE_GetPolygon(-1); }
        /// <summary>
        /// Same polygon as PLATE_GetPolygon(nodeID).
        /// </summary>
        public PolygonW PLATE_GetSimplePolygon(int nodeID) { return PLATE_GetPolygon(nodeID); }
        /// <summary>
        /// Null for a node without a plate polygon, which is what the callers test for (the mirror
        /// takes a timber by its axis, not as a plate).
        /// </summary>
        public PolygonW PLATE_GetPolygon(int nodeID) { PolygonW poly = PlatePolygon(nodeID); return poly.Flag == -1 ? null : poly; }
        public PolygonW PLATE_GetSolidPolygon(int nodeID) { return PLATE_GetPolygon(nodeID); }
        /// <summary>
        /// The plate polygon at the height z of its own axes.
        /// </summary>
        public PolygonW PLATE_GetAssociatedPolygon(int nodeID, double z) { PolygonW poly = PlatePolygon(nodeID); for (int i = 0; i < poly.Count; i++) poly.Item(i).Z = z; return poly; }
        /// <summary>
        /// The plate polygon placed in the world.
        /// </summary>
        public PolygonW PLATE_GetSurface(int nodeID) { PolygonW poly = PlatePolygon(nodeID); if (poly.Flag != -1) poly.Transform(NODE_GetMatrix(nodeID), 1.0); return poly; }
        /// <summary>
        /// Same matrix as NODE_GetMatrix.
        /// </summary>
        public Matrix43W PLATE_GetMatrix(int nodeID) { return NODE_GetMatrix(nodeID); }
        public Matrix43W PLATE_GetMatrix() { return NODE_GetMatrix(-1); }
        /// <summary>
        /// 0.0 for an unknown node or a missing handle.
        /// </summary>
        public double PLATE_GetThickness(int nodeID) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); return n == null ? 0.0 : n.mThickness; }
        public double PLATE_GetThickness() { return PLATE_GetThickness(-1); }
        /// <summary>
        /// 0 for an unknown node or a missing handle.
        /// </summary>
        public int PLATE_GetLocation(int nodeID) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); return n == null ? 0 : n.mLocation; }
        /// <summary>
        /// The plate's move along its Z axis.
        /// </summary>
        public double PLATE_GetMovement(int nodeID) { return NODE_MovementGet(nodeID, false).GetZ(); }
        /// <summary>
        /// Takes the point types of poly over, point by point.
        /// </summary>
        public bool PLATE_SetTypes(int nodeID, PolygonW poly)
        {
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            if (n == null || n.mPolygon == null || poly == null) return false;
            // Only as many points as both polygons have get typed: a five-point plate and a
            // three-point poly change the first three.
            for (int i = 0; i < n.mPolygon.Count && i < poly.Count; i++) n.mPolygon[i].Typ = poly.Item(i).Typ;
            return true;
        }

        public PolygonArrayW TETRA_GetSurfaces()
        {
            PolygonArrayW res = new PolygonArrayW();
            NcTreeNode n = m_pTree == null ? null : S.Cur;
            // No current node or no surfaces gives an empty array, not null.
            if (n == null || n.mSurfaces == null) return res;
            // Each surface and point is copied, so the returned polygons can be changed without
            // touching the node.
            foreach (List<PolyPointW> s in n.mSurfaces) { PolygonW poly = new PolygonW(); foreach (PolyPointW p in s) poly.Add(p.Clone()); res.Add(poly); }
            return res;
        }

        public bool TETRA_SetSurfaces(int nodeID, PolygonArrayW surfaces)
        {
            NcTreeNode n = m_pTree == null ? null : S.Get(nodeID);
            if (n == null || surfaces == null) return false;
            // The old surfaces are replaced as a whole by deep copies.
            n.mSurfaces = new List<List<PolyPointW>>();
            for (int i = 0; i < surfaces.Count; i++) { List<PolyPointW> s = new List<PolyPointW>(); for (int j = 0; j < surfaces.Item(i).Count; j++) s.Add(surfaces.Item(i).Item(j).Clone()); n.mSurfaces.Add(s); }
            return true;
        }

        /// <summary>
        /// A roof surface is kept as a plate with the surface polygon.
        /// </summary>
        public int NODE_CreateRoofSurface(string name, PolygonW poly, Ray refLine, double niveau, double d1, double d2, double pitch, bool b1, bool b2) { return PLATE_Create(name, poly, 0, 0.0, null); }

        // components and processing units: the selected type, its parameters, the placing
        private bool SelectType(string name) { if (m_pTree == null || string.IsNullOrEmpty(name)) return false; S.mSelected = name; S.mPending.Clear(); return true; }
        /// <summary>
        /// All six select into the same single slot, so the last call wins; selecting also clears
        /// the pending parameters, so parameters must be set after selecting.
        /// </summary>
        public bool NODE_SelectComponent(string name) { return SelectType(name); }
        public bool NODE_SelectJoist(string name) { return SelectType(name); }
        public bool NODE_SelectSheet(string name) { return SelectType(name); }
        public bool NODE_SelectSteel(string name) { return SelectType(name); }
        public bool NODE_SelectTimberConnection(string name) { return SelectType(name); }
        public bool CNC_SelectMachineUnit(string name) { return SelectType(name); }

        public bool NODE_ComponentSetParameter(string name, double val)
        {
            if (m_pTree == null) return false;
            // An existing pending parameter of that name is updated, otherwise one is appended.
            ParameterW p = S.mPending.Find(x => x.cName == name);
            if (p == null) S.mPending.Add(p = new ParameterW { cName = name });
            p.dVal = val;
            // The text form comes from NcTreeStore.Str.
            p.cVal = NcTreeStore.Str(val);
            return true;
        }

        public bool CNC_UnitSetParameter(string name, double val) { return NODE_ComponentSetParameter(name, val); }
        /// <summary>
        /// A bool is stored as 1.0 or 0.0.
        /// </summary>
        public bool CNC_UnitSetParameter(string name, bool val) { return NODE_ComponentSetParameter(name, val ? 1.0 : 0.0); }

        private NcTreeNode Place(int parentID, string name)
        {
            NcTreeNode n = S.Create(parentID, name, false);
            if (n == null) return null;
            // Each pending parameter is copied into a new object, so later changes to the pending
            // list do not reach the placed node; the list itself is not cleared, so the next
            // placement gets the same values.
            foreach (ParameterW p in S.mPending) n.mParams.Add(new ParameterW { cName = p.cName, cVal = p.cVal, dVal = p.dVal });
            // Every placed node records the selected type under TypName, or an empty string when
            // none was selected.
            n.mAttribs.Add(new AttributeW { cName = "TypName", cVal = S.mSelected ?? "" });
            return n;
        }

        /// <summary>
        /// Places the selected component from p1 to p2 as a client of the current parent: its X
        /// axis runs along p1-p2, turned by dRot degrees about it; its first parameters LX, WY and HZ
        /// (also read as L, B, H) take the length, width and height. It becomes the current node.
        /// After SetPlacingTyp(false) p1 and p2 are points in the world, else in the parent's axes.
        /// </summary>
        public int NODE_PlaceComponent(string name, Point3 p1, Point3 p2, double dRot, double dWidth, double dHeight)
        {
            // A null point gives -1 before anything is created.
            if (m_pTree == null || p1 == null || p2 == null) return -1;
            NcTreeNode n = Place(-1, name);
            if (n == null) return -1;
            double[] x = { p2.GetX() - p1.GetX(), p2.GetY() - p1.GetY(), p2.GetZ() - p1.GetZ() };
            double len = Math.Sqrt(x[0] * x[0] + x[1] * x[1] + x[2] * x[2]);
            // When p1 and p2 coincide, the X axis falls back to (1,0,0) and the length stays near
            // 0.
            if (len < 1e-12) x = new double[] { 1, 0, 0 }; else for (int i = 0; i < 3; i++) x[i] /= len;
            // Y is the horizontal normal (-x1, x0, 0) of the X axis; when X is within about 0.08
            // degrees of vertical that normal would be near zero, so (0,1,0) is taken instead.
            double[] y = Math.Abs(x[2]) > 0.999999 ? new double[] { 0, 1, 0 } : new[] { -x[1], x[0], 0.0 };
            double ly = Math.Sqrt(y[0] * y[0] + y[1] * y[1] + y[2] * y[2]);
            for (int i = 0; i < 3; i++) y[i] /= ly;
            // Z is X cross Y. From p1 (0,0,0) to p2 (3,4,0): length 5, X (0.6,0.8,0), Y
            // (-0.8,0.6,0), Z (0,0,1). A vertical X (0,0,1) gives Y (0,1,0) and Z (-1,0,0).
            double[] z = { x[1] * y[2] - x[2] * y[1], x[2] * y[0] - x[0] * y[2], x[0] * y[1] - x[1] * y[0] };
            double c = Math.Cos(dRot * Math.PI / 180.0), s = Math.Sin(dRot * Math.PI / 180.0);
            // Y and Z turn about X by dRot as Y' = cY + sZ and Z' = cZ - sY, and p1 is the origin;
            // with dRot 90 in the example above, Y' is (0,0,1) and Z' is (0.8,-0.6,0).
            n.mMatrix = new[] { x[0], x[1], x[2], c * y[0] + s * z[0], c * y[1] + s * z[1], c * y[2] + s * z[2], c * z[0] - s * y[0], c * z[1] - s * y[1], c * z[2] - s * y[2], p1.GetX(), p1.GetY(), p1.GetZ() };
            // Without local placing, the world placement is taken into the parent's axes with the
            // inverse of the parent's global matrix.
            if (S.mLocalPlacing == false) n.mMatrix = NcTreeStore.Mul(n.mMatrix, NcTreeStore.Inverse(S.Global(n.mParentID)));
            string[] names = { "LX", "WY", "HZ" };
            double[] vals = { len, dWidth, dHeight };
            for (int i = 0; i < 3; i++)
            {
                // A missing LX, WY or HZ is inserted at position 0, 1 or 2; one that already
                // exists keeps its place.
                if (n.ParamIndex(names[i]) < 0) n.mParams.Insert(i, new ParameterW { cName = names[i] });
                // LX always gets the length, while WY and HZ are set only when nonzero, so a
                // pending value from NODE_ComponentSetParameter survives a 0 here.
                // NODE_ParameterSet(name, val) works on the current node.
                if (i == 0 || vals[i] != 0.0) NODE_ParameterSet(names[i], vals[i]);
            }
            return n.mID;
        }

        public int NODE_PlaceComponent(string name, Point3 p1, Point3 p2) { return NODE_PlaceComponent(name, p1, p2, 0.0, 0.0, 0.0); }

        /// <summary>
        /// Places the selected processing unit at pos as a client of the node (-1: the current
        /// node) on the reference page set last. The current node stays.
        /// </summary>
        public int CNC_PlaceMachineUnit(int nodeID, Point3 pos)
        {
            if (m_pTree == null || pos == null) return -1;
            // The current node is saved because the creation in Place can change it, and it is put
            // back right after, also when creation failed.
            int current = S.mCurrent;
            // An ID not found in the store passes -2 as the parent to Create.
            NcTreeNode n = Place(S.Get(nodeID) == null ? -2 : S.Get(nodeID).mID, S.mSelected);
            S.mCurrent = current;
            if (n == null) return -1;
            // The unit takes the store's mRefPage.
            n.mRefPage = S.mRefPage;
            // The matrix is a pure translation to pos, with no turn against the parent.
            n.mMatrix = NcTreeStore.Translation(pos.GetX(), pos.GetY(), pos.GetZ());
            return n.mID;
        }

        public int CNC_PlaceMachineUnit(Point3 pos) { return CNC_PlaceMachineUnit(-1, pos); }
        /// <summary>
        /// The polygon goes onto the new unit through PLATE_SetPolygon.
        /// </summary>
        public int CNC_PlaceMachineUnit(Point3 pos, PolygonW poly) { int id = CNC_PlaceMachineUnit(-1, pos); PLATE_SetPolygon(id, poly); return id; }

        public int JOINT_Create(string name, int machine)
        {
            if (m_pTree == null) return -1;
            // The joint is a node kept only in mJoints, with a fresh ID from NewID; a null name is
            // stored as empty.
            NcTreeNode j = new NcTreeNode { mID = S.NewID(), mName = name ?? "", mMachine = machine };
            S.mJoints[j.mID] = j;
            // The new joint becomes the current joint.
            S.mCurrentJoint = j.mID;
            return j.mID;
        }

        // materials: the standard library lies with the native kernel
        public bool NODE_SetMaterial(SolidObjMaterialW material) { NcTreeNode n = m_pTree == null ? null : S.Cur; if (n == null || material == null) return false; n.mMaterial = material.MatName; return true; }
        /// <summary>
        /// A new material object carrying only the name; nothing is looked up.
        /// </summary>
        public SolidObjMaterialW StandardMaterialCreateFrom(string matName, string group) { return new SolidObjMaterialW { MatName = matName }; }
        /// <summary>
        /// Likewise, only the visualisation material name is set.
        /// </summary>
        public SolidObjMaterialW StandardVisuMatFind(string visuMatName) { return new SolidObjMaterialW { VisuMatName = visuMatName }; }

        // face objects: points and faces of a node
        /// <summary>
        /// A face object of points and faces as a client of the current parent.
        /// </summary>
        public int NODE_CreateFaceObj(string name, int machine, List<XYZW> points, List<XYZW> texCoords, List<Face> faces, Matrix43W matrix)
        {
            if (m_pTree == null || points == null) return -1;
            NcTreeNode n = S.Create(-1, name, false);
            if (n == null) return -1;
            n.mMachine = machine;
            n.mMatrix = NcTreeStore.FromW(matrix);
            // Points are copied into new three-value arrays; a non-null point list is what FaceObj
            // takes as the mark of a face object.
            n.mFacePoints = points.ConvertAll(p => new[] { p.GetX(), p.GetY(), p.GetZ() });
            // Each face's index list is copied; null faces give an empty list.
            n.mFaces = faces == null ? new List<Face>() : faces.ConvertAll(f => new Face(new List<int>(f.m_Pts)));
            return n.mID;
        }

        /// <summary>
        /// Null for a missing handle, an unknown node or a node without face points, so every
        /// face-object edit below fails on such a node.
        /// </summary>
        private NcTreeNode FaceObj(int nodeID) { NcTreeNode n = m_pTree == null ? null : S.Get(nodeID); return n == null || n.mFacePoints == null ? null : n; }
        public bool NODE_IsFaceObj(int nodeID) { return FaceObj(nodeID) != null; }

        /// <summary>
        /// Fills XYZW lists, with the points in the node's own axes.
        /// </summary>
        public bool NODE_GetFaceObj(int lNodeID, List<XYZW> Points, List<XYZW> TexCoord, List<Face> Faces) { return NODE_GetFaceObj(lNodeID, Points, TexCoord, Faces, false); }

        /// <summary>
        /// The points (placed in the world with bTransform) and faces of the face object. Texture
        /// coordinates are not kept.
        /// </summary>
        public bool NODE_GetFaceObj<T>(int lNodeID, List<T> Points, List<T> TexCoord, List<Face> Faces, bool bTransform) where T : Point3
        {
            NcTreeNode n = FaceObj(lNodeID);
            if (n == null) return false;
            // With bTransform the global matrix is used, else the identity, so the points stay as
            // stored.
            double[] m = bTransform ? S.Global(n.mID) : NcTreeStore.Identity();
            // Each point becomes X*m[0..2] + Y*m[3..5] + Z*m[6..8] + m[9..11], so with identity
            // axes and origin (100,0,0) the point (1,2,3) becomes (101,2,3). Points are appended
            // without clearing the list. The cast works only when T is XYZW or a type XYZW derives
            // from; any other T throws InvalidCastException.
            if (Points != null) foreach (double[] p in n.mFacePoints) Points.Add((T)(Point3)new XYZW(m[0] * p[0] + m[3] * p[1] + m[6] * p[2] + m[9], m[1] * p[0] + m[4] * p[1] + m[7] * p[2] + m[10], m[2] * p[0] + m[5] * p[1] + m[8] * p[2] + m[11]));
            // Faces are appended as copies of their index lists.
            if (Faces != null) foreach (Face f in n.mFaces) Faces.Add(new Face(new List<int>(f.m_Pts)));
            return true;
        }

        /// <summary>
        /// The face's index list is copied; its indices are not checked against the point count.
        /// </summary>
        public bool NODE_AddFaceObjFace(int nodeID, Face face) { NcTreeNode n = FaceObj(nodeID); if (n == null || face == null) return false; n.mFaces.Add(new Face(new List<int>(face.m_Pts))); return true; }
        public bool NODE_AddFaceObjPoint(int nodeID, double x, double y, double z) { NcTreeNode n = FaceObj(nodeID); if (n == null) return false; n.mFacePoints.Add(new[] { x, y, z }); return true; }
        /// <summary>
        /// Moves one point by the offset in the node's own axes; an out-of-range item gives false.
        /// </summary>
        public bool NODE_MoveFaceObjPoint(int nodeID, int item, double dx, double dy, double dz) { NcTreeNode n = FaceObj(nodeID); if (n == null || item < 0 || item >= n.mFacePoints.Count) return false; double[] p = n.mFacePoints[item]; p[0] += dx; p[1] += dy; p[2] += dz; return true; }
        public bool NODE_RemoveFaceObjFace(int nodeID, int item) { NcTreeNode n = FaceObj(nodeID); if (n == null || item < 0 || item >= n.mFaces.Count) return false; n.mFaces.RemoveAt(item); return true; }
        public bool NODE_ClearFaceObjFaces(int nodeID) { NcTreeNode n = FaceObj(nodeID); if (n == null) return false; n.mFaces.Clear(); return true; }
        /// <summary>
        /// Reverses the index order of every face, which flips its winding.
        /// </summary>
        public bool NODE_ChangeFaceObjOrientation(int nodeID) { NcTreeNode n = FaceObj(nodeID); if (n == null) return false; foreach (Face f in n.mFaces) f.m_Pts.Reverse(); return true; }
        /// <summary>
        /// Scales the points about their centre.
        /// </summary>
        public bool NODE_ScalFaceObjFace(int nodeID, double factor)
        {
            NcTreeNode n = FaceObj(nodeID);
            if (n == null || n.mFacePoints.Count == 0) return false;
            double[] c = new double[3];
            // The centre is the mean of the points, built by adding each coordinate divided by the
            // count.
            foreach (double[] p in n.mFacePoints) for (int i = 0; i < 3; i++) c[i] += p[i] / n.mFacePoints.Count;
            // Points (0,0,0) and (2,0,0) with factor 2 have centre (1,0,0) and become (-1,0,0) and
            // (3,0,0); a factor of 0 puts every point on the centre.
            foreach (double[] p in n.mFacePoints) for (int i = 0; i < 3; i++) p[i] = c[i] + (p[i] - c[i]) * factor;
            return true;
        }

        // solid collection items
        public Line3DSolidObjW SOLID_GetLine3D(int item) { Line3DSolidObjW o = new Line3DSolidObjW(); int id = SOLID_GetTreeID(item); if (id < 0) return o; o.mTreeId = id; o.mMachine = SOLID_GetMachineNumber(item); o.mLayer = SOLID_GetLayerNumber(item); o.mWallLayer = SOLID_GetWallLayerNumber(item); o.mMatrix = NODE_GetMatrix(id); return o; }
        /// <summary>
        /// Same fields as SOLID_GetLine3D; the matrix is the global matrix of the node behind the
        /// item.
        /// </summary>
        public Symbol3DObjW SOLID_GetSymbol3D(int item) { Symbol3DObjW o = new Symbol3DObjW(); int id = SOLID_GetTreeID(item); if (id < 0) return o; o.mTreeId = id; o.mMachine = SOLID_GetMachineNumber(item); o.mLayer = SOLID_GetLayerNumber(item); o.mWallLayer = SOLID_GetWallLayerNumber(item); o.mMatrix = NODE_GetMatrix(id); return o; }
        public ParameterW NODE_SolidParameterGet(int itemSolid, int itemPara) { return new ParameterW(); }
        public MovementW NODE_SolidMovementGet(int itemSolid, int itemMove) { return new MovementW(); }

        //
        // Stand-ins for the native geometry kernel: trimming, sawing, kerfs, penetrations and
        // planes of solids are computed there. They do nothing and report failure.
        //
        public EqPlaneW NODE_CNC_GetPlaneFromSolid(int nodeID, int item, int page) { return new EqPlaneW(); }
        public Matrix43W NODE_CNC_GetMatrixFromSolid(int nodeID, int item) { return new Matrix43W(); }
        public bool NODE_IsPointInBody(int nodeID, Point3 point, double dTol) { return false; }
        public bool NODE_TrimComponent(int nodeID, Ray ray, EqPlaneW plane1, EqPlaneW plane2, double dExtend, WitchCutParamW cutParam) { return false; }
        public bool NODE_CutAlongComponent(int nodeID, Ray ray, EqPlaneW plane1, EqPlaneW plane2, double dExtend, WitchCutParamW cutParam) { return false; }
        public bool NODE_TrimDovetailJoint(int nodeID, Ray ray, int turnType, int dirTyp, double dOffset, double dCross, int targetID, EqPlaneW target, PlaceParamW param1, PlaceParamW param2) { return false; }
        public bool NODE_TrimPegAndHole(int nodeID, Ray ray, int refSide, int typ, double dDisplacement, double dLen, double dWidth, double dDepth, double dCross, double dJointWidth, int targetID, EqPlaneW target, PegAndHoleParamW peg, PegAndHoleParamW hole) { return false; }
        public bool NODE_TrimPegAndHole(int nodeID, Ray ray, int refSide, int typ, double dDisplacement, double dLen, double dWidth, double dDepth, double dCross, double dJointWidth, int targetID, EqPlaneW target, PlaceParamW peg, PlaceParamW hole) { return false; }
        public int CNC_PlaceSaw(int nodeID, Ray ray, EqPlaneW plane1, EqPlaneW plane2, double dDistance, bool addSaw) { return -1; }
        public int CNC_PlaceSawAlong(int BeamID, Ray TrimDirection, EqPlaneW TargetPlane1, EqPlaneW TargetPlane2, double CutDistance, bool addSaw, double dLx, int typ, int refPage, ref int jointId) { return -1; }
        public int CNC_PlaceKerf(int nodeID, MachineParamW machineParam, PlaceParamW placeParam) { return -1; }
        public bool CNC_ComputeKerfParameter(int supportID, int supportID2, int compoID, int page, int typ, EqPlaneW area, EqPlaneW border1, EqPlaneW border2, PlaceParamW placeParam, PlaceParamW markingParam) { return false; }
        public bool CNC_DeleteOuterCNCUnits(int nodeID, double dTol) { return false; }
        public bool CNC_TrimmAndComputePenetrates(longArrayW pTimbersDest, longArrayW pTimbersColl, EqPlaneW TargetPlane1, double dCutDistance, MachineParamW MParamW, bool createJoints, longArrayW pNewIdsW, Ray trimDir, double dEnlarge) { return false; }
        public bool CNC_LogCabin_SetMachineUnits(int nodeID1, int nodeID2, LogcabinCogDepthParamW param, bool bBoth) { return false; }
        public bool CNC_Logcabin_ComputePenetrates(int rootID1, int rootID2, longArrayW filter, MachineParamW machineParam) { return false; }
        public bool CNC_Logcabin_ComputeWallApertureSections(int nodeID1, int nodeID2, LogcabinApertureParamW param) { return false; }
        public bool CNC_Logcabin_PlaceWeatherGroove(int rootID, double dDistance, double dDepth) { return false; }
        public bool GetAreaObjsDormebex(int nodeID, CAreaObjListNemeW list, bool withClients, int clientItem, bool b) { return false; }

        /// <summary>
        /// Dispose(true) comes from Dispose() and takes DestroyTree, while false takes ReleaseTree;
        /// a derived class overriding this method gets the same flag.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyTree();
            }
            else
            {
                ReleaseTree();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once Dispose has run.
            GC.SuppressFinalize(this);
        }

    }//class
}//namespace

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
        /// These values are the operation codes passed through unchanged as the last argument of
        /// SOLID_DoBooelean.
        /// </summary>
        public const int BOOL_NOTHING = 0;
        public const int BOOL_DIFFERENCE = 1;
        public const int BOOL_UNION = 2;
        public const int BOOL_INTERSECTION = 3;

        /// <summary>
        /// Native tree owned by this wrapper. Every member checks it for null first and then
        /// returns a neutral value (false, 0, -1 or null) instead of calling into native code.
        /// </summary>
        private CNCTreeStruct* m_pTree;

        public static void ErrorListClear() { ClearError(); }
        public static int ErrorListGetCnt() { return GetErrorCnt(); }
        /// <summary>
        /// The index goes to native code unchecked. Keep it within 0 and ErrorListGetCnt() - 1.
        /// </summary>
        public static string ErrorListGetItem(int index) { return StringW.ConvertTCHAR(GetError(index)); }

        /// <summary>
        /// GC.KeepAlive(this) after each native call keeps this object reachable until the call
        /// returns. Without it, finalization could release m_pTree while native code is still using
        /// it. Every wrapper below follows the same pattern.
        /// </summary>
        public bool AddGenLevel(int level) { if (m_pTree == null) return false; bool isTrue = NODE_AddGenLevel(m_pTree, level); GC.KeepAlive(this); return isTrue; }
        public int GetGenLevel(int lItem) { if (m_pTree == null) return 0; int val = NODE_GetGenLevel(m_pTree, lItem); GC.KeepAlive(this); return val; }
        public bool ClearGenLevels() { if (m_pTree == null) return false; bool isTrue = NODE_ClearGenLevels(m_pTree); GC.KeepAlive(this); return isTrue; }

        public bool SaveAsXML(string FileName) { return SaveAsXML(FileName, true); }

        public bool IsFileWriting() { if (m_pTree == null) return false; bool isTrue = CheckIfFileWriting(m_pTree); GC.KeepAlive(this); return isTrue; }

        // wait until a file is ready to read
        public void WaitForFileInUse(string FileName)
        {
            // Scans the modules loaded into the current process, not files opened by other
            // processes.
            Process process = System.Diagnostics.Process.GetCurrentProcess();
            // Somebody else or we are just writing to this file ?
            for (bool FileNotClose = true; FileNotClose; )
            {
                FileNotClose = false;
                foreach (ProcessModule module in process.Modules)
                {
                    // ModuleName is a bare file name, and the comparison is ordinal and
                    // case-sensitive. Pass a name without a path, or it never matches.
                    if (module.ModuleName == FileName)
                    {
                        FileNotClose = true; // Warten, bis die Datei wieder zu ist
                        // Waits one second per retry. The break then restarts the scan over a
                        // fresh enumeration instead of continuing the old one.
                        Thread.Sleep(1000);
                        break; // nochmal von vorne beginnen
                    }//if
                }//foreach
            }//for
        }


        public bool SetPlacingTyp(bool bLocal) { if (m_pTree == null) return false; SetNCPlacementType(m_pTree, bLocal); GC.KeepAlive(this); return true; }

        /// <summary>
        /// The native result is a double. The cast truncates toward zero, so 7.9 becomes 7. Values
        /// beyond the int range do not convert meaningfully.
        /// </summary>
        public int GetLastID() { if (m_pTree == null) return -1; double val = GetBoughLastID(m_pTree); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// -1 means there is no tree, which keeps it distinct from a real count of 0.
        /// </summary>
        public int GetCntIDs() { if (m_pTree == null) return -1; double val = NODE_GetCntElemSource(m_pTree); GC.KeepAlive(this); return (int)val; }
        public bool MoveIDs(int lSrcID, int lNextID) { if (m_pTree == null) return false; bool isTrue = BOUGH_ChangeIDsAndMoveNodes(m_pTree, lSrcID, lNextID); GC.KeepAlive(this); return isTrue; }
        public int GetMinID(int IDoffset) { if (m_pTree == null) return -1; double val = BOUGH_GetMinID(m_pTree, IDoffset); GC.KeepAlive(this); return (int)val; }
        public bool RenovateIDs() { if (m_pTree == null) return false; bool isTrue = BOUGH_ChangeIDs(m_pTree); GC.KeepAlive(this); return isTrue; }
        public int CreateNewID() { if (m_pTree == null) return -1; int intValue = BOUGH_IDCreateNew(m_pTree); GC.KeepAlive(this); return intValue; }

        public int StandardVisuMatGetCnt() { if (m_pTree == null) return 0; int iCount = NODE_StandardVisuMatGetCnt(m_pTree); GC.KeepAlive(this); return iCount; }
        public int StandardMaterialGetCnt() { if (m_pTree == null) return 0; int iCount = NODE_StandardMaterialGetCnt(m_pTree); GC.KeepAlive(this); return iCount; }

        //
        // SOLID computation
        //

        public bool SOLID_Compute(int lRoot, bool turbo) { try { if (m_pTree == null) return false; bool val = NODE_SolidCompute(m_pTree, lRoot, turbo); GC.KeepAlive(this); return val; } catch (Exception exception) { string s = exception.Message; } GC.KeepAlive(this); return false; }
        /// <summary>
        /// Same as the overload above, with turbo fixed to true.
        /// </summary>
        public bool SOLID_Compute(int lRoot) { try { if (m_pTree == null) return false; bool val = NODE_SolidCompute(m_pTree, lRoot, true); GC.KeepAlive(this); return val; } catch (Exception exception) { string s = exception.Message; } GC.KeepAlive(this); return false; }

        public int SOLID_ComputeOtherwise() { if (m_pTree == null) return 0; int val = NODE_ChildsAreSolidCompute(m_pTree); GC.KeepAlive(this); return val; }

        public bool SOLID_ComputeAreas(int lRootID) { if (m_pTree == null) return false; bool isTrue = NODE_CompAreasFromBough(m_pTree, lRootID); GC.KeepAlive(this); return isTrue; }


        //
        // SOLID COLLECTION
        //
        public int SOLID_CollectionCreate(int lRoot) { if (m_pTree == null) return -1; int val = NODE_SolidCollectionCreate(m_pTree, lRoot); GC.KeepAlive(this); return val; }
        /// <summary>
        /// Solid must not be null; its GetDataPtr() is dereferenced without a check. The item index
        /// is passed to native code unchecked.
        /// </summary>
        public bool SOLID_CollectionGetItem(int item, SurfaceSolidW Solid) { if (m_pTree == null) return false; bool isTrue = NODE_SolidCollectionGetItem(m_pTree, item, Solid.GetDataPtr()); GC.KeepAlive(this); return isTrue; }
        public int SOLID_CollectionCreateMaterials() { if (m_pTree == null) return 0; int val = NODE_SolidCollectionCreateMaterials(m_pTree); GC.KeepAlive(this); return val; }
        public int SOLID_CollectionGetCntMaterials() { if (m_pTree == null) return 0; int val = NODE_SolidCollectionGetCntMaterials(m_pTree); GC.KeepAlive(this); return val; }
        public bool SOLID_GetTextureOffset(int iMat) { if (m_pTree == null) return false; bool isTrue = NODE_GetTextureOffset(m_pTree, iMat); GC.KeepAlive(this); return isTrue; }


        //
        // pTessOPtions must no be null!!!!
        //

        public bool SOLID_Tessel(int item, TesselSolidObjW TessObj) { if (m_pTree == null) return false; unsafe { void* pSolid = NODE_SolidCollectionGetPointer(m_pTree, item); if (pSolid == null) { GC.KeepAlive(this); return false; } void* pMaterial = NODE_SolidCollectionGetMaterialPointer(m_pTree, item); var pTessPar = (CGluTessAreaObj*)TessObj.GetDataPtr(); if (pTessPar == null) { GC.KeepAlive(this); return false; } TessObj.SetFilterNumber(SOLID_GetMachineNumber(item)); TessObj.SetLayerNumber(SOLID_GetLayerNumber(item)); TessObj.SetWallLayerNumber(SOLID_GetWallLayerNumber(item)); byte SolidSharp = (byte)((SOLID_GetSharp(item) == 0) ? 0 : 1); TessObj.SetSharp(SolidSharp != 0); bool isTrue = CGluTessAreaObj_AssumeSolid(pTessPar, pMaterial, pSolid, true); GC.KeepAlive(this); return isTrue; } }

        public int SOLID_GetMachineNumber(int item) { if (m_pTree == null) return 0; int val = NODE_SolidGetMachineNumber(m_pTree, item); GC.KeepAlive(this); return val; }
        public int SOLID_GetWallLayerNumber(int item) { if (m_pTree == null) return 0; int val = NODE_SolidGetWallLayerNumber(m_pTree, item); GC.KeepAlive(this); return val; }
        public int SOLID_GetLayerNumber(int item) { if (m_pTree == null) return 0; int val = NODE_SolidGetLayerNumber(m_pTree, item); GC.KeepAlive(this); return val; }
        public int SOLID_GetTreeID(int item) { if (m_pTree == null) return -1; double val = NODE_SolidGetTreeID(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// Converts the native bool into 0 or 1. SOLID_Tessel turns it back into a bool.
        /// </summary>
        public int SOLID_GetSharp(int item) { if (m_pTree == null) return 0; bool isTrue = NODE_SolidGetSharp(m_pTree, item); GC.KeepAlive(this); return isTrue ? 1 : 0; }


        /// <summary>
        /// A float literal widened to double, so the no-tree result is exactly 0.0.
        /// </summary>
        public double SOLID_MovementGetX(int lNodeID) { if (m_pTree == null) return 0.0f; double val = NODE_SolidMovementGetX(m_pTree, lNodeID); GC.KeepAlive(this); return val; }

        public bool SOLID_MovementSet(int lNodeID, int lPlaceType) { if (m_pTree == null) return false; bool isTrue = NODE_SolidMovementSet(m_pTree, lNodeID, lPlaceType); GC.KeepAlive(this); return isTrue; }

        public bool SOLID_ParameterSet(int lNodeID, int lIndex, double dValue) { if (m_pTree == null) return false; bool isTrue = NODE_SolidParameterSet(m_pTree, lNodeID, lIndex, dValue); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Pass one of the BOOL_ constants as typ.
        /// </summary>
        public bool NODE_SetBoolOperation(int typ) { if (m_pTree == null) return false; bool isTrue = NODE_SetBoolOperation(m_pTree, typ); GC.KeepAlive(this); return isTrue; }

        public int CNC_PlaceSawAlong(int BeamID,
           Ray TrimDirection,
           EqPlaneW TargetPlane1,
           EqPlaneW TargetPlane2,
           double CutDistance,
           bool addSaw,
           double dLx,
           int typ)
        {
            // The joint id output is discarded, and 0 is passed for the extra argument. Use the
            // full overload to read the created joint.
            int jointId = 0;
            return CNC_PlaceSawAlong(BeamID, TrimDirection, TargetPlane1, TargetPlane2, CutDistance, addSaw, dLx, typ, 0, ref jointId);
        }

        public int CNC_PlaceMarking(int suppNodeID, int suppPage, int compoNodeID)
        {
            // -1 means there is no tree.
            if (m_pTree == null) return -1;
            int val = CNC_PlaceMarking(m_pTree, suppNodeID, suppPage, compoNodeID);
            GC.KeepAlive(this);
            return val;
        }


        public bool NODE_GetFaceObj(int lNodeID, List<Point3> Points,
            List<Point3> TexCoord, /* normals not used */
            List<Face> Faces)
        {
            // The trailing false is fixed here. Use the five-argument overload to pass true.
            return NODE_GetFaceObj(lNodeID, Points, TexCoord, Faces, false);
        }

        public void NODE_MirrorFaceObj(int lNodeID)
        {
            if (m_pTree != null)
            {

                NODE_MirrorFaceObj(m_pTree, lNodeID);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The two methods differ only in the flag passed to the same native call: true here, false
        /// below.
        /// </summary>
        public bool NODE_SetAsCurrent(int lNodeID) { if (m_pTree == null) return false; bool isTrue = NODE_ChangeElemSourceAsCurrentwith(m_pTree, lNodeID, true); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetCurrent(int lNodeID) { if (m_pTree == null) return false; bool isTrue = NODE_ChangeElemSourceAsCurrentwith(m_pTree, lNodeID, false); GC.KeepAlive(this); return isTrue; }
        public bool NODE_HasChildWithId(int lNodeID, int lChildID) { if (m_pTree == null) return false; bool isTrue = NODE_HasChildWithId(m_pTree, lNodeID, lChildID); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetInZeroPosition(int lNodeID) { if (m_pTree == null) return false; bool isTrue = NODE_SetElemSourceInZeroPosition(m_pTree, lNodeID); GC.KeepAlive(this); return isTrue; }

        //clients of the current node
        public int NODE_ClientGetCnt() { if (m_pTree == null) return -1; double val = NODE_ClientGetCnt(m_pTree); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// This overload takes a node ID and an item index, while the one below takes only a client
        /// index. Mind the overload resolution when passing a single int.
        /// </summary>
        public int NODE_ClientGetID(int nodeID, int item) { if (m_pTree == null) return -1; double val = NODE_ClientGetID(m_pTree, nodeID, item); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientGetID(int itemClient) { if (m_pTree == null) return -1; double val = NODE_ClientGetID(m_pTree, itemClient); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientSetAsCurrent(int item) { if (m_pTree == null) return -1; double val = NODE_ClientSetAsCurrent(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientSetCurrent(int item) { if (m_pTree == null) return -1; double val = NODE_ClientSetCurrent(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientSetCurrentAsParent() { if (m_pTree == null) return -1; double val = NODE_ClientSetCurrentAsParent(m_pTree); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientSetCurrentAsParent(int item) { if (m_pTree == null) return -1; double val = NODE_ClientSetCurrentAsParent(m_pTree, item); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// The result of every client navigation call is a truncated double, and -1 means there is
        /// no tree.
        /// </summary>
        public int NODE_ParentSetCurrent(int id, int num1, int num2) { if (m_pTree == null) return -1; double val = NODE_ParentSetCurrent(m_pTree, id, num1, num2); GC.KeepAlive(this); return (int)val; }
        public int NODE_ClientParentAsCurrent() { if (m_pTree == null) return -1; double val = NODE_ClientParentAsCurrent(m_pTree); GC.KeepAlive(this); return (int)val; }

        /// <summary>
        /// The bool overload is chosen only when four ints are passed. The three-int overload
        /// returns the truncated native double.
        /// </summary>
        public bool NODE_FindParent(int rootID, int cntSteps, int filter1, int filter2) { if (m_pTree == null) return false; bool isTrue = NODE_ClientSetCurrentParentThatPassesFilter(m_pTree, rootID, cntSteps, filter1, filter2); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// Returns 0, not -1, when there is no tree.
        /// </summary>
        public int NODE_FindParent(int rootID, int FilterBegin, int FilterEnd) { if (m_pTree == null) return 0; double val = NODE_ClientSetCurrentParentThatPassesFilter(m_pTree, rootID, FilterBegin, FilterEnd); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// Passes the same filter as both begin and end, which restricts the search to that single
        /// filter value.
        /// </summary>
        public int NODE_FindParent(int rootID, int Filter) { if (m_pTree == null) return 0; double val = NODE_ClientSetCurrentParentThatPassesFilter(m_pTree, rootID, Filter, Filter); GC.KeepAlive(this); return (int)val; }


        public bool NODE_Client_CNC_IsCuttingUnit(int item, bool bBegin) { if (m_pTree == null) return false; bool isTrue = NODE_Client_CNC_IsCuttingUnit(m_pTree, item, bBegin); GC.KeepAlive(this); return isTrue; }
        public bool NODE_Client_CNC_IsPenetrateWithParentBox(int ClientID, double dTol) { if (m_pTree == null) return false; bool isTrue = NODE_Client_CNC_IsPenetrateWithParentBox(m_pTree, ClientID, dTol); GC.KeepAlive(this); return isTrue; }

        //Balken solid
        public int NODE_SolidGetCnt() { if (m_pTree == null) return -1; double val = NODE_SolidGetCnt(m_pTree); GC.KeepAlive(this); return (int)val; }
        public int NODE_SolidGetID(int itemSolid) { if (m_pTree == null) return -1; double val = NODE_SolidGetID(m_pTree, itemSolid); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// A null native pointer maps to null rather than an empty string.
        /// </summary>
        public string NODE_SolidGetName(int itemSolid) { if (m_pTree == null) return null; unsafe { char* name = NODE_SolidGetName(m_pTree, itemSolid); if (name == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(name); } }
        public int NODE_SolidParameterGetCnt(int itemSolid) { if (m_pTree == null) return -1; double val = NODE_SolidParameterGetCnt(m_pTree, itemSolid); GC.KeepAlive(this); return (int)val; }
        public bool NODE_SolidParameterSet(int itemSolid, int itemPara, double dValue) { if (m_pTree == null) return false; bool isTrue = NODE_SolidParameterSet(m_pTree, itemSolid, itemPara, dValue); GC.KeepAlive(this); return isTrue; }
        public int NODE_SolidMovementGetCnt(int itemSolid) { if (m_pTree == null) return -1; double val = NODE_SolidMovementGetCnt(m_pTree, itemSolid); GC.KeepAlive(this); return (int)val; }

        public bool NODE_MovementsClear() { if (m_pTree == null) return false; bool isTrue = NODE_MovementsClear(m_pTree); GC.KeepAlive(this); return isTrue; }

        //all nodetyps
        public string NODE_GetName(int nodeId) { if (m_pTree == null) return null; unsafe { char* name = NODE_GetName(m_pTree, nodeId); if (name == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(name); } }

        /// <summary>
        /// Acts on the current node. The overload above takes an explicit node ID.
        /// </summary>
        public string NODE_GetName()
        {
            if (m_pTree == null) return null;
            unsafe { char* name = NODE_GetName(m_pTree); if (name == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(name); }
        }


        public bool NODE_ParameterSet(int nodeID, int item, double val) { if (m_pTree == null) return false; bool isTrue = NODE_ParameterSet(m_pTree, nodeID, item, val); GC.KeepAlive(this); return isTrue; }
        public int NODE_ParameterCnt() { if (m_pTree == null) return -1; double val = NODE_ParameterCnt(m_pTree); GC.KeepAlive(this); return (int)val; }

        public bool NODE_Symbol3DAddLine(double orgx, double orgy, double dirx, double diry) { if (m_pTree == null) return false; bool isTrue = NODE_Symbol3DAddLine(m_pTree, orgx, orgy, dirx, diry); GC.KeepAlive(this); return isTrue; }

        public int NODE_GetCntSymbol3DLines() { if (m_pTree == null) return 0; int val = NODE_GetCntSymbol3DLines(m_pTree); GC.KeepAlive(this); return val; }


        /// <summary>
        /// The native signature takes the length before the node ID, so the arguments are reordered
        /// here.
        /// </summary>
        public bool NODE_TrimArrowSymbol3D(int lNodeID, double dLen) { if (m_pTree == null) return false; bool isTrue = NODE_TrimArrowSymbol3D(m_pTree, dLen, lNodeID); GC.KeepAlive(this); return isTrue; }

        public int NODE_MovementGetCnt() { if (m_pTree == null) return -1; double val = NODE_MovementGetCnt(m_pTree); GC.KeepAlive(this); return (int)val; }

        public bool NODE_MovementSet(int lNodeID, bool bRot, bool bAdd, double dX, double dY, double dZ) { if (m_pTree == null) return false; bool isTrue = NODE_MovementSet(m_pTree, lNodeID, bRot, bAdd, dX, dY, dZ); GC.KeepAlive(this); return isTrue; }

        public bool NODE_LocalMoveBough(int lNodeID, bool bMoveClients, double dX, double dY, double dZ) { if (m_pTree == null) return false; bool isTrue = NODE_LocalMove(m_pTree, lNodeID, bMoveClients, dX, dY, dZ); GC.KeepAlive(this); return isTrue; }

        public int NODE_AttribCnt() { if (m_pTree == null) return -1; double val = NODE_AttribCnt(m_pTree); GC.KeepAlive(this); return (int)val; }

        /// <summary>
        /// Returns 0 when there is no tree. The parameterless overload below returns -1 in the same
        /// case.
        /// </summary>
        public int NODE_GetMachineNumber(int lNodeID) { if (m_pTree == null) return 0; int val = NODE_GetMachineNumber(m_pTree, lNodeID); GC.KeepAlive(this); return val; }
        public int NODE_GetMachineNumber()
        {
            if (m_pTree == null) return -1;
            int val = NODE_GetMachineNumber(m_pTree); GC.KeepAlive(this); return val;
        }

        public bool NODE_SetGenLevel(int level) { if (m_pTree == null) return false; bool isTrue = NODE_SetGenLevel(m_pTree, level); GC.KeepAlive(this); return isTrue; }

        public bool NODE_SetMachineNumber(int nodeID, int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetMachineNumber(m_pTree, nodeID, number); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetMachineNumber(int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetMachineNumber(m_pTree, number); GC.KeepAlive(this); return isTrue; }
        /// <summary>
        /// Returns -1 when there is no tree.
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
        /// Returns 0 when there is no tree. The parameterless overload returns -1.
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
        /// NODE_SetWallLayerNumber. Swapping them compiles silently.
        /// </summary>
        public bool NODE_SetLayerNumber(int number, int nodeID) { if (m_pTree == null) return false; bool isTrue = NODE_SetLayerNumber(m_pTree, number, nodeID); GC.KeepAlive(this); return isTrue; }
        public bool NODE_SetLayerNumber(int number) { if (m_pTree == null) return false; bool isTrue = NODE_SetLayerNumber(m_pTree, number); GC.KeepAlive(this); return isTrue; }

        public int NODE_CNC_GetReferencePage() { if (m_pTree == null) return -1; int val = NODE_CNC_GetReferencePage(m_pTree); GC.KeepAlive(this); return val; }

        public bool NODE_CNC_DeleteCuttingUnits(bool bBegin) { if (m_pTree == null) return false; bool isTrue = NODE_CNC_DeleteCuttingUnits(m_pTree, bBegin); GC.KeepAlive(this); return isTrue; }

        public bool NODE_CNC_TestAreCuttingUnitsOnTheEnd(bool bBegin) { if (m_pTree == null) return false; bool isTrue = NODE_CNC_TestAreCuttingUnitsOnTheEnd(m_pTree, bBegin); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// P1 and P2 receive the result through their native buffers. Unlike the overload below,
        /// this one does not check those buffers for null.
        /// </summary>
        public bool NODE_GetAxisPoints(int lNodeID, bool bLocal, Point3 P1, Point3 P2) { if (m_pTree == null) return false; unsafe { void* p1 = P1.GetDataPtr(); void* p2 = P2.GetDataPtr(); bool isTrue = NODE_GetAxisPoints(m_pTree, lNodeID, bLocal, (CXYZ*)p1, (CXYZ*)p2); GC.KeepAlive(this); return isTrue; } }

        public bool NODE_GetAxisPoints(Point3 Begin, Point3 End)
        {
            if (m_pTree == null) return false;
            // A null point buffer returns false before native code is called.
            if (Begin.GetDataPtr() == null) return false;
            if (End.GetDataPtr() == null) return false;
            unsafe { void* p1 = Begin.GetDataPtr(); void* p2 = End.GetDataPtr(); bool isTrue = NODE_GetAxisPoints(m_pTree, (CXYZ*)p1, (CXYZ*)p2); GC.KeepAlive(this); return isTrue; }
        }

        public bool NODE_GetBox(bool bLocal, Point3 MinP, Point3 MaxP, bool withHLP_Numbers)
        {
            if (m_pTree == null) return false;
            if (MinP.GetDataPtr() == null) return false;
            if (MaxP.GetDataPtr() == null) return false;
            unsafe { void* p1 = MinP.GetDataPtr(); void* p2 = MaxP.GetDataPtr(); bool isTrue = NODE_GetBox(m_pTree, bLocal, (CXYZ*)p1, (CXYZ*)p2, withHLP_Numbers); GC.KeepAlive(this); return isTrue; }
        }

        /// <summary>
        /// Omits the numbers controlled by withHLP_Numbers.
        /// </summary>
        public bool NODE_GetBox(bool bLocal, Point3 MinP, Point3 MaxP) { return NODE_GetBox(bLocal, MinP, MaxP, false); }


        public double CNC_DislocationClients(int lPartID) { if (m_pTree == null) return 0.0; double val = CNC_DislocationClients(m_pTree, lPartID); GC.KeepAlive(this); return val; }


        public bool NODE_ComputeTheMovementsAndParameter() { if (m_pTree == null) return false; bool isTrue = NODE_ComputeTheMovementsAndParameter(m_pTree); GC.KeepAlive(this); return isTrue; }

        public bool NODE_IsCollision(int lNodeID1, int lNodeID2, double dTolerance) { if (m_pTree == null) return false; bool isTrue = NODE_IsCollision(m_pTree, lNodeID1, lNodeID2, dTolerance); GC.KeepAlive(this); return isTrue; }


        public int NODE_GetJointID(int nodeID) { if (m_pTree == null) return -1; int val = NODE_GetJointID(m_pTree, nodeID); GC.KeepAlive(this); return val; }

        public int NODE_GetJointID()
        {
            if (m_pTree == null) return -1;
            int val = NODE_GetJointID(m_pTree); GC.KeepAlive(this); return val;
        }

        /// <summary>
        /// cntSteps is forwarded unchanged. The parameterless overload below returns a truncated
        /// double.
        /// </summary>
        public int NODE_GetParentID(int nodeID, int cntSteps) { if (m_pTree == null) return -1; int val = NODE_GetParentID(m_pTree, nodeID, cntSteps); GC.KeepAlive(this); return val; }
        public int NODE_GetParentID()
        {
            if (m_pTree == null) return -1;
            double val = NODE_GetParentID(m_pTree); GC.KeepAlive(this); return (int)val;
        }


        public int NODE_GetCurrentID()
        {
            if (m_pTree == null) return -1;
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
        /// A null native name maps to null.
        /// </summary>
        public string JOINT_GetName() { if (m_pTree == null) return null; unsafe { char* jointName = JOINT_GetName(m_pTree); if (jointName == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return StringW.ConvertTCHAR(jointName); } }
        public int JOINT_GetID() { if (m_pTree == null) return -1; double val = JOINT_GetID(m_pTree); GC.KeepAlive(this); return (int)val; }
        public int JOINT_GetMachineNumber() { if (m_pTree == null) return -1; int val = JOINT_GetMachineNumber(m_pTree); GC.KeepAlive(this); return val; }
        public int JOINT_GetCntNodes() { if (m_pTree == null) return -1; double val = JOINT_GetCntNodes(m_pTree); GC.KeepAlive(this); return (int)val; }
        public int JOINT_GetNodeID(int itemNode) { if (m_pTree == null) return -1; double val = JOINT_GetNodeID(m_pTree, itemNode); GC.KeepAlive(this); return (int)val; }
        /// <summary>
        /// The single-argument overload leaves autoDelete and checkIsExist to the native default.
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
            // Forwards with 0.0 as the final argument.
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
        /// Returns -1 when either tree is missing. Otherwise the native result is returned
        /// unchanged.
        /// </summary>
        public int BOUGH_InsertNode(int lDesID, NCTreeStructW pSrcTree, int lSrcID) { if (pSrcTree == null) return -1; if (m_pTree == null) { return -1; } unsafe { CNCTreeStruct* pSrc = pSrcTree.m_pTree; if (pSrc == null) { return -1; } int intValue = NODE_InsertElemSourceNode(m_pTree, lDesID, true, pSrc, lSrcID); GC.KeepAlive(this); return intValue; } }

        /// <summary>
        /// With bTransferTheSourceIDs true, the native overload gets false as its last argument.
        /// With it false, the four-argument native overload is used. Each branch calls KeepAlive
        /// before returning.
        /// </summary>
        public int BOUGH_InsertNode(int lDestinationNodeID, bool bTransferTheSourceIDs, NCTreeStructW pSourceTree, int lSourceNodeID) { if (pSourceTree == null) return -1; if (m_pTree == null) { return -1; } unsafe { CNCTreeStruct* pSrc = pSourceTree.m_pTree; if (pSrc == null) { return -1; } if (bTransferTheSourceIDs) { int val = NODE_InsertElemSourceNode(m_pTree, lDestinationNodeID, pSrc, lSourceNodeID, false); GC.KeepAlive(this); return val; } int val_1 = NODE_InsertElemSourceNode(m_pTree, lDestinationNodeID, pSrc, lSourceNodeID); GC.KeepAlive(this); return val_1; } }

        public bool BOUGH_TranslateCoordinates(int lNodeID, double dx, double dy, double dz) { if (m_pTree == null) return false; bool isTrue = NODE_TranslateCoordinates(m_pTree, lNodeID, dx, dy, dz); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// Returns false when either tree is missing. copyMaterial is forwarded unchanged.
        /// </summary>
        public bool BOUGH_Replace(int lDestinationNodeID, NCTreeStructW pSourceTree, int lSourceNodeID, bool copyMaterial) { if (pSourceTree == null) return false; if (m_pTree == null) { return false; } unsafe { CNCTreeStruct* pSrc = pSourceTree.m_pTree; if (pSrc == null) { return false; } bool isTrue = NODE_Replace(m_pTree, lDestinationNodeID, pSrc, lSourceNodeID, copyMaterial); GC.KeepAlive(this); return isTrue; } }
        /// <summary>
        /// Replaces without copying material.
        /// </summary>
        public bool BOUGH_Replace(int lDestinationNodeID, NCTreeStructW pSourceTree, int lSourceNodeID) { return BOUGH_Replace(lDestinationNodeID, pSourceTree, lSourceNodeID, false); }


        public bool BOUGH_Delete(int lNodeID, bool bDeleteRoot, bool bDeleteJoints) { if (m_pTree == null) return false; bool isTrue = NODE_Delete(m_pTree, lNodeID, bDeleteRoot, bDeleteJoints); GC.KeepAlive(this); return isTrue; }

        public bool BOUGH_MoveLogical(int DestinationNodeID, int SourceNodeID, bool staticPosition)
        {
            if (m_pTree == null) return false;
            bool isTrue = BOUGH_MoveLogical(m_pTree, DestinationNodeID, SourceNodeID, staticPosition);
            GC.KeepAlive(this);
            return isTrue;
        }

        /// <summary>
        /// Does nothing when there is no tree. No result is reported.
        /// </summary>
        public void BOUGH_SimplifyModel(int lRootID) { if (m_pTree != null) { BOUGH_SimplifyModel(m_pTree, lRootID); GC.KeepAlive(this); } }


        /// <summary>
        /// Returns the raw native pointer without a KeepAlive. The caller must keep this object
        /// alive, and not disposed, for as long as the pointer is in use.
        /// </summary>
        public unsafe void* GetDataPtr() { return m_pTree; }

        //**************************************
        //* Niemetschek stuff below: ***********
        //*************************************

        public unsafe byte* GetByteArrayNodeTextForNemetschek_WithoutChildNode(int nodeID, int* byteLen) { if (m_pTree == null) return null; byte* blob = GetByteArrayForNodeText(m_pTree, nodeID, byteLen); GC.KeepAlive(this); return blob; }

        /// <summary>
        /// blobLen must match the bytes available at blob, because native code reads that many.
        /// </summary>
        public unsafe bool ReadTextFromByteArray(byte* blob, int blobLen, bool parentAsAttib) { if (m_pTree == null) return false; bool isTrue = ReadTextFromByteArray(m_pTree, blob, blobLen, parentAsAttib); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// The returned pointer refers to native memory. It is valid only while this tree is alive.
        /// </summary>
        public unsafe char* GetName_Unmanaged() { if (m_pTree == null) return null; char* bufferTarget = NODE_GetName(m_pTree); if (bufferTarget == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return bufferTarget; }

        /// <summary>
        /// Outputs are grouped as x1, x2, y1, y2, z1, z2 rather than point by point.
        /// </summary>
        public unsafe bool GetLine3DNemetschek(int parentNOde, double* x1, double* x2, double* y1, double* y2, double* z1, double* z2) { if (m_pTree == null) return false; bool isTrue = GetLine3DNemetschek(m_pTree, parentNOde, x1, x2, y1, y2, z1, z2); GC.KeepAlive(this); return isTrue; }

        /// <summary>
        /// A native pointer, not a copy. Convert it with StringW.ConvertTCHAR before the tree
        /// changes or is disposed.
        /// </summary>
        public unsafe char* GetTexturePath(int nodeId) { if (m_pTree == null) return null; char* path = GetTexturePath(m_pTree, nodeId); if (path == null) { GC.KeepAlive(this); return null; } GC.KeepAlive(this); return path; }

        //after reading from byte array delete mem
        public unsafe bool DeleteNemeBlob() { if (m_pTree == null) return false; DeleteNemeBlob(m_pTree); GC.KeepAlive(this); return true; }
        //***************

        public unsafe bool SOLID_DoBooelean(int node1ID, int node2ID, int boolean)
        {
            // Exceptions are swallowed and reported as false, as in SOLID_Compute.
            try
            {
                if (m_pTree == null) return false;
                // boolean should be one of the BOOL_ constants.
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
                // lastBoughIdMachine is forwarded unchanged to the native insert.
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
            // Static, so it affects native state shared by all trees, not just one instance.
            IsWriting();
        }

        /// <summary>
        /// This attribute lets corrupted-state exceptions raised by native teardown reach this
        /// method instead of bypassing it.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Explicit disposal destroys the tree. The finalizer path only releases it.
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
            // Finalization is suppressed only after the tree has been destroyed, so ReleaseTree
            // never runs on a disposed object.
            GC.SuppressFinalize(this);
        }

    }//class
}//namespace

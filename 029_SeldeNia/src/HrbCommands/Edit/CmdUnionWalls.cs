/*
 * Merges two collinear walls whose ends touch into one new wall that spans both, then swaps it
 * into the project tree with undo support. SetThirdStep checks that both walls have matching layer
 * stacks and the same axis direction, works out which wall comes first along the axis, and resets
 * the command on every exit. UnionWalls builds the new wall in a separate tree with one layer per
 * layer pair, sized from both originals. It then copies apertures with their fillers and trimmers
 * and the corner studs of both walls, shifting the second wall's parts. The combined tree replaces
 * the first wall, the second is deleted, and both changes go into one undo entry.
 */
using VelveRix;
using System;
using System.Collections.Generic;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using SeldeNia.HrbWalls;
using MCppLink;
using SeldeNia.HrbCommands.Edit;
using SeldeNia.DraviVio;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// mWallID1, mWallID2, mTf, mProjectTree and ResetCmd come from CmdCutToCorner; of the base
    /// steps, only the third is overridden here.
    /// </summary>
    internal class CmdUnionWalls : CmdCutToCorner
    {
        internal CmdUnionWalls(Plugin parent, string cmdText)
            : base(parent, cmdText)
        {
        }

        internal override void SetThirdStep()
        {
            try
            {
                // Both walls must have the same number of layers with matching machine numbers and
                // thicknesses before any geometry is read.
                if (!WalltypeIsValid()) return;
                FormularCut fcWall1 = new FormularCut(mProjectTree, mWallID1, ePageTypes.eWall);
                FormularCut fcWall2 = new FormularCut(mProjectTree, mWallID2, ePageTypes.eWall);
                EqRay r1 = fcWall1.GetAxis();
                EqRay r2 = fcWall2.GetAxis();
                VecXYZ w1Dir = VecXYZ.Normalize(r1.Dir);
                VecXYZ w2Dir = VecXYZ.Normalize(r2.Dir);
                // Directions are normalized first, so walls of different lengths still compare
                // equal; walls pointing in opposite ways are rejected.
                if (!StaticHelperMethods.AreTheSamePoints(w1Dir, w2Dir, true))
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("wallNoSameDir"));
                    return;
                }
                // NewP2 serves as the axis end here and as the new wall's end in UnionWalls. If
                // wall1 starts where wall2 ends, wall2 becomes the start wall; otherwise wall1
                // does. When both conditions hold, the first branch wins.
                bool start1IsEnd2 = StaticHelperMethods.AreTheSamePoints(r1.Org, r2.NewP2, true);
                bool start2IsEnd1 = StaticHelperMethods.AreTheSamePoints(r2.Org, r1.NewP2, true);
                if (!start1IsEnd2 && !start2IsEnd1)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("WallPointNotSame"));
                    return;
                }
                if (start1IsEnd2)
                {
                    // Height always comes from wall1, whichever wall is the start.
                    UnionWalls(mWallID2, mWallID1, fcWall2, fcWall1, r2, r1, fcWall1.sizeZ);
                }
                else
                {
                    UnionWalls(mWallID1, mWallID2, fcWall1, fcWall2, r1, r2, fcWall1.sizeZ);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                // Runs after success, after a rejected check, and after an error alike.
                ResetCmd();
            }
        }

        /// <summary>
        /// Builds the merged wall in newT and then swaps it in. Layer i of the start wall is paired
        /// with layer i of the end wall, a pairing WalltypeIsValid has checked. The name,
        /// attributes and replacement target are always taken from mWallID1, whatever its role.
        /// </summary>
        private void UnionWalls(int startID, int endID, FormularCut fcStart, FormularCut fcEnd, EqRay rStart, EqRay rEnd, double wallHeight)
        {
            try
            {
                SawMillCNC cnc = new SawMillCNC(mProjectTree);
                VecXYZ newStart = new VecXYZ(rStart.Org);
                VecXYZ newEnd = rEnd.NewP2;

                // XY length of the start axis vector. It is the base of each layer's length and
                // the shift applied to the end wall's apertures and corner studs.
                double length1 = rStart.Dir.LengthXY();

                Matrix43W matToCap = mProjectTree.NODE_GetMatrix(mProjectTree.NODE_GetParentID(fcStart.id));
                // The endpoints are mapped through the inverse of the start wall's parent matrix,
                // so the new wall is created in that parent's coordinates.
                Matrix43 matToCap43 = Matrix43.Invert(matToCap);

                newStart = matToCap43.MultPoint(newStart);
                newEnd = matToCap43.MultPoint(newEnd);
                mProjectTree.NODE_SetAsCurrent(mWallID1);
                string wallName = mProjectTree.NODE_GetName();

                NCTreeStructW newT = new NCTreeStructW();
                // Thickness comes from the start wall's sizeY and height from the value passed in;
                // layers are added by the loop below.
                int newWallID = cnc.CreateWallWithoutLayer(newT, 0, wallName, newStart, newEnd, fcStart.sizeY, wallHeight);
                cnc.CopyAttributesFromWall(newT, newWallID, mWallID1);

                longArrayW oldStartLayers = mTf.GetWallLayers(startID);
                longArrayW oldEndLayers = mTf.GetWallLayers(endID);

                for (int i = 0; i < oldStartLayers.Count; i++)
                {
                    int startLayerID = oldStartLayers.ItemVal(i);
                    int endLayerID = oldEndLayers.ItemVal(i);

                    double movY, movZ;
                    double movX = movY = movZ = 0;
                    double eU, eV;
                    double eX = eU = eV = 0;
                    // The two calls fill their variables in the same order: eU/movY first, then
                    // eV/movZ, then eX/movX.
                    TreeHelper.GetPointMovements(ref eU, ref eV, ref eX, startLayerID, mProjectTree);
                    TreeHelper.GetPointMovements(ref movY, ref movZ, ref movX, endLayerID, mProjectTree);
                    
                    mProjectTree.NODE_SetAsCurrent(startLayerID);
                    int layerMachNo = mProjectTree.NODE_GetMachineNumber();
                    PolygonW oldPylinStart = mProjectTree.PLATE_GetPolygon();
                    double layerThickness = mProjectTree.PLATE_GetThickness();
                    string layerName = mProjectTree.NODE_GetName();

                    double minXOfStart = GetMinX(oldPylinStart);

                    PolygonW oldEnd = mProjectTree.PLATE_GetPolygon(endLayerID);
                    double maxXOfEnd = GetMaxX(oldEnd);
                    // Example: length1 4, a start polygon from x 0 with eU 0, and an end polygon
                    // up to x 3 with movY 0 give 4 + 0 + 3 − 0 − 0 = 7, with xPos 0.
                    double newLength = length1 + movY + maxXOfEnd - minXOfStart - eU;
                    double xPos = minXOfStart + eU;
                    // A length below 0.001 falls back to the distance between the new endpoints,
                    // with the layer placed at x 0.
                    if (newLength < 0.001)
                    {
                        newLength = newStart.GetDistanceTo(newEnd);
                        xPos = 0;
                    }

                    PolygonW newPolyline = CreatePolygon(newLength, wallHeight);
                    newPolyline.Flag = oldPylinStart.Flag;
                    
                    newT.NODE_SetAsCurrent(newWallID);
                    // The layer keeps the start layer's machine number, thickness and name, and is
                    // placed by xPos together with the start layer's eV and eX offsets.
                    int layerID = newT.PLATE_Create(layerName, newPolyline, layerMachNo, layerThickness, WallFactory.MakeMatrix(xPos, eV, eX, layerMachNo));

                    newT.NODE_SetAsCurrent(layerID);
                    // Layer numbers are 1-based, in the start wall's layer order.
                    newT.NODE_SetWallLayerNumber(i + 1);
                    cnc.CopyAttributes(newT, layerID, startLayerID);
                }

                // Only the second call inserts aperture holes; because both calls share one 80230
                // node in newT, those holes then cover apertures from both walls.
                InsertApertures(newT, startID, newWallID, 0, cnc, false);
                InsertApertures(newT, endID, newWallID, length1, cnc, true);

                // The end wall's studs get −length1 as dX, the same shift InsertApertures applies
                // through −dX.
                InsertCornerStuds(newT, newWallID, 0, startID, cnc);
                InsertCornerStuds(newT, newWallID, -length1, endID, cnc);

                // Ids in newT are moved past the project's last id before any of it is merged.
                newT.MoveIDs(newWallID, mProjectTree.GetLastID());
                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(mWallID1);
                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(mWallID2);
                IUndoRedo undo = mPlugInHRB.Raltalia.newUndoObj;
                undo.CreateUndoObject(mProjectTree, eInterfaceUndoTyp.eInterfacePickObject);
                undo.CreateUndoObject(mProjectTree, eInterfaceUndoTyp.eInterfaceInsertPart);
                // The wall2 subtree is copied and registered as an insert-part undo with its
                // parent id before BOUGH_Delete, so the undo holds the wall as it was.
                NCTreeStructW deleteWall = new NCTreeStructW(false);
                deleteWall.BOUGH_InsertNode(0, true, mProjectTree, mWallID2);
                int parID = mProjectTree.NODE_GetParentID(mWallID2);
                undo.AddUndoPartialObj(deleteWall, eInterfaceUndoTyp.eInterfaceInsertPart, mWallID2, parID);
                mProjectTree.BOUGH_Delete(mWallID2);

                // In the same way, wall1 is snapshotted before BOUGH_Replace overwrites it with
                // newT; AddUndoToBaseObj then closes the entry under mCommandText.
                NCTreeStructW undoStruct = new NCTreeStructW(false);
                undoStruct.BOUGH_InsertNode(0, true, mProjectTree, mWallID1);
                undo.AddUndoPartialObj(undoStruct, eInterfaceUndoTyp.eInterfacePickObject, mWallID1, mWallID1);
                
                mProjectTree.BOUGH_Replace(mWallID1, newT, mProjectTree.GetLastID());
                undo.AddUndoToBaseObj(mCommandText);
                // Tessellation was dropped for both walls above; only mWallID1, which now holds
                // the merged wall, gets a new one.
                mPlugInHRB.Raltalia.CreateTesselObjForTree(mWallID1);
                
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

        }

        /// <summary>
        /// Copies each child of the original wall's first 80230 node into one 80230 node under the
        /// new wall and gives each copy a movement of −dX. That node is created on first use as a
        /// logical client named Apertures if the new wall has none yet. For each copied aperture,
        /// SetTrimmerAndFillerIntoLayer brings along its matching layer pieces. When
        /// insertApertureHolesInLayer is set, holes are then cut in the new wall's layers for that
        /// node. If the original wall has no apertures, holes are still cut for an 80230 node
        /// already in the new wall.
        /// </summary>
        private void InsertApertures(NCTreeStructW newTree, int oriWallID, int newWallID, double dX, SawMillCNC cnc, bool insertApertureHolesInLayer)
        {
            try
            {
                longArrayW aperID = mProjectTree.BOUGH_GetTreeIDArray(oriWallID, 80230, 80230);
                if (aperID == null || aperID.Count < 1)
                {
                    if (insertApertureHolesInLayer)
                    {
                        longArrayW newWallAps = newTree.BOUGH_GetTreeIDArray(newWallID, 80230, 80230);
                        if (newWallAps != null && newWallAps.Count > 0) SawMillCNC.InsertApertureHoleInWallLayers(newTree, newWallID, newWallAps.ItemVal(0));
                    }
                    return;
                }

                int aperMomID = aperID.ItemVal(0);
                double movY = 0;
                double movZ = 0;
                mProjectTree.NODE_SetAsCurrent(aperMomID);
                int count = mProjectTree.NODE_ClientGetCnt();
                bool hasApeaturesAdded = false;
                int apertureMomIDInNewTree = -1;
                for (int i = 0; i < count; i++)
                {
                    // The current node is reset on every pass because the calls below move it.
                    mProjectTree.NODE_SetAsCurrent(aperMomID);
                    int tempID = mProjectTree.NODE_ClientGetID(i);
                    TreeHelper.GetPointMovements(ref movY, ref movZ, tempID, mProjectTree);
                    int newSonID = -1;
                    if (!newTree.NODE_SetAsCurrent(newWallID))
                    {
                        continue;
                    }
                    if (!hasApeaturesAdded)
                    {
                        longArrayW oldWallAps = newTree.BOUGH_GetTreeIDArray(newWallID, 80230, 80230);
                        if (oldWallAps == null || oldWallAps.Count < 1)
                        {
                            apertureMomIDInNewTree = newTree.NODE_CreateLogicalClient(newWallID, "Apertures", null);
                            newTree.NODE_SetAsCurrent(apertureMomIDInNewTree);
                            newTree.NODE_SetMachineNumber(80230);
                        }
                        else apertureMomIDInNewTree = oldWallAps.ItemVal(0);
                        hasApeaturesAdded = true;
                    }
                    newSonID = newTree.BOUGH_InsertNode(apertureMomIDInNewTree, true, mProjectTree, tempID);
                    cnc.SetNewMovement(newTree, newSonID, -dX);
                    if (newSonID == -1) continue;

                    //searching for corresponding trimmer and fiiler in the corresponding layers and copying their ids to the new apertuer position
                    SetTrimmerAndFillerIntoLayer(newTree, newSonID, newWallID, oriWallID, -dX, cnc);

                }

                if (apertureMomIDInNewTree != -1 && insertApertureHolesInLayer) SawMillCNC.InsertApertureHoleInWallLayers(newTree, newWallID, apertureMomIDInNewTree);

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /*findain Apertures same as aperturesToCopy on a all layers
         takes X movements of the original layer and result-layer into account  
         if found and inserts the id*/
        internal void SetTrimmerAndFillerIntoLayer(NCTreeStructW newTree, int aperID, int parentWallID, int oriWallID, double dX, SawMillCNC cnc)
        {
            // For each 40001 child of the new wall, the original wall's part with the same wall
            // layer number is looked up. Its 10125/10124/10130/10131 pieces whose AperCount equals
            // the new aperture's are copied under that child with an x movement.
            try
            {
                int aperCnt = TreeHelper.GetAttLong(newTree, aperID, "AperCount");
                newTree.NODE_SetAsCurrent(parentWallID);
                int cnt = newTree.NODE_ClientGetCnt();
                for (int i = 0; i < cnt; i++)
                {
                    newTree.NODE_SetAsCurrent(parentWallID);
                    newTree.NODE_ClientSetAsCurrent(i);
                    int selfType = newTree.NODE_GetMachineNumber();
                    if (selfType != 40001) continue;
                    int clientID = newTree.NODE_GetCurrentID();
                    
                    // The wall layer number is what links the new child to the original layer.
                    int curOriLayerID = cnc.GetWallLayerID(mProjectTree, oriWallID, newTree.NODE_GetWallLayerNumber());

                    longArrayW filters = new longArrayW();
                    filters.Add(10125);
                    filters.Add(10124);
                    filters.Add(10130);
                    filters.Add(10131); 

                    longArrayW oriLayerChilds = mProjectTree.BOUGH_GetTreeIDArray(curOriLayerID, filters);
                    if (oriLayerChilds == null || oriLayerChilds.Count < 1) continue;

                    double Xmove = dX;
                    // With a nonzero shift, the first offsets of the original layer and of the new
                    // child are added to it. Example: dX −4 with offsets 0.1 and 0.2 gives −3.7;
                    // with dX 0 the pieces get movement 0.
                    if (!StaticHelperMethods.IsEqualFour(0, dX))
                    {
                        double eY, eZ;
                        eY = eZ = 0;
                        TreeHelper.GetPointMovements(ref eY, ref eZ, curOriLayerID, mProjectTree);
                        Xmove += eY;
                        eY = eZ = 0;
                        TreeHelper.GetPointMovements(ref eY, ref eZ, clientID, newTree);
                        Xmove += eY;
                    }

                    for (int a = 0; a < oriLayerChilds.Count; a++)
                    {
                        int currOriAper = oriLayerChilds.ItemVal(a);
                        int currCount = TreeHelper.GetAttLong(mProjectTree, currOriAper, "AperCount");
                        if (currCount != aperCnt) continue;

                        int newChildID = newTree.BOUGH_InsertNode(clientID, true, mProjectTree, currOriAper);
                        cnc.SetNewMovement(newTree, newChildID, Xmove);
                    }

                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        private void InsertCornerStuds(NCTreeStructW newTree, int wID, double dX, int oriWallID, SawMillCNC cnc)
        {
            // Copies the corner studs that TreeHelper.GetCornerStuds returns for each 40001 node
            // of the original wall into the new wall's layer with the same wall layer number. With
            // dX 0 no new movement is set; otherwise dX plus the first offsets of the 40001 node
            // and of the new layer is applied. Nodes without a corner list are skipped.
            try
            {
                longArrayW studID = mProjectTree.BOUGH_GetTreeIDArray(oriWallID, 40001, 40001);
                if (studID == null || studID.Count < 1) return;
                for (int i = 0; i < studID.Count; i++)
                {
                    int cornerStud = studID.ItemVal(i);
                    List<int> CornerTagWers = TreeHelper.GetCornerStuds(mProjectTree, cornerStud, mPlugInHRB);
                    if(CornerTagWers == null) continue;
                    int layerNr = mProjectTree.NODE_GetWallLayerNumber(cornerStud);
                    foreach (int selC in CornerTagWers)
                    {
                        double movY, movZ;
                        movY = movZ = 0;
                        TreeHelper.GetPointMovements(ref movY, ref movZ, selC, mProjectTree);
                        if (StaticHelperMethods.IsEqualFour(0, dX))
                        {
                            if (!newTree.NODE_SetAsCurrent(wID)) continue;
                            int newLayerID = cnc.GetWallLayerID(newTree, wID, layerNr);
                            int newSonID = newTree.BOUGH_InsertNode(newLayerID, true, mProjectTree, selC);
                        }
                        else
                        {
                            if (!newTree.NODE_SetAsCurrent(wID)) continue;
                            int newLayerID = cnc.GetWallLayerID(newTree, wID, layerNr);
                            int newSonID = newTree.BOUGH_InsertNode(newLayerID, true, mProjectTree, selC);
                            double Xmove = dX;
                            // movY and movZ are reset before each call, so Xmove adds each offset
                            // only once.
                            movY = movZ = 0;
                            TreeHelper.GetPointMovements(ref movY, ref movZ, cornerStud, mProjectTree);
                            Xmove += movY;
                            movY = movZ = 0;
                            TreeHelper.GetPointMovements(ref movY, ref movZ, newLayerID, newTree);
                            Xmove += movY;
                            cnc.SetNewMovement(newTree, newSonID, Xmove);
                        }
                    }
                }
            } catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        private PolygonW CreatePolygon(double len, double height)
        {
            try
            {
                // Rectangle from (0,0) to (len,height) in the layer plane; the fourth value of
                // each point is passed through as given.
                PolygonW polygon = new PolygonW();
                polygon.Add(new PolyPointW(0, height, 0, 2));
                polygon.Add(new PolyPointW(0, 0, 0, 0));
                polygon.Add(new PolyPointW(len, 0, 0, 1));
                polygon.Add(new PolyPointW(len, height, 0, 0));
                return polygon;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        private double GetMaxX(PolygonW p)
        {
            try
            {
                // Seeded far below any real coordinate, so an empty polygon returns this seed; an
                // error returns 0.
                double maxX = -10000000000000000;
                for (int i = 0; i < p.Count; i++) maxX = Math.Max(maxX, p.Item(i).X);
                return maxX;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return 0;
        }

        private double GetMinX(PolygonW p)
        {
            try
            {
                // Seeded far above any real coordinate, so an empty polygon returns this seed; an
                // error returns 0.
                double minX = 10000000000000000;
                for (int i = 0; i < p.Count; i++) minX = Math.Min(minX, p.Item(i).X);
                return minX;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return 0;
        }

        private bool WalltypeIsValid()
        {
            // False if either wall id is missing, either layer list is null, the counts differ, or
            // any pair at the same index differs in machine number or in thickness as judged by
            // IsEqualTwo. Example: layers (A, 0.1) and (A, 0.1) pass, while (A, 0.1) against (B,
            // 0.1) fails.
            try
            {
                if (!mProjectTree.NODE_SetAsCurrent(mWallID1) || !mProjectTree.NODE_SetAsCurrent(mWallID2)) return false;
                longArrayW oldStartLayers = mTf.GetWallLayers(mWallID1);
                longArrayW oldEndLayers = mTf.GetWallLayers(mWallID2);
                if (oldStartLayers == null || oldEndLayers == null) return false;
                if (oldStartLayers.Count != oldEndLayers.Count) return false;
                for (int i = 0; i < oldStartLayers.Count; i++)
                {
                    int startLayerID = oldStartLayers.ItemVal(i);
                    int endLayerID = oldEndLayers.ItemVal(i);
                    if (mProjectTree.NODE_GetMachineNumber(startLayerID) != mProjectTree.NODE_GetMachineNumber(endLayerID)) return false;
                    double thickness1 = mProjectTree.PLATE_GetThickness(startLayerID);
                    double thickness2 = mProjectTree.PLATE_GetThickness(endLayerID);
                    if (!StaticHelperMethods.IsEqualTwo(thickness1, thickness2)) return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

    }
}

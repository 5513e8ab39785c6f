/*
 * Creates room plates from a picked roof or wall, using the command steps of
 * CmdCreateBasePlateWithWalls but no dialogs. The outline comes from the walls, the thickness
 * comes from the storey's FFB attribute, and CreateRoomPlatesFromPlate builds the plate in a
 * scratch tree. There it applies a boolean operation between the plate and each wall of the
 * storey's roofs, and replaces the plate with plates built from its upward-facing faces. The
 * resulting room plates are inserted under the building section in the project tree as one undo
 * step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using Beaver.Common.Roof;
using Beaver.Undo;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;

namespace Beaver.Commands.Generell
{
    class CmdCreateRooms : CmdCreateBasePlateWithWalls
    {
        internal CmdCreateRooms(MDIParent parent, string cmdText)
            : base(parent, cmdText)
        {

        }

        /// <summary>
        /// Only roofs and walls can be picked; polygons and DXF lines are left out, so the DXF
        /// branch of the base class has no counterpart here.
        /// </summary>
        protected override void SetPickFilter()
        {
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(MachineRoof);
            for (int i = MachineWallFirst; i < MachineWallEnd; i++)
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(i);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
        }

        protected override void CoordinatePlateCreating()
        {
            try
            {
                NCTreeStructW tree = mMdiParent.NcTree;
                if (!tree.NODE_SetAsCurrent(mPickedID))
                {
                    SetStep1();
                    return;
                }
                int typ = tree.NODE_GetMachineNumber();
                PolygonW poly = null;
                if (typ == MachineRoof)
                {
                    RoofStyleFromTree roofStyle = new RoofStyleFromTree(null, -1);
                    poly = roofStyle.GetPolygonFromWalls(mPickedID, tree, false);
                }
                else if (typ >= MachineWallFirst && typ < MachineWallEnd)
                {
                    mPickedID = tree.NODE_FindParent(mPickedID, MachineRoof);
                    RoofStyleFromTree roofStyle = new RoofStyleFromTree(null, -1);
                    poly = roofStyle.GetPolygonFromWalls(mPickedID, tree, false);
                }
                if (poly == null)
                {
                    SetStep1();
                    return;
                }
                // For a picked wall, mPickedID already points to the parent roof, so both lookups
                // start from the roof.
                int parentStoreyID = tree.NODE_FindParent(mPickedID, MachineStorey);
                int parentbuildSecID = tree.NODE_FindParent(mPickedID, MachineBuildingSection);
                // Z is set to zero so the outline lies in the plate's own plane; the height comes
                // from the plate matrix.
                poly.SetPointZToZero();
                tree.NODE_SetCurrent(parentStoreyID);
                // Without an FFB attribute the thickness is 10. Double.Parse uses the current
                // culture and throws on non-numeric text, which the catch logs. A value within
                // 0.01 of zero shows a message and returns to step 1; negative values pass because
                // the check uses Math.Abs.
                double thick = 10;
                AttributeW attr = tree.NODE_AttribGet("FFB");
                if (attr != null)
                {
                    thick = Double.Parse(attr.cVal);
                }
                if (Math.Abs(thick) < 0.01)
                {
                    MessageBoxEx.Show(Mdi.StrMan.FindStringByKey("FFB0"), mTextFunction, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    SetStep1();
                    return;
                }

                CreateRoomPlatesFromPlate(poly, thick, parentbuildSecID, parentStoreyID);
                SetStep1();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void CreateRoomPlatesFromPlate(PolygonW poly, double thick, int parentbuildSecID, int parentStoreyID)
        {
            try
            {
                // All solid work happens in a separate tree. Only the finished room plates are
                // copied into mMdiParent.NcTree.
                NCTreeStructW tmp = new NCTreeStructW();
                Matrix43W parentMtx = mMdiParent.NcTree.NODE_GetMatrix(parentbuildSecID);
                // Logical Client Node erstellen ##########
                int client = tmp.NODE_CreateLogicalClient(0, "hn", parentMtx);
                tmp.NODE_SetAsCurrent(client);
                // Position bleibt hier vorerst noch gleich
                parentMtx.SetOrigin(0, 0, thick * .5);
                int plate = tmp.PLATE_Create(mMdiParent.StrMan.FindStringByKey("Room"), poly, MachineRoom, thick, parentMtx);

                NCTreeStructW origTree = mMdiParent.NcTree;
                longArrayW storeys = storeys = origTree.BOUGH_GetTreeIDArray(parentStoreyID, MachineRoof, MachineRoof);
                longArrayW storeys2 = new longArrayW();
                for (int i = 0; i < storeys.Count; i++)
                {
                    // Each roof under the storey is inserted into tmp under its own logical client
                    // that carries the matrix of the roof's direct parent, keeping its position.
                    // storeys2 collects the new IDs in tmp.
                    client = tmp.NODE_CreateLogicalClient(0, "hn", origTree.NODE_GetMatrix(origTree.NODE_GetParentID(storeys.ItemVal(i), 1)));
                    storeys2.Add(tmp.BOUGH_InsertNode(client, false, origTree, storeys.ItemVal(i)));
                }
                storeys = storeys2;
                if (storeys == null)
                    return;
                // im Tree TmP alle Fenster insert löschen
                longArrayW fensterIDs = tmp.BOUGH_GetTreeIDArray(0, MachineOpeningFirst, MachineOpeningLast);
                for (int i = 0; i < fensterIDs.Count; i++)
                {
                    tmp.BOUGH_Delete(fensterIDs.ItemVal(i));
                }
                // solid von Tmp berechnen
                tmp.SOLID_Compute(0);
                // TmP:Boolen:
                for (int i = 0; i < storeys.Count; i++)
                {
                    longArrayW spaceIds = tmp.BOUGH_GetTreeIDArray(storeys.ItemVal(i), MachineWallFirst, MachineWallEnd);
                    for (int j = 0; j < spaceIds.Count; j++)
                    {
                        // The boolean operation is run between the plate and every wall node found
                        // under each inserted roof.
                        tmp.SOLID_DoBooelean(plate, spaceIds.ItemVal(j), BooleanOperation);
                    }
                }
                #region Tesselation welche nur Horz loch ist durch clone ersetzen
                string matname = mMdiParent.project.mMatDefs.GetMatStringByMachine(MachineRoom);
                SolidObjMaterialW mat = tmp.StandardMaterialCreateFrom(matname, "Standard");
                bool plateChanged = false;
                // Each tessellated surface whose normal matches +Z in CompareDirection becomes a
                // new room plate. Its outline points are scaled by 100 and mapped into the plate's
                // local frame with the inverse plate matrix, and the new plate is created under
                // the root with the adjusted plate matrix.
                int tessCnt = tmp.SOLID_CollectionCreate(plate);
                for (int i = 0; i < tessCnt; i++)
                {
                    MBaseObj obj = MBaseObj.CreateFromSolid(tmp, i) as MBaseObj;
                    if (obj != null)
                    {
                        Matrix43W plateMtx = tmp.NODE_GetMatrix(plate);
                        Matrix43 plateMtxInv = Matrix43.Invert(plateMtx);
                        // X and Y of the origin stay the same; Z is lowered by the Z of the
                        // plate's direct parent. For example, plate Z 305 under a client at Z 300
                        // gives Z 5.
                        plateMtx.SetOrigin(plateMtx.Get41(), plateMtx.Get42(), plateMtx.Get43() - tmp.NODE_GetMatrix(tmp.NODE_GetParentID(plate, 1)).Get43());

                        SolidTesselObj sObj = obj as SolidTesselObj;
                        VecXYZ n = new VecXYZ(0, 0, 1);
                        foreach (var surface in sObj.mSurfaces)
                        {
                            if (surface.plane.N.CompareDirection(n))
                            {
                                List<VecXYZ> surfPoints = surface.GetSurfacePolygon(false);
                                poly = new PolygonW();
                                foreach (var surfPoint in surfPoints)
                                {
                                    poly.Add(plateMtxInv.MultPoint(surfPoint * 100).convertPolyPoint());
                                }
                                poly.SetPointZToZero();
                                tmp.NODE_SetAsCurrent(0);
                                int platee = tmp.PLATE_Create(mMdiParent.StrMan.FindStringByKey("Room"), poly, MachineRoom, thick, plateMtx);
                                tmp.NODE_SetCurrent(platee);
                                tmp.NODE_SetMaterial(mat);
                                plateChanged = true;
                            }
                        }
                    }
                }
                // If any face produced a plate, the original plate is deleted so only the face
                // plates remain. Otherwise the original plate itself gets the room material.
                if (plateChanged)
                {
                    tmp.BOUGH_Delete(plate);
                }else
                {
                    tmp.NODE_SetCurrent(plate);
                    tmp.NODE_SetMaterial(mat);
                }
                #endregion
                longArrayW roomPlatteIDs = tmp.BOUGH_GetTreeIDArray(0, MachineRoom, MachineRoom);//alle Platten holen
                // TmP:In Orig Plate, Zeichen auf TmP:InsertWert setzen
                UndoNcTreeObj undo = new UndoNcTreeObj(origTree, eUndoTyp.Place);
                undo.text = mTextFunction;
                for (int i = 0; i < roomPlatteIDs.Count; i++)
                {
                    // Each room plate is inserted from tmp under the building section of the
                    // project tree, then drawn in the view.
                    int newID = origTree.BOUGH_InsertNode(parentbuildSecID, false, tmp, roomPlatteIDs.ItemVal(i));//plate
                    NCTreeStructW partialTree = new NCTreeStructW(false);
                    partialTree.BOUGH_InsertNode(0, true, origTree, newID);
                    undo.AddPartialTree(partialTree, newID, newID);
                    mMdiParent.view.CreateBoughObjects87(newID);//plate 3DMap zeichnen
                }
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);
                mMdiParent.project.mFilter.SetShow(3, true, MachineRoom);// filter räume
                mMdiParent.view.UpdateSolidModel();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}

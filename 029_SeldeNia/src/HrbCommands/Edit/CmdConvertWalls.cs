/*
 * Rebuilds every wall node of two fixed types in the main tree as a new "HRBWALL" component with a
 * "LAYER_PLATE" layer, and records the whole conversion as one undo step. ConvertWalls prepares
 * the shared undo object, the timber lookup in mTf and one material, then calls ReplaceWall for
 * each matching node. ReplaceWall picks one of two builders depending on whether the node has 3D
 * symbol lines. Each builder copies movements and attributes onto a wall built in a separate tree,
 * swaps it in for the old node under the same parent, and keeps the undo and tessellation in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VelveRix;
using MCppLink;

using BeaverDll.Common;

using SeldeNia.CommonHRB;

namespace SeldeNia.HrbCommands.Edit
{
    class CmdConvertWalls : CommandBase
    {
        /// <summary>
        /// Set by ConvertWalls before any ReplaceWall call; both builders read timber sizes through
        /// it, so ReplaceWall must not run before ConvertWalls has assigned it.
        /// </summary>
        TimberFinderFromTree mTf;
        
        internal CmdConvertWalls(Plugin parent)
            : base(parent,false)
		{

        }

        /// <summary>
        /// Converts all matching walls under the root and commits one undo entry; any exception is
        /// logged and the undo entry is then never committed.
        /// </summary>
        internal void ConvertWalls()
        {
            try
            {
                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;

                IUndoRedo undo = mPlugInHRB.Raltalia.newUndoObj;

                // Both undo kinds are registered up front because each replacement adds one
                // partial entry of each kind: the old node as "add" and the new node as
                // "MemberMoveUndo".
                undo.CreateUndoObject(tree, eInterfaceUndoTyp.add);
                undo.CreateUndoObject(tree, eInterfaceUndoTyp.MemberMoveUndo);

                mTf = new TimberFinderFromTree(tree,mPlugInHRB);

                MaterialDefaults mtDef = new MaterialDefaults();

                // The single material built from this default colour goes to every converted wall
                // of both types. Its name spells out the channels, so colour (200,150,100) gives
                // "RGB_200_150_100".
                Color col = mtDef.getColor(41000);

                SolidObjMaterialW mat = new SolidObjMaterialW();
                mat.MatName = "RGB_" + col.R.ToString() + "_" + col.G.ToString() + "_" + col.B.ToString();

                mat.lIsTextured = 0;
                mat.SetColor(col.R, col.G, col.B);

                // The id list is taken once before any replacement, so nodes inserted during the
                // loop are not revisited.
                longArrayW ids = tree.BOUGH_GetTreeIDArray(0, 41000, 41000);
                for (int i = 0; i < ids.Count; i++)
                {
                    ReplaceWall(tree, ids.ItemVal(i), 41000, mat,  undo);
                }

                ids = tree.BOUGH_GetTreeIDArray(0, 41010, 41010);
                for (int i = 0; i < ids.Count; i++)
                {
                    ReplaceWall(tree, ids.ItemVal(i), 41010, mat, undo);
                }

                undo.AddUndoToBaseObj("CmdConvertWalls");
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Makes the node current first, because the four-argument overload reads the node's
        /// movements, attributes and parent without selecting it itself. The filter argument does
        /// not change what this method does.
        /// </summary>
        private void ReplaceWall(NCTreeStructW tree, int id, int filter, SolidObjMaterialW mat, IUndoRedo undo)
        {
            try
            {
                tree.NODE_SetAsCurrent(id);
                if (tree.NODE_GetCntSymbol3DLines() > 0)
                {
                    ReplaceWall(tree, id, mat, undo);
                    return;
                }


                // Movements and attributes are copied out now because the source node is deleted
                // further down, after the new wall has been built.
                List<MovementW> Movements = new List<MovementW>();
                int Cnt = tree.NODE_MovementGetCnt();

                for (int j = 0; j < Cnt; j++)
                    Movements.Add(tree.NODE_MovementGet(j));

                List<AttributeW> Attributes = new List<AttributeW>();

                int AttribCnt = tree.NODE_AttribCnt();

                for (int z = 0; z < AttribCnt; z++)
                {
                    Attributes.Add(tree.NODE_AttribGet(z));
                }

                TimberParams timberpar = mTf.GetTimberParams(id); 

                NCTreeStructW newWall = new NCTreeStructW();

                newWall.NODE_SelectComponent("HRBWALL");

                // The new wall lives in its own tree, keeps the source name and runs from the
                // origin along X for the timber length, using the timber width and height.
                int newId = newWall.NODE_PlaceComponent(tree.NODE_GetName(), new XYZW(), new XYZW(timberpar.length, 0, 0), 0.0, timberpar.width, timberpar.height);
                newWall.NODE_SetAsCurrent(newId);

                foreach (MovementW movement in Movements)
                    newWall.NODE_MovementAdd(movement.lTyp, movement.cValX, movement.cValY, movement.cValZ);


                foreach (AttributeW attr in Attributes)
                    newWall.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare);

                newWall.NODE_SetMaterial(mat);

                newWall.NODE_AttribSet("WandNr", "1", true);
                // Appends "1" to the current name, so "W12" becomes "W121", matching the "WandNr"
                // value set just above.
                newWall.NODE_SetName(newWall.NODE_GetName() + "1");

                newWall.NODE_SelectComponent("LAYER_PLATE");

                // The layer outline is a length-by-height rectangle in the XY plane, listed
                // counter-clockwise from the origin.
                PolygonW pg = new PolygonW();
                pg.Add(new PolyPointW(0, 0, 0));
                pg.Add(new PolyPointW(timberpar.length, 0, 0));
                pg.Add(new PolyPointW(timberpar.length, timberpar.height, 0));  
                pg.Add(new PolyPointW(0, timberpar.height, 0));

                // Unlike the other builder, this layer gets a non-identity matrix whose last
                // components shift it by half the wall width.
                newWall.PLATE_Create(newWall.NODE_GetName(), pg, 40007, timberpar.width, new Matrix43W(1, 0, 0, 0, 0, 1, 0, -1, 0,0, timberpar.width*.5, 0));
                newWall.NODE_ClientSetAsCurrent(0);

                newWall.NODE_SetWallLayerNumber(1);

                // Only "Material" and "VisuMat" are written again, so they land on the node made
                // current by NODE_ClientSetAsCurrent(0) after the wall-wide copy earlier.
                foreach (AttributeW attr in Attributes)
                {
                    if (attr.cName != "Material" && attr.cName != "VisuMat")
                        continue;

                    newWall.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare);
                }

                //buffer for undo
                int parentId = tree.NODE_GetParentID();

                // A snapshot of the old subtree, taken before deletion, lets undo reinsert it
                // under the saved parent.
                NCTreeStructW bufferTree = new NCTreeStructW(false);
                int newBufferId = bufferTree.BOUGH_InsertNode(0, true, tree, id);

                // delete wall and insert new wall
                undo.AddUndoPartialObj(bufferTree, eInterfaceUndoTyp.add, newBufferId, parentId);

                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(id);

                tree.BOUGH_Delete(id);

                // newId is replaced by the id the node receives in the main tree; the undo copy
                // and the tessellation below both depend on that id.
                newId = tree.BOUGH_InsertNode(parentId, false, newWall, newId);
              
                //undo for new wall
                bufferTree = new NCTreeStructW(false);
                bufferTree.BOUGH_InsertNode(0, true, tree, newId);
                undo.AddUndoPartialObj(bufferTree, eInterfaceUndoTyp.MemberMoveUndo, newId, newId);

                mPlugInHRB.Raltalia.CreateTesselObjForTree(newId);
                    
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builder for walls with 3D symbol lines. It relies on the caller having already made id
        /// the current node.
        /// </summary>
        private void ReplaceWall(NCTreeStructW tree, int id, SolidObjMaterialW mat, IUndoRedo undo)
        {
            try
            {
                List<MovementW> Movements = new List<MovementW>();
                int Cnt = tree.NODE_MovementGetCnt();
                for (int j = 0; j < Cnt; j++)
                    Movements.Add(tree.NODE_MovementGet(j));

                List<AttributeW> Attributes = new List<AttributeW>();
                int AttribCnt = tree.NODE_AttribCnt();
                for (int z = 0; z < AttribCnt; z++)
                    Attributes.Add(tree.NODE_AttribGet(z));

                TimberParams timberpar = mTf.GetTimberParams(id);

                NCTreeStructW newWall = new NCTreeStructW();

                newWall.NODE_SelectComponent("HRBWALL");

                int newId = newWall.NODE_PlaceComponent(tree.NODE_GetName(), new XYZW(), new XYZW(timberpar.length, 0, 0), 0.0, timberpar.width, timberpar.height);
                newWall.NODE_SetAsCurrent(newId);

                foreach (MovementW movement in Movements)
                    newWall.NODE_MovementAdd(movement.lTyp, movement.cValX, movement.cValY, movement.cValZ);

                foreach (AttributeW attr in Attributes)
                    newWall.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare);

                newWall.NODE_SetMaterial(mat);

                newWall.NODE_AttribSet("WandNr", "1", true);
                newWall.NODE_SetName(newWall.NODE_GetName() + "1");

                newWall.NODE_SelectComponent("LAYER_PLATE");

                PolygonW pg = new PolygonW();
                // Same rectangle as in the other builder, but listed from the top-left corner in
                // the opposite direction, with Flag set to 1.
                pg.Add(new PolyPointW(0, timberpar.height, 0));
                pg.Add(new PolyPointW(timberpar.length, timberpar.height, 0));
                pg.Add(new PolyPointW(timberpar.length, 0, 0));
                pg.Add(new PolyPointW(0, 0, 0));

                pg.Flag = 1;

                int layerID = newWall.PLATE_Create(newWall.NODE_GetName(), pg, 40007, timberpar.width,
                        new Matrix43W(1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0));

                // The layer returned by PLATE_Create is made current so that the layer number and
                // the two attributes below apply to it.
                newWall.NODE_SetAsCurrent( layerID );

                newWall.NODE_SetWallLayerNumber(1);
 
                foreach (AttributeW attr in Attributes)
                {
                    if (attr.cName != "Material" && attr.cName != "VisuMat")
                        continue;

                    newWall.NODE_AttribSet(attr.cName, attr.cVal, attr.bForCompare);
                }

                // Only the first node of this type under the old wall is copied into the new wall,
                // and the aperture hole is cut through its layers.
                longArrayW apertureIds = tree.BOUGH_GetTreeIDArray(id, 80230, 80230);
                if (apertureIds != null && apertureIds.Count > 0)
                {
                    int newBufferId = newWall.BOUGH_InsertNode(newId, false, tree, apertureIds.ItemVal(0));
                    SawMillCNC.InsertApertureHoleInWallLayers(newWall, newId, newBufferId);
                }

                //buffer for undo
                int parentId = tree.NODE_GetParentID();
                NCTreeStructW bufferTree = new NCTreeStructW(false);
                int bufferId = bufferTree.BOUGH_InsertNode(0, true, tree, id);

                // delete wall and insert new wall
                undo.AddUndoPartialObj(bufferTree, eInterfaceUndoTyp.add, bufferId, parentId);
                mPlugInHRB.Raltalia.DeleteTesselObjFromTree(id);

                tree.BOUGH_Delete(id);
                newId = tree.BOUGH_InsertNode(parentId, false, newWall, newId);

                //undo for new wall
                bufferTree = new NCTreeStructW(false);
                bufferTree.BOUGH_InsertNode(0, true, tree, newId);
                undo.AddUndoPartialObj(bufferTree, eInterfaceUndoTyp.MemberMoveUndo, newId, newId);

                mPlugInHRB.Raltalia.CreateTesselObjForTree(newId);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
    }
}

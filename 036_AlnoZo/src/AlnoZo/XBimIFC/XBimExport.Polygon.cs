/*
 * Exports one node of the plugin's tree, chosen by id, into an xbim IFC4 model as a window or a
 * door with a faceted body. Both methods follow the same path: make the node current, open a model
 * transaction, take a local frame from a FormularCut, build a faceted B-rep body and a 2D axis
 * line, place the element, attach material, presentation layer and quantities, add it to the
 * storey and commit. They share the tree reached through mPlugin and the model passed in, and they
 * take the first geometric context already in the model. Every failure path returns null, and
 * exceptions are logged through Globals.AddError.
 */
using System;
using System.Linq;
using Xbim.IO;
using MCppLink;
using Xbim.Ifc;
using BeaverDll.Common;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.PresentationOrganizationResource;

namespace AlnoZo.XBimIFC
{
    partial class XBimExport
    {
        /// <summary>
        /// Returns the new IfcWindow, or null when the node cannot be made current, no body
        /// geometry results, or an exception occurs. A non-empty objName replaces the tree node's
        /// name.
        /// </summary>
        IfcWindow CreatePolygonWindow(int bID, IfcStore model, IfcBuildingStorey storey, string objName)
        {
            try
            {
                NCTreeStructW tree = mPlugin.Raltalia.getNCTreeStruct;
                // NODE_GetName below takes no id, so it relies on this call having made bID the
                // current node.
                if (!tree.NODE_SetAsCurrent(bID))
                    return null;

                // Every entity below is created inside this transaction, and returning before
                // Commit leaves it uncommitted when it is disposed.
                using (var txn = model.BeginTransaction())
                {
                    // The cut supplies the axis ray, the transform matrix and its inverse, and the
                    // Y size used later for layer thickness.
                    FormularCut cut = new FormularCut(tree, bID);
                    var eqray = cut.GetAxis();
                    BeaverDll.Common.VecXYZ.Normalize(eqray.Dir);

                    // The body is built with the inverse matrix, while the placement below uses
                    // cut.matrix and the axis origin, so the two frames must stay paired or the
                    // shape ends up offset.
                    var geo = GetFacetedBRep(bID, model, cut.matrixInvers);
                    if (geo == null)
                        return null;

                    var shape = model.Instances.New<IfcShapeRepresentation>();
                    // FirstOrDefault yields the model's first geometric context, or null if none
                    // exists, and both the body and axis representations use it.
                    var geoCon = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = geoCon;
                    shape.RepresentationType = "SweptSolid";
                    shape.RepresentationIdentifier = "Body";

                    var win = model.Instances.New<IfcWindow>(b => { b.Name = tree.NODE_GetName(); });
                    if (objName.Length > 0)
                        win.Name = objName;

                    shape.Items.Add(geo);
                    var rep = model.Instances.New<IfcProductDefinitionShape>();
                    rep.Representations.Add(shape);

                    win.Representation = rep;

                    IfcLocalPlacement wallPlacement = model.Instances.New<IfcLocalPlacement>();
                    IfcAxis2Placement3D wallrAxis2Placement3D = model.Instances.New<IfcAxis2Placement3D>();
                    wallrAxis2Placement3D.Location = model.Instances.New<IfcCartesianPoint>();

                    // The origin is scaled by 10 and rounded to 10 decimals, so Org.X 12.34
                    // becomes 123.4 with float residue trimmed.
                    wallrAxis2Placement3D.Location.SetXYZ(
                        Math.Round(eqray.Org.X * 10, 10),
                        Math.Round(eqray.Org.Y * 10, 10),
                        Math.Round(eqray.Org.Z * 10, 10));
                    // RefDirection takes the matrix's first row as local X and Axis takes the
                    // third row as local Z, and IFC derives local Y from these two.
                    wallrAxis2Placement3D.RefDirection = model.Instances.New<IfcDirection>();
                    wallrAxis2Placement3D.RefDirection.SetXYZ(
                        Math.Round(cut.matrix.M11, 10),
                        Math.Round(cut.matrix.M12, 10),
                        Math.Round(cut.matrix.M13, 10));
                    wallrAxis2Placement3D.Axis = model.Instances.New<IfcDirection>();
                    wallrAxis2Placement3D.Axis.SetXYZ(
                        Math.Round(cut.matrix.M31, 10),
                        Math.Round(cut.matrix.M32, 10),
                        Math.Round(cut.matrix.M33, 10));

                    wallPlacement.RelativePlacement = wallrAxis2Placement3D;
                    win.ObjectPlacement = wallPlacement;

                    var layerSetUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    var layerSet      = model.Instances.New<IfcMaterialLayerSet>();
                    var layer         = model.Instances.New<IfcMaterialLayer>();

                    // Thickness is the cut's Y size scaled by 10, so sizeY 2.4 gives 24. AXIS2
                    // with positive sense and zero offset lays the layer along local Y from the
                    // reference line.
                    layer.LayerThickness = cut.sizeY * 10;
                    layer.Name = "PolygonWindow";
                    layerSet.MaterialLayers.Add(layer);

                    layerSetUsage.ForLayerSet = layerSet;
                    layerSetUsage.LayerSetDirection = Xbim.Ifc4.Interfaces.IfcLayerSetDirectionEnum.AXIS2;
                    layerSetUsage.DirectionSense = Xbim.Ifc4.Interfaces.IfcDirectionSenseEnum.POSITIVE;
                    layerSetUsage.OffsetFromReferenceLine = 0;

                    {
                        var material = model.Instances.New<IfcMaterial>();
                        // The name falls back from the BauteilMat attribute to Material, then to
                        // the literal "some material" when both give a null value.
                        material.Name = tree.NODE_AttribGet("BauteilMat", bID);
                        if (material.Name.Value == null)
                        {
                            material.Name = tree.NODE_AttribGet("Material", bID);
                            if (material.Name.Value == null)
                                material.Name = "some material";
                        }

                        var bld=model.Instances.New<IfcRelAssociatesMaterial>();
                        bld.RelatingMaterial = material;
                        bld.RelatedObjects.Add(win);
                        layer.Material = material;

                        // This reassignment replaces the plain material, so the relationship ends
                        // up linking the window to the layer-set usage, and the material stays
                        // reachable through the layer.
                        bld.RelatingMaterial = layerSetUsage;
                    }

                    //Create the curve
                    IfcPresentationLayerAssignment layer2 = model.Instances.New<IfcPresentationLayerAssignment>(p => p.Name = "PolygonWindow");
                    // Only the Body representation goes into this presentation layer, not the
                    // axis.
                    layer2.AssignedItems.Add(shape);

                    var pt1 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(0, 0));
                    // The axis runs along local X from the origin, and its length is the axis
                    // direction's length scaled by 10.
                    var pt2 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(eqray.Dir.Length() * 10, 0));

                    var profile = model.Instances.New<IfcPolyline>(a =>
                    {
                        a.Points.Add(pt1);
                        a.Points.Add(pt2);
                    });

                    var axisRepresentation = model.Instances.New<IfcShapeRepresentation>();
                    axisRepresentation.ContextOfItems = geoCon;
                    axisRepresentation.RepresentationIdentifier = "Axis";
                    axisRepresentation.RepresentationType = "Curve2D";
                    axisRepresentation.Items.Add(profile);

                    // The product shape now holds two representations, Body first and then Axis.
                    rep.Representations.Add(axisRepresentation);

                    // Quantities come from the cut and from the node's LayerValueOption and
                    // Horizontal attributes.
                    SetQuantitiesToElement(cut, tree.NODE_AttribGet("LayerValueOption", bID), tree.NODE_AttribGet("Horizontal", bID), win, model);

                    // The window joins the storey before Commit, so both changes land in the same
                    // transaction.
                    storey.AddElement(win);
                    txn.Commit();
                    return win;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. By then the using block has disposed the
                // uncommitted transaction, and the method falls through to return null.
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Builds an IfcDoor with the same steps and null results as CreatePolygonWindow. The local
        /// named wall holds the door, and the layer and presentation names match the window path.
        /// </summary>
        IfcDoor CreatePolygonDoor(int bID, IfcStore model, IfcBuildingStorey storey, string objName)
        {
            try
            {
                NCTreeStructW tree = mPlugin.Raltalia.getNCTreeStruct;
                // As in the window path, this must come before NODE_GetName, which reads the
                // current node.
                if (!tree.NODE_SetAsCurrent(bID))
                    return null;

                using (var txn = model.BeginTransaction())
                {
                    FormularCut cut = new FormularCut(tree, bID);
                    var eqray = cut.GetAxis();
                    BeaverDll.Common.VecXYZ.Normalize(eqray.Dir);

                    // Null geometry returns before any door entity is made, leaving the
                    // transaction uncommitted.
                    var geo = GetFacetedBRep(bID, model, cut.matrixInvers);
                    if (geo == null)
                        return null;

                    var shape = model.Instances.New<IfcShapeRepresentation>();
                    var geoCon = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = geoCon;
                    shape.RepresentationType = "SweptSolid";
                    shape.RepresentationIdentifier = "Body";

                    var wall = model.Instances.New<IfcDoor>(b => { b.Name = tree.NODE_GetName(); });
                    if (objName.Length > 0)
                        wall.Name = objName;

                    shape.Items.Add(geo);
                    var rep = model.Instances.New<IfcProductDefinitionShape>();
                    rep.Representations.Add(shape);

                    wall.Representation = rep;

                    IfcLocalPlacement wallPlacement = model.Instances.New<IfcLocalPlacement>();
                    IfcAxis2Placement3D wallrAxis2Placement3D = model.Instances.New<IfcAxis2Placement3D>();
                    wallrAxis2Placement3D.Location = model.Instances.New<IfcCartesianPoint>();

                    // The placement follows the same rule: origin times 10, X from the first
                    // matrix row, Z from the third, all rounded to 10 decimals.
                    wallrAxis2Placement3D.Location.SetXYZ(
                        Math.Round(eqray.Org.X * 10, 10),
                        Math.Round(eqray.Org.Y * 10, 10),
                        Math.Round(eqray.Org.Z * 10, 10));
                    wallrAxis2Placement3D.RefDirection = model.Instances.New<IfcDirection>();
                    wallrAxis2Placement3D.RefDirection.SetXYZ(
                        Math.Round(cut.matrix.M11, 10),
                        Math.Round(cut.matrix.M12, 10),
                        Math.Round(cut.matrix.M13, 10));
                    wallrAxis2Placement3D.Axis = model.Instances.New<IfcDirection>();
                    wallrAxis2Placement3D.Axis.SetXYZ(
                        Math.Round(cut.matrix.M31, 10),
                        Math.Round(cut.matrix.M32, 10),
                        Math.Round(cut.matrix.M33, 10));

                    wallPlacement.RelativePlacement = wallrAxis2Placement3D;
                    wall.ObjectPlacement = wallPlacement;

                    var layerSetUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    var layerSet      = model.Instances.New<IfcMaterialLayerSet>();
                    var layer         = model.Instances.New<IfcMaterialLayer>();

                    // The door's layer thickness is the cut's Y size times 10, the same as for
                    // windows.
                    layer.LayerThickness = cut.sizeY * 10;
                    layer.Name = "PolygonWindow";
                    layerSet.MaterialLayers.Add(layer);

                    layerSetUsage.ForLayerSet = layerSet;
                    layerSetUsage.LayerSetDirection = Xbim.Ifc4.Interfaces.IfcLayerSetDirectionEnum.AXIS2;
                    layerSetUsage.DirectionSense = Xbim.Ifc4.Interfaces.IfcDirectionSenseEnum.POSITIVE;
                    layerSetUsage.OffsetFromReferenceLine = 0;

                    {
                        var material = model.Instances.New<IfcMaterial>();
                        material.Name = tree.NODE_AttribGet("BauteilMat", bID);
                        if (material.Name.Value == null)
                        {
                            material.Name = tree.NODE_AttribGet("Material", bID);
                            if (material.Name.Value == null)
                                material.Name = "some material";
                        }

                        var bld=model.Instances.New<IfcRelAssociatesMaterial>();
                        bld.RelatingMaterial = material;
                        bld.RelatedObjects.Add(wall);
                        layer.Material = material;

                        // As with windows, the final relating material is the layer-set usage
                        // rather than the plain material.
                        bld.RelatingMaterial = layerSetUsage;
                    }

                    //Create the curve
                    IfcPresentationLayerAssignment layer2 = model.Instances.New<IfcPresentationLayerAssignment>(p => p.Name = "PolygonWindow");
                    layer2.AssignedItems.Add(shape);

                    var pt1 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(0, 0));
                    // The axis line length is again the direction length times 10.
                    var pt2 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(eqray.Dir.Length() * 10, 0));

                    var profile = model.Instances.New<IfcPolyline>(a =>
                    {
                        a.Points.Add(pt1);
                        a.Points.Add(pt2);
                    });

                    var axisRepresentation = model.Instances.New<IfcShapeRepresentation>();
                    axisRepresentation.ContextOfItems = geoCon;
                    axisRepresentation.RepresentationIdentifier = "Axis";
                    axisRepresentation.RepresentationType = "Curve2D";
                    axisRepresentation.Items.Add(profile);

                    rep.Representations.Add(axisRepresentation);

                    // The door's quantities use the same cut and the same two node attributes as
                    // the window path.
                    SetQuantitiesToElement(cut, tree.NODE_AttribGet("LayerValueOption", bID), tree.NODE_AttribGet("Horizontal", bID), wall, model);

                    storey.AddElement(wall);
                    // Commit runs only after the door is fully linked and added to the storey.
                    txn.Commit();
                    return wall;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the method falls through to return null.
                Globals.AddError(ex);
            }
            return null;
        }
    }
}

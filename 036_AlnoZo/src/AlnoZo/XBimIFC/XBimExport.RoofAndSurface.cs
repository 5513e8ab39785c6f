/*
 * Builds IFC elements from plate nodes of the tree structure: a roof becomes an IfcSlab and a
 * surface becomes an IfcCovering. Each method selects the node by ID, reads its outline polygon,
 * and then, inside one model transaction, creates a faceted BRep body shape, an axis polyline
 * shape, a local placement, a material layer set and a presentation layer before committing. Both
 * rely on FormularCut computing the node's axis and matrix before any geometry is built, and both
 * scale source lengths by 10. Only the covering is added to the given storey. Any exception is
 * logged through Globals.AddError and turns into a null result.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using Xbim.Common;
using Xbim.Common.Step21;
using Xbim.Ifc;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.PresentationOrganizationResource;
using Xbim.Ifc4.ProfileResource;
using Xbim.Ifc4.QuantityResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.Ifc4.TopologyResource;
using BeaverDll.Common;

namespace AlnoZo.XBimIFC
{
    internal partial class XBimExport
    {
        private IfcSlab CreateRoofElem(int ID, IfcStore model, IfcSpatialStructureElement storey)
        {
            // Declared before the try so the lambdas and later steps inside it can use the tree
            // and polygon.
            MCppLink.NCTreeStructW tree;
            MCppLink.PolygonW polygon;
            try
            {
                tree = mPlugin.Raltalia.getNCTreeStruct;

                // plate with holes
                if (!tree.NODE_SetAsCurrent(ID))
                    return null;

                // Reads the polygon of the node made current just above, so the order of these
                // calls matters. NODE_GetName and NODE_AttribGet later also work on this node, so
                // nothing may change the current node in between.
                polygon = tree.PLATE_GetPolygon(-1);
                if (polygon == null)
                    return null;

                //begin bulk insert operation
                using (var txn = model.BeginTransaction())
                {
                    // The cut calculator has to be built and queried before the BRep call, because
                    // its matrix and sizeY feed the geometry and the layer thickness.
                    FormularCut calc = new FormularCut(tree, ID);
                    var x = calc.GetAxis();     // compute the axis as a side effect
                    var brep = GetFacetedBRepFromPolygonRoof(ID, model, calc.matrix, -0.01, 0);

                    // Returning inside the using disposes the transaction without Commit, and xbim
                    // then rolls back whatever this transaction had already added.
                    if (brep == null) return null;

                    //Create a Definition shape to hold the geometry
                    var shape = model.Instances.New<IfcShapeRepresentation>();
                    // Takes the first geometric context in the model. If the model has none, null
                    // is assigned and the shapes have no context.
                    var modelContext = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = modelContext;
                    shape.RepresentationType = new IfcLabel("SurfaceModel");
                    shape.RepresentationIdentifier = new IfcLabel("Body");

                    var element = model.Instances.New<IfcSlab>(s => s.Name = tree.NODE_GetName());
                    var profile = model.Instances.New<IfcArbitraryClosedProfileDef>();

                    var axisRepresentation = model.Instances.New<IfcPolyline>(a =>
                    {
                        // The axis polyline follows the plate outline point by point. GetPoint
                        // gets the same factor 10 that is used for the thickness, so all lengths
                        // share one scale.
                        for (int j = 0; j < polygon.Count; j++)
                            a.Points.Add(GetPoint(polygon.Item(j), model, 10));
                    });

                    //now feed in the BRep
                    shape.Items.Add(brep);

                    //Create a Product Definition and add the model geometry to the element
                    var rep = model.Instances.New<IfcProductDefinitionShape>();

                    rep.Representations.Add(shape);
                    element.Representation = rep;

                    // The roof placement is the identity (origin, X along 1,0,0, Z along 0,0,1).
                    // Its BRep is built with calc.matrix instead, unlike the surface, which moves
                    // the placement.
                    var localPlacement = model.Instances.New<IfcLocalPlacement>();
                    var ax2D = model.Instances.New<IfcAxis2Placement3D>();
                    ax2D.Location = model.Instances.New<IfcCartesianPoint>();
                    ax2D.Location.SetXYZ(0, 0, 0);
                    ax2D.RefDirection = model.Instances.New<IfcDirection>();
                    ax2D.RefDirection.SetXYZ(1, 0, 0);
                    ax2D.Axis = model.Instances.New<IfcDirection>();
                    ax2D.Axis.SetXYZ(0, 0, 1);
                    localPlacement.RelativePlacement = ax2D;
                    element.ObjectPlacement = localPlacement;

                    // Material layer start
                    var matLayerSet = model.Instances.New<IfcMaterialLayerSetUsage>();
                    var layerSet = model.Instances.New<IfcMaterialLayerSet>();

                    var layer1 = model.Instances.New<IfcMaterialLayer>();
                    // Thickness is the calculator's Y size scaled by 10, e.g. a sizeY of 2.4 gives
                    // a layer 24 thick.
                    layer1.LayerThickness = calc.sizeY * 10;
                    layer1.Name = "Roof";
                    layerSet.MaterialLayers.Add(layer1);
                    matLayerSet.ForLayerSet = layerSet;
                    // AXIS2 with POSITIVE sense and offset 0 means the layer thickness is measured
                    // from the reference line along the placement's positive second axis.
                    matLayerSet.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    matLayerSet.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    matLayerSet.OffsetFromReferenceLine = 0;

                    // Associate a material with the slab
                    var material = model.Instances.New<IfcMaterial>();
                    // Picks the first name found in this order: the BauteilMat attribute, then
                    // Material, then the fixed text "some material".
                    material.Name = tree.NODE_AttribGet("BauteilMat", ID);
                    if (material.Name.Value == null)
                    {
                        material.Name = tree.NODE_AttribGet("Material", ID);
                        if (material.Name.Value == null)
                            material.Name = "some material";
                    }

                    var matDef = model.Instances.New<IfcRelAssociatesMaterial>();
                    matDef.RelatingMaterial = material;
                    matDef.RelatedObjects.Add(element);
                    matDef.RelatingMaterial = matLayerSet;

                    // presentation layer assignment
                    var lyr = model.Instances.New<IfcPresentationLayerAssignment>();
                    // Only the body shape goes on this presentation layer. The axis shape added
                    // later is not assigned to it.
                    lyr.Name = "Roof";
                    lyr.AssignedItems.Add(shape);

                    //and lastly add the axis representation in its own shape
                    var shape2 = model.Instances.New<IfcShapeRepresentation>();
                    shape2.ContextOfItems = modelContext;
                    shape2.RepresentationIdentifier = new IfcLabel("Axis");
                    shape2.RepresentationType = new IfcLabel("Curve2D");
                    shape2.Items.Add(axisRepresentation);

                    rep.Representations.Add(shape2);

                    // Commit makes every instance created in this transaction permanent. An
                    // exception before this line ends in the catch with nothing committed.
                    txn.Commit();

                    return element;
                }
            }
            catch (Exception E)
            {
                // Errors are recorded rather than rethrown, so a caller only ever sees null for a
                // failed node.
                Globals.AddError(E);
            }
            return null;
        }

        private IfcCovering CreateSurface(int ID, IfcStore model, IfcSpatialStructureElement storey)
        {
            MCppLink.NCTreeStructW tree;
            MCppLink.PolygonW polygon;
            try
            {
                // Same node selection and polygon read as for the roof. A node that can't be made
                // current or has no polygon yields null before any transaction starts.
                tree = mPlugin.Raltalia.getNCTreeStruct;

                // plate with holes
                if (!tree.NODE_SetAsCurrent(ID))
                    return null;

                polygon = tree.PLATE_GetPolygon(-1);
                if (polygon == null)
                    return null;

                //begin bulk insert operation
                using (var txn = model.BeginTransaction())
                {
                    FormularCut calc = new FormularCut(tree, ID);
                    var x = calc.GetAxis();
                    // The surface geometry is built with the inverse matrix, so the BRep is
                    // expressed in the node's own axes. The placement below then carries it back
                    // into position.
                    var brep = GetFacetedBRep(ID, model, calc.matrixInvers);

                    if (brep == null) return null;

                    //Create a Definition shape to hold the geometry
                    var shape = model.Instances.New<IfcShapeRepresentation>();
                    // As for the roof, a model without a geometric context leaves ContextOfItems
                    // null.
                    var modelContext = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = modelContext;
                    shape.RepresentationType = new IfcLabel("SurfaceModel");
                    shape.RepresentationIdentifier = new IfcLabel("Body");

                    var element = model.Instances.New<IfcCovering>(s => s.Name = tree.NODE_GetName());
                    var profile = model.Instances.New<IfcArbitraryClosedProfileDef>();

                    var axisRepresentation = model.Instances.New<IfcPolyline>(a =>
                    {
                        for (int j = 0; j < polygon.Count; j++)
                            a.Points.Add(GetPoint(polygon.Item(j), model, 10));
                    });

                    //now feed in the BRep
                    shape.Items.Add(brep);

                    //Create a Product Definition and add the model geometry to the element
                    var rep = model.Instances.New<IfcProductDefinitionShape>();

                    rep.Representations.Add(shape);
                    element.Representation = rep;

                    var localPlacement = model.Instances.New<IfcLocalPlacement>();
                    var ax2D = model.Instances.New<IfcAxis2Placement3D>();
                    ax2D.Location = model.Instances.New<IfcCartesianPoint>();
                    // The origin comes from the computed axis, scaled by 10 and rounded to 10
                    // decimals, e.g. an X of 1.23456789012345 becomes 12.3456789012.
                    ax2D.Location.SetXYZ(Math.Round(x.Org.X * 10, 10), Math.Round(x.Org.Y * 10, 10), Math.Round(x.Org.Z * 10, 10));
                    ax2D.RefDirection = model.Instances.New<IfcDirection>();
                    // RefDirection (local X) is the matrix's first row and Axis (local Z) its
                    // third row. Directions are rounded but not scaled, since only their
                    // orientation counts.
                    ax2D.RefDirection.SetXYZ(Math.Round(calc.matrix.M11, 10), Math.Round(calc.matrix.M12, 10), Math.Round(calc.matrix.M13, 10));
                    ax2D.Axis = model.Instances.New<IfcDirection>();
                    ax2D.Axis.SetXYZ(Math.Round(calc.matrix.M31, 10), Math.Round(calc.matrix.M32, 10), Math.Round(calc.matrix.M33, 10));
                    localPlacement.RelativePlacement = ax2D;
                    element.ObjectPlacement = localPlacement;

                    // Material layer start
                    var matLayerSet = model.Instances.New<IfcMaterialLayerSetUsage>();
                    var layerSet = model.Instances.New<IfcMaterialLayerSet>();

                    var layer1 = model.Instances.New<IfcMaterialLayer>();
                    // Same rule as the roof: thickness is sizeY times 10, measured along the
                    // placement's second axis in the positive sense.
                    layer1.LayerThickness = calc.sizeY * 10;
                    layer1.Name = "Surface";
                    layerSet.MaterialLayers.Add(layer1);
                    matLayerSet.ForLayerSet = layerSet;
                    matLayerSet.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    matLayerSet.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    matLayerSet.OffsetFromReferenceLine = 0;
                    
                    // Associate a material with the covering
                    var material = model.Instances.New<IfcMaterial>();
                    // The material name fallback matches the roof: BauteilMat, then Material, then
                    // "some material".
                    material.Name = tree.NODE_AttribGet("BauteilMat", ID);
                    if (material.Name.Value == null)
                    {
                        material.Name = tree.NODE_AttribGet("Material", ID);
                        if (material.Name.Value == null)
                            material.Name = "some material";
                    }

                    var matDef = model.Instances.New<IfcRelAssociatesMaterial>();
                    matDef.RelatingMaterial = material;
                    matDef.RelatedObjects.Add(element);
                    matDef.RelatingMaterial = matLayerSet;

                    // presentation layer assignment
                    var lyr = model.Instances.New<IfcPresentationLayerAssignment>();
                    // The presentation layer holds only the body shape, under the name "Surface".
                    lyr.Name = "Surface";
                    lyr.AssignedItems.Add(shape);
                    
                    //and lastly add the axis representation in its own shape
                    var shape2 = model.Instances.New<IfcShapeRepresentation>();
                    shape2.ContextOfItems = modelContext;
                    shape2.RepresentationIdentifier = new IfcLabel("Axis");
                    shape2.RepresentationType = new IfcLabel("Curve2D");
                    shape2.Items.Add(axisRepresentation);

                    rep.Representations.Add(shape2);

                    //Associate the element with the Storey.
                    storey.AddElement(element);

                    // The commit also keeps the storey containment made just above, so the
                    // covering is exported both placed and assigned to the storey.
                    txn.Commit();

                    return element;

                }

            }
            catch (Exception E)
            {
                // As in the roof method, any failure is logged and the method returns null with
                // the transaction left uncommitted.
                Globals.AddError(E);
            }

            return null;
        }
    }
}

/*
 * Turns one node of the NCTree structure into an IFC element in an xbim store. CreateBeam emits an
 * IfcBeam, and CreatePolygon emits an IfcBuildingElementProxy that it also returns. Both methods
 * make the node current and read its axis, frame and sizes from a FormularCut. Inside one
 * transaction they build a faceted brep body, a local placement, a one-layer material set, a
 * presentation layer, a 2D axis curve and quantities, then add the element to the storey and
 * commit. Errors go to Globals.AddError and are not rethrown, and a node without brep geometry is
 * skipped.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MCppLink;
using MCppRoof;
using BeaverDll.Common;

using Xbim.Ifc4;
using Xbim.Ifc4.Interfaces;
using Xbim.Common.Step21;
using Xbim.Ifc;
using Xbim.IO;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.PresentationOrganizationResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.PropertyResource;
using Xbim.Ifc4.QuantityResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.Common;

namespace AlnoZo.XBimIFC
{
    partial class XBimExport
    {
        /// <summary>
        /// Builds and commits an IfcBeam for node bID on the given storey; objName, when not empty,
        /// replaces the node's own name.
        /// </summary>
        private void CreateBeam(int bID, IfcStore model, IfcBuildingStorey storey, string objName)
        {
            // Any exception thrown while building is caught below and logged, so the caller gets
            // no signal beyond the error list.
            try
            {
                NCTreeStructW tree = mPlugin.Raltalia.getNCTreeStruct;
                // NODE_GetName further down takes no id and reads whatever node is current, so
                // this call must come first; an id the tree rejects ends the export of this node.
                if (!tree.NODE_SetAsCurrent(bID))
                    return;

                // All entities below are created in this one transaction; the early return inside
                // it leaves the transaction uncommitted.
                using (var trans = model.BeginTransaction())
                {
                    // FormularCut supplies the axis ray, the frame matrix and its inverse, and the
                    // sizes used for layer thickness and quantities.
                    FormularCut f = new FormularCut(tree, bID);
                    EqRay r = f.GetAxis();
                    VecXYZ.Normalize(r.Dir);
                    VecXYZ mittigVector = r.Dir * 0.5;

                    // The brep receives f.matrixInvers, while the placement below is built from
                    // rows of f.matrix, so the two must stay paired for the body to land where the
                    // node is.
                    IfcFacetedBrep faceBrep = GetFacetedBRep(bID, model, f.matrixInvers);
                    if (faceBrep == null)
                    {
                        return;
                    }

                    IfcShapeRepresentation representation = model.Instances.New<IfcShapeRepresentation>();
                    // Takes the first geometric representation context in the model, which is null
                    // if none was created beforehand; the axis representation reuses it.
                    IfcGeometricRepresentationContext context = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    representation.ContextOfItems = context;
                    representation.RepresentationType = "SweptSolid";
                    representation.RepresentationIdentifier = "Body";

                    IfcBeam beam = model.Instances.New<IfcBeam>(b => b.Name = tree.NODE_GetName());
                    // An empty objName keeps the tree name set in the initializer.
                    if (objName.Length > 0)
                        beam.Name = objName;

                    representation.Items.Add(faceBrep);

                    IfcProductDefinitionShape productShape = model.Instances.New<IfcProductDefinitionShape>();
                    productShape.Representations.Add(representation);
                    beam.Representation = productShape;

                    IfcLocalPlacement local = model.Instances.New<IfcLocalPlacement>();

                    IfcAxis2Placement3D axis2placement = model.Instances.New<IfcAxis2Placement3D>();
                    axis2placement.Location = model.Instances.New<IfcCartesianPoint>();
                    // Model coordinates are scaled by 10 and rounded to 10 decimals, e.g. Org.X =
                    // 1.25 gives 12.5, and a noise value like 1e-17 becomes 0.
                    axis2placement.Location.SetXYZ(Math.Round(r.Org.X * 10.0, 10),
                        Math.Round(r.Org.Y * 10.0, 10), Math.Round(r.Org.Z * 10.0, 10));

                    axis2placement.RefDirection = model.Instances.New<IfcDirection>();
                    // The first matrix row becomes the local x direction and the third row the
                    // local z axis.
                    axis2placement.RefDirection.SetXYZ(Math.Round(f.matrix.M11, 10), Math.Round(f.matrix.M12, 10), Math.Round(f.matrix.M13, 10));
                    axis2placement.Axis = model.Instances.New<IfcDirection>();
                    axis2placement.Axis.SetXYZ(Math.Round(f.matrix.M31, 10), Math.Round(f.matrix.M32, 10), Math.Round(f.matrix.M33, 10));
                    local.RelativePlacement = axis2placement;
                    beam.ObjectPlacement = local;

                    IfcMaterialLayerSetUsage layerUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    IfcMaterialLayerSet layerSet = model.Instances.New<IfcMaterialLayerSet>();
                    IfcMaterialLayer layer1 = model.Instances.New<IfcMaterialLayer>();
                    // Thickness uses the same factor of 10, so sizeY = 1.2 gives 12.
                    layer1.LayerThickness = f.sizeY * 10.0;
                    layer1.Name = "Beam";
                    layerSet.MaterialLayers.Add(layer1);
                    layerUsage.ForLayerSet = layerSet;
                    layerUsage.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    layerUsage.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    layerUsage.OffsetFromReferenceLine = 0.0;

                    IfcMaterial theMaterial = model.Instances.New<IfcMaterial>();
                    // Material name lookup falls back in order: the BauteilMat attribute, then the
                    // Material attribute, then the fixed text when both have no value.
                    theMaterial.Name = tree.NODE_AttribGet("BauteilMat", bID);
                    if (theMaterial.Name.Value == null)
                    {
                        theMaterial.Name = tree.NODE_AttribGet("Material", bID);
                        if (theMaterial.Name.Value == null)
                            theMaterial.Name = "some material";
                    }

                    IfcRelAssociatesMaterial relMat = model.Instances.New<IfcRelAssociatesMaterial>();
                    relMat.RelatingMaterial = theMaterial;
                    layer1.Material = theMaterial;
                    relMat.RelatedObjects.Add(beam);
                    // The relationship ends with the layer set usage as its relating material;
                    // theMaterial reaches the beam through layer1.
                    relMat.RelatingMaterial = layerUsage;

                    IfcPresentationLayerAssignment presLayer = model.Instances.New<IfcPresentationLayerAssignment>();
                    presLayer.Name = "Beam";
                    // Only the Body representation is put on the presentation layer; the axis
                    // representation is not.
                    presLayer.AssignedItems.Add(representation);

                    var point1 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(0.0, 0.0));
                    // The axis curve starts at the placement origin and runs along local x, scaled
                    // by the same factor 10 as the location.
                    var point2 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(r.Dir.Length() * 10.0, 0.0));
                    var polyLine = model.Instances.New<IfcPolyline>(a =>
                    {
                        a.Points.Add(point1);
                        a.Points.Add(point2);
                    });

                    IfcShapeRepresentation axisRepresentation = model.Instances.New<IfcShapeRepresentation>();
                    axisRepresentation.ContextOfItems = context;
                    axisRepresentation.RepresentationIdentifier = "Axis";
                    axisRepresentation.RepresentationType = "Curve2D";
                    axisRepresentation.Items.Add(polyLine);
                    productShape.Representations.Add(axisRepresentation);

                    // The raw attribute strings are passed unchanged; SetQuantitiesToElement
                    // decides how to read them.
                    SetQuantitiesToElement(f, tree.NODE_AttribGet("LayerValueOption", bID), tree.NODE_AttribGet("Horizontal", bID), beam, model);

                    // The beam is attached to the storey before the commit, so it is saved only if
                    // the commit runs.
                    storey.AddElement(beam);

                    /* commit the changes monad */
                    trans.Commit();

                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
        }

        /// <summary>
        /// Same construction as CreateBeam, but the element is an IfcBuildingElementProxy and the
        /// layer names say Polygon. It returns the proxy on success, and null when the node cannot
        /// be made current, has no brep, or an exception occurs.
        /// </summary>
        private IfcBuildingElementProxy CreatePolygon(int bID, IfcStore model, IfcBuildingStorey storey, string objName)
        {
            try
            {
                NCTreeStructW tree = mPlugin.Raltalia.getNCTreeStruct;
                // Makes the node current for NODE_GetName; a rejected id yields null instead of a
                // proxy.
                if (!tree.NODE_SetAsCurrent(bID))
                    return null;

                using (var trans = model.BeginTransaction())
                {
                    FormularCut f = new FormularCut(tree, bID);
                    EqRay r = f.GetAxis();
                    VecXYZ.Normalize(r.Dir);
                    VecXYZ mittigVector = r.Dir * 0.5;

                    // A null brep returns null without committing, so no proxy reaches the storey.
                    IfcFacetedBrep faceBrep = GetFacetedBRep(bID, model, f.matrixInvers);
                    if (faceBrep == null)
                    {
                        return null;
                    }

                    IfcShapeRepresentation representation = model.Instances.New<IfcShapeRepresentation>();
                    // The first context in the model is shared by the Body and Axis
                    // representations; it is null when the model has none.
                    IfcGeometricRepresentationContext context = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    representation.ContextOfItems = context;
                    representation.RepresentationType = "SweptSolid";
                    representation.RepresentationIdentifier = "Body";

                    IfcBuildingElementProxy pol = model.Instances.New<IfcBuildingElementProxy>(b => b.Name = tree.NODE_GetName());
                    // An empty objName keeps the tree name.
                    if (objName.Length > 0)
                        pol.Name = objName;

                    representation.Items.Add(faceBrep);

                    IfcProductDefinitionShape productShape = model.Instances.New<IfcProductDefinitionShape>();
                    productShape.Representations.Add(representation);
                    pol.Representation = productShape;

                    IfcLocalPlacement local = model.Instances.New<IfcLocalPlacement>();

                    IfcAxis2Placement3D axis2placement = model.Instances.New<IfcAxis2Placement3D>();
                    axis2placement.Location = model.Instances.New<IfcCartesianPoint>();
                    // Location is scaled by 10 and rounded to 10 decimals, as in CreateBeam.
                    axis2placement.Location.SetXYZ(Math.Round(r.Org.X * 10.0, 10),
                        Math.Round(r.Org.Y * 10.0, 10), Math.Round(r.Org.Z * 10.0, 10));

                    axis2placement.RefDirection = model.Instances.New<IfcDirection>();
                    axis2placement.RefDirection.SetXYZ(Math.Round(f.matrix.M11, 10), Math.Round(f.matrix.M12, 10), Math.Round(f.matrix.M13, 10));
                    axis2placement.Axis = model.Instances.New<IfcDirection>();
                    axis2placement.Axis.SetXYZ(Math.Round(f.matrix.M31, 10), Math.Round(f.matrix.M32, 10), Math.Round(f.matrix.M33, 10));
                    local.RelativePlacement = axis2placement;
                    pol.ObjectPlacement = local;

                    IfcMaterialLayerSetUsage layerUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    IfcMaterialLayerSet layerSet = model.Instances.New<IfcMaterialLayerSet>();
                    IfcMaterialLayer layer1 = model.Instances.New<IfcMaterialLayer>();
                    // Layer thickness is sizeY times 10, the same rule as the beam.
                    layer1.LayerThickness = f.sizeY * 10.0;
                    layer1.Name = "Polygon";
                    layerSet.MaterialLayers.Add(layer1);
                    layerUsage.ForLayerSet = layerSet;
                    layerUsage.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    layerUsage.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    layerUsage.OffsetFromReferenceLine = 0.0;

                    IfcMaterial theMaterial = model.Instances.New<IfcMaterial>();
                    // Name fallback is BauteilMat, then Material, then the fixed text.
                    theMaterial.Name = tree.NODE_AttribGet("BauteilMat", bID);
                    if (theMaterial.Name.Value == null)
                    {
                        theMaterial.Name = tree.NODE_AttribGet("Material", bID);
                        if (theMaterial.Name.Value == null)
                            theMaterial.Name = "some material";
                    }

                    IfcRelAssociatesMaterial relMat = model.Instances.New<IfcRelAssociatesMaterial>();
                    relMat.RelatingMaterial = theMaterial;
                    layer1.Material = theMaterial;
                    relMat.RelatedObjects.Add(pol);
                    // The final relating material is the layer set usage, which carries
                    // theMaterial through layer1.
                    relMat.RelatingMaterial = layerUsage;

                    IfcPresentationLayerAssignment presLayer = model.Instances.New<IfcPresentationLayerAssignment>();
                    presLayer.Name = "Polygon";
                    presLayer.AssignedItems.Add(representation);

                    var point1 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(0.0, 0.0));
                    // The second point lies on local x at r.Dir.Length() times 10, giving a
                    // two-point axis line from the origin.
                    var point2 = model.Instances.New<IfcCartesianPoint>(p => p.SetXY(r.Dir.Length() * 10.0, 0.0));
                    var polyLine = model.Instances.New<IfcPolyline>(a =>
                    {
                        a.Points.Add(point1);
                        a.Points.Add(point2);
                    });

                    IfcShapeRepresentation axisRepresentation = model.Instances.New<IfcShapeRepresentation>();
                    axisRepresentation.ContextOfItems = context;
                    axisRepresentation.RepresentationIdentifier = "Axis";
                    axisRepresentation.RepresentationType = "Curve2D";
                    axisRepresentation.Items.Add(polyLine);
                    productShape.Representations.Add(axisRepresentation);

                    // Quantities come from the same FormularCut used for geometry, together with
                    // the two attribute strings.
                    SetQuantitiesToElement(f, tree.NODE_AttribGet("LayerValueOption", bID), tree.NODE_AttribGet("Horizontal", bID), pol, model);

                    storey.AddElement(pol);

                    /* commit the changes monad */
                    trans.Commit();

                    // The proxy is returned only after the commit succeeded.
                    return pol;
                }
            }
            catch (Exception err)
            {
                Globals.AddError(err);
            }
            // Reached only after an exception has been logged.
            return null;
        }
    }
}

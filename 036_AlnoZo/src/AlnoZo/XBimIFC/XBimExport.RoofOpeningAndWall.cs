/*
 * Exports timber-model nodes as IFC4 entities through xBIM: one method turns a roof-opening node
 * into an IfcOpeningElement with a faceted-brep body, an axis curve, a placement, a material layer
 * set and base quantities, and another turns a wall node into an IfcWall with an extruded
 * rectangular body. Both move the shared NCTreeStructW cursor to the node first, then read
 * geometry through a FormularCut and write all entities inside one model transaction that is
 * committed only when every step succeeded. Every length or coordinate taken from the tree is
 * multiplied by 10 before it is written, and most values are rounded to 10 decimals. Exceptions
 * are passed to Globals.AddError and the method returns null.
 */
using BeaverDll.Common;
using MCppLink;
using System;
using System.Linq;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.SharedBldgElements;

namespace AlnoZo.XBimIFC
{
    internal partial class XBimExport
    {
        #region private
        #region CreateOpenElementToRoof
        private IfcOpeningElement CreateOpenElementToRoof(int ID, IfcStore model, Xbim.Ifc4.ProductExtension.IfcSpatialStructureElement storey)
        {
            NCTreeStructW tree;
            PolygonW poly;
            try
            {
                // The tree is shared plugin state; each NODE_ and PLATE_ call below works on
                // whatever node is current, so NODE_SetAsCurrent must run first.
                tree = mPlugin.Raltalia.getNCTreeStruct;

                if (!tree.NODE_SetAsCurrent(ID))      // set Cursor to the current Node (Opening Roof)
                    return null;

                // The polygon of the current plate; a null result ends the export before any
                // transaction is opened.
                poly = tree.PLATE_GetPolygon(-1);

                if (poly is null)
                    return null;

                int nodePlate = tree.NODE_GetMachineNumber();   //active NodeID = PlateID

                using (var txn = model.BeginTransaction())
                {
                    // FormularCut supplies the cut sizes (sizeX/Y/Z), the local frame (matrix) and
                    // its inverse, all used below; the page type is left at its default value.
                    FormularCut fc = new FormularCut(tree, ID, default(BeaverDll.Common.ePageTypes));

                    EqRay axis = fc.GetAxis();

                    // The brep is built with the inverse matrix, so its points are in the
                    // element's local frame, and the IfcLocalPlacement set further down maps them
                    // back into the model.
                    IfcFacetedBrep fb = GetFacetedBRepFromPolygon(ID, model, fc.matrixInvers);
                    // Returning here leaves the using block without Commit, so nothing from this
                    // call is committed.
                    if (fb == null)
                        return null;

                    var shape = model.Instances.New<IfcShapeRepresentation>();
                    // Uses the first geometric representation context found in the model; both the
                    // Body and the Axis representation share it.
                    var modelContext = model.Instances.OfType<Xbim.Ifc4.RepresentationResource.IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = modelContext;
                    shape.RepresentationType = "SweptSolid";
                    shape.RepresentationIdentifier = "Body";

                    var Profil = model.Instances.New<Xbim.Ifc4.ProfileResource.IfcArbitraryClosedProfileDef>();

                    // Each polygon point becomes a 2D IfcCartesianPoint scaled by 10, e.g. (1.25,
                    // 0.4) becomes (12.5, 4); the polyline is only used by the Curve2D axis
                    // representation added near the end.
                    Xbim.Ifc4.GeometryResource.IfcPolyline pc = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcPolyline>(a =>
                    {
                        for (int i = 0; i < poly.Count; i++)
                        {
                            // add point to polyline
                            a.Points.Add(GetPoint(poly.Item(i), model, 10d));
                        }
                    });
                    var OpenElem = model.Instances.New<IfcOpeningElement>(
                        e =>
                        {
                            // Name comes from the current tree node, which is the opening set
                            // above.
                            e.Name = tree.NODE_GetName();
                        });
                    shape.Items.Add(fb);

                    var productShape = model.Instances.New<Xbim.Ifc4.RepresentationResource.IfcProductDefinitionShape>();
                    productShape.Representations.Add(shape);
                    OpenElem.Representation = productShape;

                    // set Position of element (required)
                    var localPlacement = model.Instances.New<Xbim.Ifc4.GeometricConstraintResource.IfcLocalPlacement>();
                    var relPlacement = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcAxis2Placement3D>();
                    relPlacement.Location = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>();
                    // Origin of the opening is the FormularCut axis origin scaled by 10; rounding
                    // to 10 decimals drops float noise, e.g. 3.0000000000000004 becomes 3.
                    relPlacement.Location.SetXYZ(Math.Round(axis.Org.X * 10, 10), Math.Round(axis.Org.Y * 10, 10), Math.Round(axis.Org.Z * 10, 10));
                    relPlacement.RefDirection = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>();
                    // RefDirection (local X) is the first row of fc.matrix and Axis (local Z) the
                    // third row, so the placement uses the same frame as the cut.
                    relPlacement.RefDirection.SetXYZ(Math.Round(fc.matrix.M11, 10), Math.Round(fc.matrix.M12, 10), Math.Round(fc.matrix.M13, 10));
                    relPlacement.Axis = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>();
                    relPlacement.Axis.SetXYZ(Math.Round(fc.matrix.M31, 10), Math.Round(fc.matrix.M32, 10), Math.Round(fc.matrix.M33, 10));
                    localPlacement.RelativePlacement = relPlacement;

                    OpenElem.ObjectPlacement = localPlacement;

                    //set MaterialLayer
                    var materialLayer = model.Instances.New<IfcMaterialLayerSetUsage>();
                    var materialLayerSet = model.Instances.New<IfcMaterialLayerSet>();
                    var layer = model.Instances.New<IfcMaterialLayer>();
                    //layer sizes
                    layer.LayerThickness = fc.sizeY * 10;
                    layer.Name = "OpenElem";
                    materialLayerSet.MaterialLayers.Add(layer);
                    materialLayer.ForLayerSet = materialLayerSet;
                    materialLayer.LayerSetDirection = Xbim.Ifc4.Interfaces.IfcLayerSetDirectionEnum.AXIS2;
                    materialLayer.DirectionSense = Xbim.Ifc4.Interfaces.IfcDirectionSenseEnum.POSITIVE;
                    materialLayer.OffsetFromReferenceLine = 0d;

                    var mat = model.Instances.New<IfcMaterial>();
                    mat.Name = "some material";
                    var relMat = model.Instances.New<IfcRelAssociatesMaterial>();
                    relMat.RelatingMaterial = mat;
                    // RelatingMaterial first points at the plain IfcMaterial; the assignment two
                    // lines below replaces it, so the relation ends up pointing at the layer set
                    // usage.
                    relMat.RelatedObjects.Add(OpenElem);
                    // Bei Einbundung über Import muss Material hinzugefügt werden
                    relMat.RelatingMaterial = materialLayer;

                    var depthLine = model.Instances.New<Xbim.Ifc4.PresentationOrganizationResource.IfcPresentationLayerAssignment>();
                    depthLine.Name = "OpeningRoof";
                    // Puts the Body representation on a presentation layer named OpeningRoof.
                    depthLine.AssignedItems.Add(shape);

                    var axisShape = model.Instances.New<IfcShapeRepresentation>();
                    axisShape.ContextOfItems = modelContext;
                    axisShape.RepresentationIdentifier = "Axis";
                    axisShape.RepresentationType = "Curve2D";
                    axisShape.Items.Add(pc);

                    productShape.Representations.Add(axisShape);

                    // LayerValueOption and Horizontal are read by node ID; SetQuantitiesToElement
                    // catches its own exceptions, so a failure there does not stop the commit
                    // below.
                    SetQuantitiesToElement(fc, tree.NODE_AttribGet("LayerValueOption", ID),
                        tree.NODE_AttribGet("Horizontal", ID), OpenElem, model);
                    // The opening is attached to the given spatial element before the transaction
                    // is committed.
                    storey.AddElement(OpenElem);
                    txn.Commit();
                    return OpenElem;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the tree, FormularCut or xBIM lands here; the transaction is
                // disposed without Commit and null is returned.
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Writes a 3D point, or a 2D point when is2D is set, with each coordinate multiplied by
        /// scal and rounded to 10 decimals.
        /// </summary>
        private IfcCartesianPoint GetPoint(VecXYZ v, IfcStore model, double scal, bool is2D = false)
        {
            if (is2D)
                return model.Instances.New<IfcCartesianPoint>(p =>
                    { p.SetXY(Math.Round(v.X * scal, 10), Math.Round(v.Y * scal, 10)); });
            else
                return model.Instances.New<IfcCartesianPoint>(p =>
                { p.SetXYZ(Math.Round(v.X * scal, 10), Math.Round(v.Y * scal, 10), Math.Round(v.Z * scal, 10)); });
        }

        /// <summary>
        /// Always writes a 2D point, since a polygon point only contributes X and Y.
        /// </summary>
        private IfcCartesianPoint GetPoint(PolyPointW v, IfcStore model, double scal)
        {
            return model.Instances.New<IfcCartesianPoint>(p =>
            { p.SetXY(Math.Round(v.X * scal, 10), Math.Round(v.Y * scal, 10)); });

        }

        /// <summary>
        /// Attaches a Base Quantities set (length, width, height from fc, each scaled by 10) to the
        /// element and, when resLayerOption is not null, an additional property set named Layering.
        /// </summary>
        private void SetQuantitiesToElement(FormularCut fc, string resLayerOption, string horizVal, IfcElement element, IfcStore model)
        {

            try
            {
                // Walls get the quantity name NominalLength and every other element gets Length,
                // so an opening passed in from this file gets Length.
                var lenName = element is IfcWall ? "NominalLength" : "Length";

                Xbim.Ifc4.QuantityResource.IfcQuantityLength ifcQuantityLength = model.Instances.New<Xbim.Ifc4.QuantityResource.IfcQuantityLength>(
                        ql =>
                        {
                            ql.Name = lenName;
                            // sizeX scaled by 10, e.g. 2.4 becomes 24.
                            ql.LengthValue = fc.sizeX * 10d;

                        });
                Xbim.Ifc4.QuantityResource.IfcQuantityLength ifcQuantityWidth = model.Instances.New<Xbim.Ifc4.QuantityResource.IfcQuantityLength>(
                         ql =>
                         {
                             ql.Name = "Width";
                             ql.LengthValue = fc.sizeY * 10;
                         });
                Xbim.Ifc4.QuantityResource.IfcQuantityLength ifcQuantityHeight = model.Instances.New<Xbim.Ifc4.QuantityResource.IfcQuantityLength>(
                         ql =>
                         {
                             ql.Name = "Height";
                             ql.LengthValue = fc.sizeZ * 10d;
                         });

                Xbim.Ifc4.ProductExtension.IfcElementQuantity ifcElementQuantity = model.Instances.New<Xbim.Ifc4.ProductExtension.IfcElementQuantity>(eq =>
                {
                    eq.Name = "Base Quantities";
                    eq.Quantities.Add(ifcQuantityLength);
                    eq.Quantities.Add(ifcQuantityWidth);
                    eq.Quantities.Add(ifcQuantityHeight);
                });

                // The relation links the quantity set to the element; without it the quantities
                // would exist in the model but belong to no element.
                model.Instances.New<Xbim.Ifc4.Kernel.IfcRelDefinesByProperties>(relQuantities =>
                {
                    relQuantities.RelatedObjects.Add(element);
                    relQuantities.RelatingPropertyDefinition = ifcElementQuantity;
                });

                // Only whether the LayerValueOption attribute returned a value matters here; the
                // set is created carrying just its name.
                if (resLayerOption != null)
                {
                    model.Instances.New<Xbim.Ifc4.Kernel.IfcRelDefinesByProperties>(
                            a =>
                            {

                                Xbim.Ifc4.Kernel.IfcPropertySet pset = model.Instances.New<Xbim.Ifc4.Kernel.IfcPropertySet>(
                                        ps =>
                                        {
                                            ps.Name = "Layering";
                                        }
                                );

                                a.RelatingPropertyDefinition = pset;
                                a.RelatedObjects.Add(element);

                            }
                        );
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded and swallowed, so the caller carries on with its own
                // transaction.
                Globals.AddError(ex);
            }
        }
        #endregion


        private IfcWall CreateWallMaterialLayerAssigment(int wID, IfcStore model, IfcBuildingStorey storey)
        {
            try
            {
                // Same shared tree as the opening export; the cursor is moved to the wall node on
                // the next line before any read.
                NCTreeStructW tree = mPlugin.Raltalia.getNCTreeStruct;

                if (!tree.NODE_SetAsCurrent(wID))         // set Cursor to the current Node (Wall)
                    return null;

                using (var txn = model.BeginTransaction())
                {
                    var wall = model.Instances.New<IfcWall>(w =>
                    {
                        w.Name = tree.NODE_GetName();
                    });

                    // fc gives the wall's width (sizeY), height (sizeZ) and axis.
                    FormularCut fc = new FormularCut(tree, wID, default(BeaverDll.Common.ePageTypes));
                    // get Axis and get  Wall Situation by the given coordinates
                    EqRay axis = fc.GetAxis(fc.sizeY * 0.5d, 0d);      // Verlängerung der Wall um fc.sizeY * 0.5d nach links
                    // dir is the unit direction used to rotate the body, while axis.Dir keeps its
                    // length and so sets the wall length.
                    VecXYZ dir = VecXYZ.Normalize(axis.Dir);
                    // Half of the axis vector; added to the origin it gives the axis midpoint,
                    // where the placement goes.
                    VecXYZ neg = axis.Dir * 0.5d;

                    var doorProfile = model.Instances.New<Xbim.Ifc4.ProfileResource.IfcRectangleProfileDef>
                    (
                        p =>
                        {
                            p.ProfileType = Xbim.Ifc4.Interfaces.IfcProfileTypeEnum.AREA;
                            // XDim is the axis length scaled by 10 and YDim the width; an
                            // IfcRectangleProfileDef is centred on its position, which is why the
                            // placement uses the midpoint. Example: Org (0,0,0), Dir (4,0,0) gives
                            // XDim 40 and location (20,0,0), so the rectangle spans x from 0 to
                            // 40.
                            p.XDim = axis.Dir.Length() * 10d;
                            p.YDim = fc.sizeY * 10d;
                            var orig = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>();
                            orig.SetXY(0, 0);
                            p.Position = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcAxis2Placement2D>();
                            p.Position.Location = orig;
                        }
                    );

                    var body = model.Instances.New<Xbim.Ifc4.GeometricModelResource.IfcExtrudedAreaSolid>();
                    // Extruded straight up (0,0,1) by the height sizeZ scaled by 10.
                    body.Depth = fc.sizeZ * 10d;
                    body.SweptArea = doorProfile;
                    body.ExtrudedDirection = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>();
                    body.ExtrudedDirection.SetXYZ(0, 0, 1);
                    var origin = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>();
                    body.Position = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcAxis2Placement3D>();
                    body.Position.Location = origin;
                    body.Position.RefDirection = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>();
                    // Rotates the profile in plan so its X dimension follows the axis; the Z part
                    // is dropped, so the body is built as if the wall were level.
                    body.Position.RefDirection.SetXYZ(dir.X, dir.Y, 0d);
                    var shape = model.Instances.New<Xbim.Ifc4.RepresentationResource.IfcShapeRepresentation>();
                    var modelContext = model.Instances.OfType<Xbim.Ifc4.RepresentationResource.IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = modelContext;
                    shape.RepresentationType = "SweptSolid";
                    shape.RepresentationIdentifier = "Body";
                    shape.Items.Add(body);

                    var prodDefShape = model.Instances.New<Xbim.Ifc4.RepresentationResource.IfcProductDefinitionShape>();
                    prodDefShape.Representations.Add(shape);
                    wall.Representation = prodDefShape;

                    // set Position of element (required)
                    var lp = model.Instances.New<Xbim.Ifc4.GeometricConstraintResource.IfcLocalPlacement>();
                    var gp = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcAxis2Placement3D>();
                    gp.Location = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>();
                    // The placement keeps world orientation (X along 1,0,0 and Z up) since the
                    // rotation is already in the body; Z uses the origin height without the
                    // half-vector.
                    gp.Location.SetXYZ((axis.Org.X + neg.X) * 10, (axis.Org.Y + neg.Y) * 10, axis.Org.Z * 10);
                    gp.RefDirection = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>();
                    gp.RefDirection.SetXYZ(1, 0, 0);
                    gp.Axis = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcDirection>();
                    gp.Axis.SetXYZ(0, 0, 1);
                    lp.RelativePlacement = gp;

                    wall.ObjectPlacement = lp;

                    //set MaterialLayer
                    var materialLayer = model.Instances.New<Xbim.Ifc4.MaterialResource.IfcMaterialLayerSetUsage>();
                    var materialLayerSet = model.Instances.New<Xbim.Ifc4.MaterialResource.IfcMaterialLayerSet>();
                    var layer = model.Instances.New<Xbim.Ifc4.MaterialResource.IfcMaterialLayer>();
                    //layer sizes
                    layer.LayerThickness = fc.sizeY * 5d;
                    layer.Name = "massiv";
                    //Beispielshälfte zusätzlich
                    var layer2 = model.Instances.New<Xbim.Ifc4.MaterialResource.IfcMaterialLayer>();
                    layer2.LayerThickness = 50d;
                    layer2.Name = "Ständer";
                    materialLayerSet.MaterialLayers.Add(layer);
                    materialLayerSet.MaterialLayers.Add(layer2);
                    materialLayer.ForLayerSet = materialLayerSet;
                    materialLayer.LayerSetDirection = Xbim.Ifc4.Interfaces.IfcLayerSetDirectionEnum.AXIS2;
                    materialLayer.DirectionSense = Xbim.Ifc4.Interfaces.IfcDirectionSenseEnum.POSITIVE;
                    materialLayer.OffsetFromReferenceLine = 100d;

                    var mat = model.Instances.New<IfcMaterial>();
                    // Material name falls back in order: the BauteilMat attribute, then Material,
                    // then the literal some material, each step taken only when the lookup before
                    // it gave no value.
                    mat.Name = tree.NODE_AttribGet("BauteilMat", wID);
                    if (mat.Name.Value == null)
                    {
                        mat.Name = tree.NODE_AttribGet("Material", wID);
                        if (mat.Name.Value == null)
                        {
                            mat.Name = "some material";
                        }
                    }
                    var relMat = model.Instances.New<IfcRelAssociatesMaterial>();
                    relMat.RelatingMaterial = mat;
                    relMat.RelatedObjects.Add(wall);
                    // Bei Einbundung über Import muss Material hinzugefügt werden
                    relMat.RelatingMaterial = materialLayer;

                    // Layer Assignment
                    var depthLine = model.Instances.New<Xbim.Ifc4.PresentationOrganizationResource.IfcPresentationLayerAssignment>();
                    depthLine.Name = "some ifcPresentationLayerAssignment";
                    depthLine.AssignedItems.Add(shape);
                    // Innenkante der Wall
                    var pt1 = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>(p =>
                        {
                            // The axis curve runs from the axis origin to axis.NewP2 in plan only,
                            // both scaled by 10, and is not shifted by the half-vector used for
                            // the placement.
                            p.SetXY(axis.Org.X * 10, axis.Org.Y * 10);
                        }
                    );
                    // Außenkante der Wall
                    var pV = axis.NewP2;
                    var pt2 = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcCartesianPoint>(p =>
                    {
                        p.SetXY(pV.X * 10, pV.Y * 10);
                    }
                    );
                    var pc = model.Instances.New<Xbim.Ifc4.GeometryResource.IfcPolyline>(a =>
                        {
                            a.Points.Add(pt1);
                            a.Points.Add(pt2);
                        }
                    );

                    var axisShape = model.Instances.New<Xbim.Ifc4.RepresentationResource.IfcShapeRepresentation>();
                    axisShape.ContextOfItems = modelContext;
                    axisShape.RepresentationIdentifier = "Axis";
                    axisShape.RepresentationType = "Curve2D";
                    axisShape.Items.Add(pc);

                    // The wall ends up with two representations, the Body solid and this Curve2D
                    // axis.
                    prodDefShape.Representations.Add(axisShape);

                    // The wall is attached to the storey before commit; a failure earlier leaves
                    // the method through the catch block without Commit.
                    storey.AddElement(wall);
                    txn.Commit();
                    return wall;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        #endregion
    }
}

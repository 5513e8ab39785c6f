/*
 * Builds IFC4 slab and window entities in an xBIM store from nodes of an NCTreeStructW tree. Each
 * method first selects the node by ID and reads its plate polygon. It then opens a transaction and
 * uses a FormularCut of the node for three things: the placement origin and directions, the layer
 * thickness, and the inverse matrix that GetFacetedBRep needs. The element gets a Body
 * representation holding the BRep and an Axis representation built from the polygon. It also gets
 * a one-layer material set, a presentation layer and quantities, and is then added to the storey.
 * Only slabs get openings afterwards, each linked in its own transaction; any failure returns
 * null, and exceptions are passed to Globals.AddError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll.Common;
using MCppLink;
using Xbim.Ifc;
using Xbim.Common.Step21;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.PresentationOrganizationResource;
using Xbim.Ifc4.ProfileResource;
using Xbim.Ifc4.QuantityResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.PropertyResource;

namespace AlnoZo.XBimIFC
{
    partial class XBimExport
    {
        /// <summary>
        /// Create the IfcSlab element with dimensions
        /// </summary>
        /// <param name="model"></param>
        private IfcSlab CreateSlab(int ID, IfcStore model, IfcSpatialStructureElement storey, string objName = "")
        {
            NCTreeStructW tree;
            PolygonW poly;
            try
            {
                // NODE_SetAsCurrent must succeed before anything else, because PLATE_GetPolygon
                // and NODE_GetName take no node ID and read from the current node. If the node
                // cannot be selected, the method returns null before the model is touched.
                tree = this.mPlugin.Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(ID)) return null;

                // The polygon is checked before any transaction is opened, so a node without a
                // polygon returns null and adds nothing to the model.
                poly = tree.PLATE_GetPolygon(-1);
                if (poly == null) return null;

                // Every entity for the slab itself is created inside this transaction. An early
                // return inside the using block, such as for a null BRep, leaves it uncommitted.
                using (var txn = model.BeginTransaction())
                {
                    // Every later step that needs geometry reads from this FormularCut: the axis
                    // origin, matrix rows M1x and M3x, matrixInvers and sizeY.
                    FormularCut formCut = new FormularCut(tree, ID, ePageTypes.Slab);
                    EqRay axis = formCut.GetAxis();
                    // The BRep uses matrixInvers, while the placement below uses rows of the same
                    // matrix. Both must come from this one FormularCut so the body and its
                    // placement agree.
                    IfcFacetedBrep facetedBrep = GetFacetedBRep(ID, model, formCut.matrixInvers);
                    if (facetedBrep == null) return null;

                    //create the slab profile (in section drawing where slab is plotted)
                    IfcShapeRepresentation rep = model.Instances.New<IfcShapeRepresentation>();
                    // Takes the first representation context in the model, and both
                    // representations share it. If the model has no context, ContextOfItems stays
                    // null.
                    IfcGeometricRepresentationContext context = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    rep.ContextOfItems = context;
                    rep.RepresentationType = "SweptSolid";
                    rep.RepresentationIdentifier = "Body";
                    IfcArbitraryClosedProfileDef prof = model.Instances.New<IfcArbitraryClosedProfileDef>();
                    // One polyline point per polygon vertex, in polygon order. The factor 10.0
                    // passed to GetPoint is the same one applied to the placement origin and the
                    // layer thickness.
                    IfcPolyline directrix = model.Instances.New<IfcPolyline>(pline =>
                    {
                        for (int i = 0; i < poly.Count; i++)
                        {
                            pline.Points.Add(GetPoint(poly.Item(i), model, 10.0));
                        }
                    });

                    //create the slab element
                    IfcSlab slab = model.Instances.New<IfcSlab>(b => b.Name = tree.NODE_GetName());
                    // The name defaults to the current node's name, and a non-empty objName
                    // replaces it. objName must not be null: reading Length would throw, the catch
                    // would log it and the method would return null.
                    if (objName.Length > 0) slab.Name = objName;

                    //zusätzlich brep für ifc-view ertstellen
                    rep.Items.Add(facetedBrep);
                    // The Body representation goes into the shape first; the Axis representation
                    // is appended to the same shape further down.
                    IfcProductDefinitionShape shape = model.Instances.New<IfcProductDefinitionShape>();
                    shape.Representations.Add(rep);
                    slab.Representation = shape;

                    // shift to local placement
                    IfcLocalPlacement lp = model.Instances.New<IfcLocalPlacement>();
                    IfcAxis2Placement3D a3d = model.Instances.New<IfcAxis2Placement3D>();
                    a3d.Location = model.Instances.New<IfcCartesianPoint>();
                    // Origin coordinates are scaled by 10 and rounded to 10 decimals. For example,
                    // Org.X = 1.23456789012345 becomes 12.3456789012345, which rounds to
                    // 12.3456789012.
                    a3d.Location.SetXYZ(Math.Round(axis.Org.X * 10.0, 10), Math.Round(axis.Org.Y * 10.0, 10), Math.Round(axis.Org.Z * 10.0, 10));
                    a3d.RefDirection = model.Instances.New<IfcDirection>();
                    // The local X direction (RefDirection) is taken from matrix row M11–M13 and
                    // the local Z direction (Axis) from row M31–M33. Directions are only rounded,
                    // not scaled. IFC derives the Y direction from these two, so row M2x is not
                    // read.
                    a3d.RefDirection.SetXYZ(Math.Round(formCut.matrix.M11, 10), Math.Round(formCut.matrix.M12, 10), Math.Round(formCut.matrix.M13, 10));
                    a3d.Axis = model.Instances.New<IfcDirection>();
                    a3d.Axis.SetXYZ(Math.Round(formCut.matrix.M31, 10), Math.Round(formCut.matrix.M32, 10), Math.Round(formCut.matrix.M33, 10));
                    lp.RelativePlacement = a3d;
                    slab.ObjectPlacement = lp;

                    //create the material and associate it to the slab
                    IfcMaterialLayerSetUsage matLayersetUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    IfcMaterialLayerSet matLaySet = model.Instances.New<IfcMaterialLayerSet>();
                    IfcMaterialLayer matLayer = model.Instances.New<IfcMaterialLayer>();
                    // Thickness is sizeY times 10, the same scale as the geometry; for example,
                    // sizeY 2.5 gives a LayerThickness of 25.0.
                    matLayer.LayerThickness = formCut.sizeY * 10.0;
                    matLayer.Name = "Slab";
                    matLaySet.MaterialLayers.Add(matLayer);
                    matLayersetUsage.ForLayerSet = matLaySet;
                    // The layer grows along local axis 2 in the positive sense, starting at the
                    // reference line with no offset.
                    matLayersetUsage.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    matLayersetUsage.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    matLayersetUsage.OffsetFromReferenceLine = 0.0;

                    IfcMaterial mat = model.Instances.New<IfcMaterial>();
                    // The material name falls back in order: attribute BauteilMat, then attribute
                    // Material, then the literal "some material". Only a null value falls through;
                    // an empty string is kept as the name.
                    mat.Name = tree.NODE_AttribGet("BauteilMat", ID);
                    if (mat.Name.Value == null) mat.Name = tree.NODE_AttribGet("Material", ID);
                    if (mat.Name.Value == null) mat.Name = ("some material");

                    // The IfcMaterial is referenced from the layer, which is how it stays
                    // reachable once the association below points at the layer set usage.
                    matLayer.Material = mat;
                    var rel = model.Instances.New<IfcRelAssociatesMaterial>();
                    rel.RelatingMaterial = mat;
                    rel.RelatedObjects.Add(slab);
                    // This second assignment replaces the first, so the association finally links
                    // the slab to the layer set usage rather than to the bare material.
                    rel.RelatingMaterial = matLayersetUsage;

                    //create a presentation layer for the slab
                    IfcPresentationLayerAssignment axisLayer = model.Instances.New<IfcPresentationLayerAssignment>();
                    // The "Slab" layer holds only the Body representation; the Axis representation
                    // created next is not assigned to any layer.
                    axisLayer.Name = "Slab";
                    axisLayer.AssignedItems.Add(rep);

                    // add the axis representation, additional to the boundary

                    IfcShapeRepresentation rep1 = model.Instances.New<IfcShapeRepresentation>();
                    // The Axis representation reuses the same context and holds the polyline as a
                    // Curve2D item.
                    rep1.ContextOfItems = context;
                    rep1.RepresentationIdentifier = "Axis";
                    rep1.RepresentationType = "Curve2D";
                    rep1.Items.Add(directrix);
                    shape.Representations.Add(rep1);

                    // Quantities come from the FormularCut, together with the raw values of the
                    // node attributes LayerValueOption and Horizontal.
                    SetQuantitiesToElement(formCut, tree.NODE_AttribGet("LayerValueOption", ID), tree.NODE_AttribGet("Horizontal", ID), slab, model);
                    // now set the created slab into the current level and its local coordinate
                    storey.AddElement(slab);

                    // The slab is committed here, before the opening loop, which opens a fresh
                    // transaction for every void relation. The slab therefore stays in the model
                    // even if an exception later in the loop makes the method return null.
                    txn.Commit();

                    //Opening Elemente ausschneiden --------------------------------------------------------------------------
                    List<int> LochIDs = tree.BOUGH_GetTreeIDArray(ID, (int)eObjektTypes.Deck, (int)eObjektTypes.Plaque).mArray;
                    // Looks up the sub-node IDs between the Deck and Plaque object types and
                    // passes each one to CreateOpenElementLoch together with the slab ID. Null
                    // results are skipped, and each non-null opening is tied to the slab by its
                    // own IfcRelVoidsElement. An empty list adds no openings.
                    LochIDs.ForEach(oID =>
                    {
                        IfcOpeningElement ifcOpenElement = CreateOpenElementLoch(oID, model, storey, ID);

                        if (ifcOpenElement != null)
                        {
                            //add the created void to the slab
                            using (var openingTxn = model.BeginTransaction())
                            {
                                var rel1 = model.Instances.New<IfcRelVoidsElement>();
                                rel1.RelatingBuildingElement = slab;
                                rel1.Description = "OpeningElements";
                                rel1.RelatedOpeningElement = ifcOpenElement;
                                openingTxn.Commit();
                            }
                        }
                    });
                    //---------------------------------------------------------------------------------------------

                    return slab;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; control then falls through to the null return
                // below.
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Create the IfcWindow element with dimensions
        /// </summary>
        /// <param name="model"></param>
        private IfcWindow CreateWindow(int ID, IfcStore model, IfcSpatialStructureElement storey, string objName = "")
        {
            NCTreeStructW tree;
            PolygonW polyw;
            try
            {
                // Same checks as in CreateSlab: the node must be selectable and must have a plate
                // polygon, otherwise null is returned before any transaction starts.
                tree = this.mPlugin.Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(ID)) return null;

                polyw = tree.PLATE_GetPolygon(-1);
                if (polyw == null) return null;

                using (var txn = model.BeginTransaction())
                {
                    // The window is also cut with ePageTypes.Slab, so its axis, matrix and
                    // thickness are derived exactly as for a slab.
                    FormularCut formCut = new FormularCut(tree, ID, ePageTypes.Slab);
                    EqRay axis = formCut.GetAxis();
                    IfcFacetedBrep facetedBrep = GetFacetedBRep(ID, model, formCut.matrixInvers);
                    if (facetedBrep == null) return null;

                    //create the window profile (in section drawing where slab is plotted)
                    IfcShapeRepresentation rep = model.Instances.New<IfcShapeRepresentation>();
                    IfcGeometricRepresentationContext context = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    rep.ContextOfItems = context;
                    rep.RepresentationType = "SweptSolid";
                    rep.RepresentationIdentifier = "Body";
                    IfcArbitraryClosedProfileDef prof = model.Instances.New<IfcArbitraryClosedProfileDef>();
                    IfcPolyline directrix = model.Instances.New<IfcPolyline>(pline =>
                    {
                        for (int i = 0; i < polyw.Count; i++)
                        {
                            pline.Points.Add(GetPoint(polyw.Item(i), model, 10.0));
                        }
                    });

                    //Create the Fenster Element
                    IfcWindow window = model.Instances.New<IfcWindow>(b => b.Name = tree.NODE_GetName());
                    // As with the slab, a non-empty objName overrides the node name, and a null
                    // objName ends in a logged exception and a null result.
                    if (objName.Length > 0) window.Name = objName;

                    //zusätzlich brep für ifc-view ertstellen
                    rep.Items.Add(facetedBrep);
                    IfcProductDefinitionShape shape = model.Instances.New<IfcProductDefinitionShape>();
                    shape.Representations.Add(rep);
                    window.Representation = shape;

                    IfcLocalPlacement lp = model.Instances.New<IfcLocalPlacement>();
                    IfcAxis2Placement3D a3d = model.Instances.New<IfcAxis2Placement3D>();
                    a3d.Location = model.Instances.New<IfcCartesianPoint>();
                    a3d.Location.SetXYZ(Math.Round(axis.Org.X * 10.0, 10), Math.Round(axis.Org.Y * 10.0, 10), Math.Round(axis.Org.Z * 10.0, 10));
                    a3d.RefDirection = model.Instances.New<IfcDirection>();
                    a3d.RefDirection.SetXYZ(Math.Round(formCut.matrix.M11, 10), Math.Round(formCut.matrix.M12, 10), Math.Round(formCut.matrix.M13, 10));
                    a3d.Axis = model.Instances.New<IfcDirection>();
                    a3d.Axis.SetXYZ(Math.Round(formCut.matrix.M31, 10), Math.Round(formCut.matrix.M32, 10), Math.Round(formCut.matrix.M33, 10));
                    lp.RelativePlacement = a3d;
                    window.ObjectPlacement = lp;

                    //create the material and associate it to the window
                    IfcMaterialLayerSetUsage matLayersetUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    IfcMaterialLayerSet matLaySet = model.Instances.New<IfcMaterialLayerSet>();
                    IfcMaterialLayer matLayer = model.Instances.New<IfcMaterialLayer>();
                    // The window's single layer thickness is also sizeY times 10, for example
                    // sizeY 1.2 gives 12.0, under the layer name "Window".
                    matLayer.LayerThickness = formCut.sizeY * 10.0;
                    matLayer.Name = "Window";
                    matLaySet.MaterialLayers.Add(matLayer);
                    matLayersetUsage.ForLayerSet = matLaySet;
                    matLayersetUsage.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    matLayersetUsage.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    matLayersetUsage.OffsetFromReferenceLine = 0.0;

                    IfcMaterial mat = model.Instances.New<IfcMaterial>();
                    mat.Name = tree.NODE_AttribGet("BauteilMat", ID);
                    if (mat.Name.Value == null) mat.Name = tree.NODE_AttribGet("Material", ID);
                    if (mat.Name.Value == null) mat.Name = ("some material");

                    matLayer.Material = mat;
                    var rel = model.Instances.New<IfcRelAssociatesMaterial>();
                    rel.RelatingMaterial = mat;
                    rel.RelatedObjects.Add(window);
                    // As in CreateSlab, the last assignment wins, so the window is associated with
                    // the layer set usage.
                    rel.RelatingMaterial = matLayersetUsage;

                    //create a presentation layer for the window
                    IfcPresentationLayerAssignment axisLayer = model.Instances.New<IfcPresentationLayerAssignment>();
                    // The "Window" presentation layer contains only the Body representation.
                    axisLayer.Name = "Window";
                    axisLayer.AssignedItems.Add(rep);

                    // add the axis representation, additional to the boundary

                    IfcShapeRepresentation rep1 = model.Instances.New<IfcShapeRepresentation>();
                    rep1.ContextOfItems = context;
                    rep1.RepresentationIdentifier = "Axis";
                    rep1.RepresentationType = "Curve2D";
                    rep1.Items.Add(directrix);
                    shape.Representations.Add(rep1);

                    // Window quantities read the same two node attributes as slab quantities.
                    SetQuantitiesToElement(formCut, tree.NODE_AttribGet("LayerValueOption", ID), tree.NODE_AttribGet("Horizontal", ID), window, model);

                    // now set the created window into the current level and its local coordinate
                    storey.AddElement(window);
                    // Unlike a slab, a window gets no opening loop: it is committed and returned
                    // within the single transaction.
                    txn.Commit();
                    return window;
                }
            }
            catch (Exception ex)
            {
                // A logged exception leaves the transaction uncommitted and ends in the null
                // return below.
                Globals.AddError(ex);
            }
            return null;
        }

    }
}

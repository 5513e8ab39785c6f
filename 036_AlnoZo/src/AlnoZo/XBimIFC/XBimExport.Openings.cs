/*
 * Builds IFC opening elements in an Xbim model from nodes of the NC tree held by the plugin. One
 * method handles general openings, and the other also reads the bounding box of a parent node to
 * set the opening depth. Both make the tree node current, read its outline polygon and machine
 * number, then open a model transaction. Inside it they create the solid body, a 2D axis curve, a
 * local placement, a material layer usage, a presentation layer and quantities, and finally add
 * the opening to the given storey. Any failure yields null, and exceptions are logged instead of
 * being passed on.
 */
using System;
using System.Linq;
using BeaverDll;
using BeaverDll.Common;
using MCppLink;
using Xbim.Common;
using Xbim.Ifc;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.PresentationOrganizationResource;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.ProfileResource;
using Xbim.Ifc4.Kernel;

namespace AlnoZo.XBimIFC
{
    internal partial class XBimExport
    {
		#region Öffnung erzeugen
        /// <summary>
        /// Funktion um eine Öffnung zu erzeugen
        /// </summary>
        private Xbim.Ifc4.ProductExtension.IfcOpeningElement CreateOpenElement(int ID, IfcStore model, IfcSpatialStructureElement storey)
        {
            // Every exception inside is routed to Globals.AddError and turned into a null result,
            // so callers must treat null as "no opening created" whatever the cause.
            try
            {
                // aktuelle NC Struktur holen
                NCTreeStructW treeCopy;
                // The tree keeps a current-node cursor; the polygon, machine number and name calls
                // below read from whichever node NODE_SetAsCurrent selected, so that call has to
                // come first.
                treeCopy = mPlugin.Raltalia.getNCTreeStruct;
                // setze Node auf den entsprechenden NC Code
                if (!treeCopy.NODE_SetAsCurrent(ID))
                    return null;

                // Polygon für Öffnung des Bauteils holen
                PolygonW myPoly;
                // When no polygon is returned, nothing is added to the model, because this check
                // runs before the transaction starts.
                myPoly = treeCopy.PLATE_GetPolygon(-1);

                if (myPoly == null)
                    return null;

                // MachineNumber des jeweiligen Bauteils holen (Fenster öffnung, Türöffnung...)
                int MachineNum;
                // The machine number is used later only to choose the presentation layer name.
                MachineNum = treeCopy.NODE_GetMachineNumber();

                // Returning null inside this block leaves the transaction uncommitted when the
                // using statement disposes it; only the complete path reaches Commit.
                using (var txn = model.BeginTransaction(null))
                {
                    // Ausgabe der Öffnungen für Wand und Decke separat, Innerhalb sind die Werten zwischengelagert und auch
                    //  die entsprechenden Funktionen liegen ebenfalls auserhalb der Klassedefinition
                    FormularCut cut = new FormularCut(treeCopy, ID, ePageTypes.VisuWallBuild);
                    // The cut supplies the axis origin, the orientation matrix, its inverse for
                    // the body geometry and the size used for the layer thickness, so all geometry
                    // below is expressed in the cut's frame.
                    EqRay axis = cut.GetAxis();

                    // The body is built with the inverse matrix, while the placement further down
                    // uses the forward matrix of the same cut.
                    IfcFacetedBrep brep = GetFacetedBRep(ID, model, cut.matrixInvers);

                    if (brep == null)
                        return null;

                    IfcShapeRepresentation shape = model.Instances.New<IfcShapeRepresentation>();
                    // The first representation context found in the model is reused for both the
                    // body and the axis representation; if the model has none, ContextOfItems is
                    // set to null.
                    IfcGeometricRepresentationContext context1 = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = context1;
                    shape.RepresentationType = "SweptSolid";
                    shape.RepresentationIdentifier = "Body";

                    IfcArbitraryClosedProfileDef profil = model.Instances.New<IfcArbitraryClosedProfileDef>();

                    // Each polygon vertex becomes one point of the axis curve, passing the same
                    // factor 10.0 that the placement applies to the axis origin.
                    IfcPolyline polylineBasis = model.Instances.New<IfcPolyline>(c =>
                    {
                        for (int indCounter = 0; indCounter < myPoly.Count; indCounter++)
                        {
                            c.Points.Add(GetPoint(myPoly.Item(indCounter), model, 10.0));
                        }
                    });

                    // Only the name is taken from the tree node; everything else is attached
                    // through the representation, placement, relations and quantities below.
                    IfcOpeningElement open = model.Instances.New<IfcOpeningElement>(c =>
                    {
                        c.Name = treeCopy.NODE_GetName();
                        
                    });

                    // The faceted brep is the only item of the Body representation.
                    shape.Items.Add(brep);

                    IfcProductDefinitionShape prodDef1 = model.Instances.New<IfcProductDefinitionShape>();
                    prodDef1.Representations.Add(shape);
                    open.Representation = prodDef1;

                    IfcLocalPlacement wPlacement = model.Instances.New<IfcLocalPlacement>();
                    IfcAxis2Placement3D placement = model.Instances.New<IfcAxis2Placement3D>();
                    placement.Location = model.Instances.New<IfcCartesianPoint>();
                    // Coordinates are multiplied by 10 and rounded to ten decimals, so an origin X
                    // of 12.345 is written as 123.45.
                    placement.Location.SetXYZ(Math.Round(axis.Org.X * 10, 10), Math.Round(axis.Org.Y * 10, 10), Math.Round(axis.Org.Z * 10, 10));
                    placement.RefDirection = model.Instances.New<IfcDirection>();
                    // The reference direction is the first row of the cut matrix, the local X
                    // axis.
                    placement.RefDirection.SetXYZ(Math.Round(cut.matrix.M11, 10), Math.Round(cut.matrix.M12, 10), Math.Round(cut.matrix.M13, 10));
                    placement.Axis = model.Instances.New<IfcDirection>();
                    // The third matrix row becomes the local Z axis; together with the reference
                    // direction it fixes the orientation of the opening.
                    placement.Axis.SetXYZ(Math.Round(cut.matrix.M31, 10), Math.Round(cut.matrix.M32, 10), Math.Round(cut.matrix.M33, 10));
                    wPlacement.RelativePlacement = placement;
                    open.ObjectPlacement = wPlacement;

                    IfcMaterialLayerSetUsage materialUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    IfcMaterialLayerSet materialLayerSet = model.Instances.New<IfcMaterialLayerSet>();
                    IfcMaterialLayer materialLayer = model.Instances.New<IfcMaterialLayer>();
                    // With LayerSetDirection AXIS2 the thickness runs along local Y, and cut.sizeY
                    // is scaled by the same factor 10, so a sizeY of 2.4 gives a thickness of 24.
                    materialLayer.LayerThickness = cut.sizeY*10;
                    materialLayer.Name = "OpenElem";
                    materialLayerSet.MaterialLayers.Add(materialLayer);
                    materialUsage.ForLayerSet = materialLayerSet;
                    materialUsage.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    materialUsage.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    materialUsage.OffsetFromReferenceLine = 0.0; // der Faktor gibt die Verschiebung in Richtung von Axis2 an

                    IfcMaterial openingMaterial = model.Instances.New<IfcMaterial>();
                    openingMaterial.Name = "some material";
                    IfcRelAssociatesMaterial openingAssociate = model.Instances.New<IfcRelAssociatesMaterial>();
                    openingAssociate.RelatingMaterial = openingMaterial;
                    openingAssociate.RelatedObjects.Add(open);
                    // This later assignment replaces the plain material set just before, so the
                    // relation ends up pointing at the layer set usage.
                    openingAssociate.RelatingMaterial = materialUsage;

                    IfcPresentationLayerAssignment openingLayer = model.Instances.New<IfcPresentationLayerAssignment>();
                        // Machine number 30002 puts the body on the layer Window, 30003 on Door,
                        // and any other number on Opening.
                        if (MachineNum == 30002)
                            openingLayer.Name = "Window";
                        else if (MachineNum == 30003)
                            openingLayer.Name = "Door";
                        else
                            openingLayer.Name = "Opening";
                    openingLayer.AssignedItems.Add(shape);

                    // A second representation holds the outline polygon as a 2D axis curve,
                    // alongside the 3D body in the same product definition.
                    IfcShapeRepresentation curveRep = model.Instances.New<IfcShapeRepresentation>();
                    curveRep.ContextOfItems = context1;
                    curveRep.RepresentationIdentifier = "Axis";
                    curveRep.RepresentationType = "Curve2D";
                    curveRep.Items.Add(polylineBasis);
                    prodDef1.Representations.Add(curveRep);

                    // Both attributes are read by passing ID explicitly and are handed over with
                    // the cut to fill the quantities of the opening.
                    SetQuantitiesToElement(cut, treeCopy.NODE_AttribGet("LayerValueOption", ID), treeCopy.NODE_AttribGet("Horizontal", ID), open, model);

                    // The opening joins the given storey's spatial structure here, inside the
                    // transaction.
                    storey.AddElement(open);

                    // Commit is reached only when all earlier steps succeeded, so the opening and
                    // its related instances are written together.
                    txn.Commit();
                    return open;
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded and swallowed; the caller only sees null.
                Globals.AddError(ex);
                return null;
            }
        }
		#endregion

		#region Öffnung für Lochdecke erzeugen
        /// <summary>
        /// Funktion um eine Öffnung zu erzeugen
        /// </summary>
        private Xbim.Ifc4.ProductExtension.IfcOpeningElement CreateOpenElementLoch(int ID, IfcStore model, IfcSpatialStructureElement storey, int ParID)
        {
            try
            {
                // aktuelle NC Struktur holen
                NCTreeStructW treeCopy;
                // The parent node and the opening node are both read through this one cursor, so
                // the order of the NODE_SetAsCurrent calls decides which node each query reads.
                treeCopy = mPlugin.Raltalia.getNCTreeStruct;

                // Polygon für Öffnung des Bauteils holen
                PolygonW myPoly;
                // NODE_GetBox fills these while the parent node is current, so they hold the
                // parent's extent, not the opening's.
                XYZW myMax = new XYZW(), myMin = new XYZW();

                // setze Node des entsprechenden ParentNodes
                if (!treeCopy.NODE_SetAsCurrent(ParID))
                    return null;

                // The box has to be read before the cursor switches to ID further down.
                treeCopy.NODE_GetBox(true, myMin, myMax);

                // Auslesen der Box
                // Normieren der Matrix für die spätere Matrixmult.
                Matrix43 mat = new Matrix43(treeCopy.NODE_GetMatrix(ParID));
                mat.Normalize();                            // due to shear

                // Höhe/Breite des Kanalelements ermitteln
                bool ClassParentCik205 = (treeCopy.NODE_FindParent(ParID, 40008) > 0);

                // setze Node auf den entsprechenden NC Code
                if (!treeCopy.NODE_SetAsCurrent(ID))
                    return null;

                // Polygon für Öffnung des Bauteils holen
                myPoly = treeCopy.PLATE_GetPolygon(-1);

                if (myPoly == null)
                    return null;

                // MachineNumber des jeweiligen Bauteils holen (Fenster öffnung, Türöffnung...)
                int MachineNum;
                MachineNum = treeCopy.NODE_GetMachineNumber();

                // The same transaction rules apply as above: the early return on a missing body
                // skips Commit.
                using (var txn = model.BeginTransaction(null))
                {
                    // Ausgabe der Öffnungen für Wand und Decke separat, Innerhalb sind die Werten zwischengelagert und auch
                    //  die entsprechenden Funktionen liegen ebenfalls auserhalb der Klassedefinition
                    FormularCut cut = new FormularCut(treeCopy, ID, ePageTypes.VisuWallBuild);
                    EqRay axis = cut.GetAxis();

                    // setze Tiefe
                    double myValMin = myMin.GetZ();
                    double myValMax = myMax.GetZ();
                    // The depth range comes from the parent's box, using its Z range by default or
                    // its Y range when NODE_FindParent(ParID, 40008) returned a positive value; a
                    // box from Z 0 to 22 gives a range from 0 to 22.
                    if (ClassParentCik205)
                    {
                        myValMin = myMin.GetY();
                        myValMax = myMax.GetY();
                    }

                    // Unlike the general case, the body is built from the polygon with the chosen
                    // depth range, and the flag is passed on as well.
                    IfcFacetedBrep brep = GetFacetedBRepFromPolygon(ID, model, cut.matrixInvers, myValMin, myValMax, ClassParentCik205);

                    if (brep == null)
                        return null;

                    IfcShapeRepresentation shape = model.Instances.New<IfcShapeRepresentation>();
                    // As in the general case, the first context in the model serves both
                    // representations.
                    IfcGeometricRepresentationContext context1 = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = context1;
                    shape.RepresentationType = "SweptSolid";
                    shape.RepresentationIdentifier = "Body";

                    IfcArbitraryClosedProfileDef profil = model.Instances.New<IfcArbitraryClosedProfileDef>();

                    // The axis curve is built from the opening's own polygon, not from the parent
                    // box.
                    IfcPolyline polylineBasis = model.Instances.New<IfcPolyline>(c =>
                    {
                        for (int indCounter = 0; indCounter < myPoly.Count; indCounter++)
                        {
                            c.Points.Add(GetPoint(myPoly.Item(indCounter), model, 10.0));
                        }
                    });

                    IfcOpeningElement open = model.Instances.New<IfcOpeningElement>(c =>
                    {
                        c.Name = treeCopy.NODE_GetName();

                    });

                    shape.Items.Add(brep);

                    IfcProductDefinitionShape prodDef1 = model.Instances.New<IfcProductDefinitionShape>();
                    prodDef1.Representations.Add(shape);
                    open.Representation = prodDef1;

                    IfcLocalPlacement wPlacement = model.Instances.New<IfcLocalPlacement>();
                    IfcAxis2Placement3D placement = model.Instances.New<IfcAxis2Placement3D>();
                    placement.Location = model.Instances.New<IfcCartesianPoint>();
                    // The origin is scaled by 10 and rounded to ten decimals exactly as in
                    // CreateOpenElement, so both kinds of openings use the same units.
                    placement.Location.SetXYZ(Math.Round(axis.Org.X * 10, 10), Math.Round(axis.Org.Y * 10, 10), Math.Round(axis.Org.Z * 10, 10));
                    placement.RefDirection = model.Instances.New<IfcDirection>();
                    placement.RefDirection.SetXYZ(Math.Round(cut.matrix.M11, 10), Math.Round(cut.matrix.M12, 10), Math.Round(cut.matrix.M13, 10));
                    placement.Axis = model.Instances.New<IfcDirection>();
                    placement.Axis.SetXYZ(Math.Round(cut.matrix.M31, 10), Math.Round(cut.matrix.M32, 10), Math.Round(cut.matrix.M33, 10));
                    wPlacement.RelativePlacement = placement;
                    open.ObjectPlacement = wPlacement;

                    IfcMaterialLayerSetUsage materialUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    IfcMaterialLayerSet materialLayerSet = model.Instances.New<IfcMaterialLayerSet>();
                    IfcMaterialLayer materialLayer = model.Instances.New<IfcMaterialLayer>();
                    // The layer thickness still comes from cut.sizeY, not from the box depth range
                    // used for the body.
                    materialLayer.LayerThickness = cut.sizeY*10;
                    materialLayer.Name = "OpenElem";
                    materialLayerSet.MaterialLayers.Add(materialLayer);
                    materialUsage.ForLayerSet = materialLayerSet;
                    materialUsage.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    materialUsage.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    materialUsage.OffsetFromReferenceLine = 0.0; // der Faktor gibt die Verschiebung in Richtung von Axis2 an

                    IfcMaterial openingMaterial = model.Instances.New<IfcMaterial>();
                    openingMaterial.Name = "some material";
                    IfcRelAssociatesMaterial openingAssociate = model.Instances.New<IfcRelAssociatesMaterial>();
                    openingAssociate.RelatingMaterial = openingMaterial;
                    openingAssociate.RelatedObjects.Add(open);
                    // As before, the layer set usage replaces the plain material as the relating
                    // material.
                    openingAssociate.RelatingMaterial = materialUsage;

                    IfcPresentationLayerAssignment openingLayer = model.Instances.New<IfcPresentationLayerAssignment>();
                    // The layer naming by machine number matches the general opening method.
                    if (MachineNum == 30002)
                        openingLayer.Name = "Window";
                    else if (MachineNum == 30003)
                        openingLayer.Name = "Door";
                    else
                        openingLayer.Name = "Opening";
                    openingLayer.AssignedItems.Add(shape);

                    IfcShapeRepresentation curveRep = model.Instances.New<IfcShapeRepresentation>();
                    curveRep.ContextOfItems = context1;
                    curveRep.RepresentationIdentifier = "Axis";
                    curveRep.RepresentationType = "Curve2D";
                    curveRep.Items.Add(polylineBasis);
                    prodDef1.Representations.Add(curveRep);

                    // Quantities are filled from the cut and from the attributes of node ID, not
                    // of the parent.
                    SetQuantitiesToElement(cut, treeCopy.NODE_AttribGet("LayerValueOption", ID), treeCopy.NODE_AttribGet("Horizontal", ID), open, model);

                    // The opening is added to the given storey; the parent ID only served to find
                    // the depth range.
                    storey.AddElement(open);

                    // The commit happens only after every step above has succeeded.
                    txn.Commit();
                    return open;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the caller receives null.
                Globals.AddError(ex);
                return null;
            }
        }
		#endregion
    }
}

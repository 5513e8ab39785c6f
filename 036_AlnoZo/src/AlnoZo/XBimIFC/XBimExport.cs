/*
 * Builds an IFC4x1 model with xBIM from the plugin's node tree, lets the user choose a file and
 * saves the model there. StartExport creates the project, then InitBuilding, then one InitStorey
 * call per storey node. InitStorey collects the node ids under that storey by machine-number
 * ranges and hands each id to a creator method such as CreateWall, CreateRoof, CreatePolygon or
 * CreateSlab. Each creator opens its own short transaction on the shared IfcStore and attaches its
 * element to the storey. Every method catches its own exceptions and logs them through
 * Globals.AddError, so one failing element does not stop the export of the others.
 */
using BeaverDll.Common;
using BeaverDll.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xbim.Common;
using Xbim.Common.Step21;
using Xbim.Ifc;
using Xbim.Ifc4.GeometricConstraintResource;
using Xbim.Ifc4.GeometricModelResource;
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.ProductExtension;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.SharedBldgElements;
using Xbim.Ifc4.TopologyResource;
using Xbim.IO;
using Xbim.Ifc4.Interfaces;
using BeaverDll;
using MCppLink;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Xbim.Ifc4.PresentationOrganizationResource;

namespace AlnoZo.XBimIFC
{
    partial class XBimExport
    {
        /// <summary>
        /// Plugin that gives access to the node tree, the 3D view model and the resource strings
        /// that every creator method reads.
        /// </summary>
        private Plugin mPlugin;
        
        internal XBimExport(Plugin plug)
        {
            mPlugin = plug;
        }

        /// <summary>
        /// Runs the whole export. The project must be committed before InitBuilding runs, because
        /// InitBuilding looks the project up with OfType&lt;IfcProject&gt;().
        /// </summary>
        internal void StartExport()
        {
            try
            {
                // The project-info dialog supplies the planner data used for the editor
                // credentials, and its product name and version are used for the application
                // fields.
                ProjektDataInfoDlg projektDataInfo = new ProjektDataInfoDlg(mPlugin.Raltalia.getPath().GetRaltaliaFile()
                                                                                , mPlugin.Raltalia.getNCTreeStruct);
                ProjectInfoData projInfoData = projektDataInfo.getProjektData;

                var credentials = new Xbim.Ifc.XbimEditorCredentials
                {
                    ApplicationDevelopersName = "Contoso Software AG",
                    ApplicationFullName = projektDataInfo.ProductName,
                    ApplicationIdentifier = projektDataInfo.ProductVersion,
                    ApplicationVersion = Application.ProductVersion,
                    EditorsFamilyName = projInfoData.mPlanerInfo.msNName,
                    EditorsGivenName = projInfoData.mPlanerInfo.msName,
                    EditorsOrganisationName = projInfoData.mPlanerInfo.msZusatz
                };

                // The store is disposed when the using block ends, so SaveAs has to happen inside
                // it. The Esent store type keeps the instances in a database rather than only in
                // memory.
                using (IfcStore model = IfcStore.Create(credentials, XbimSchemaVersion.Ifc4x1, XbimStoreType.EsentDatabase))
                {
                    using (var txn = model.BeginTransaction())
                    {
                        var project = model.Instances.New<IfcProject>();
                        // The project is named after the file name of the current project file,
                        // without its directory.
                        project.Name = Path.GetFileName(mPlugin.Raltalia.getPath().GetRaltaliaFile());
                        project.Initialize(ProjectUnits.SIUnitsUK);
                        txn.Commit();
                    }
                    // The returned aggregation relation has the building as its relating object,
                    // and each storey created below is added to its RelatedObjects.
                    var building = InitBuilding(model);

                    // IfcBuildingStorey je IfcTag
                    mPlugin.Raltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(0, 80001, 80001)
                        .mArray.ForEach(id => InitStorey(id, building, model));

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.DefaultExt = "ifc";
                    bool ok = false;
                    // The dialog is shown again until it returns OK or Cancel. OK saves the model,
                    // Cancel leaves without saving, and any other result shows the dialog once
                    // more.
                    while (!ok)
                    {
                        DialogResult result = saveFileDialog.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            // An existing file at the chosen path is deleted first, so SaveAs
                            // writes a new file rather than working with the old one.
                            if (File.Exists(saveFileDialog.FileName))
                                File.Delete(saveFileDialog.FileName);
                            model.SaveAs(saveFileDialog.FileName);
                            ok = true;
                        }
                        else if (result == DialogResult.Cancel)
                        {
                            ok = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        /// <summary>
        /// Creates the building in its own transaction, placed at the origin (0,0,0), and adds it
        /// to the first project found. If there is no project, the null-conditional call skips
        /// AddBuilding and the building is not attached to any project. On an exception the method
        /// logs it and returns null.
        /// </summary>
        private IfcRelAggregates InitBuilding(IfcStore model)
        {
            try
            {
                using (var txn = model.BeginTransaction("Create Building"))
                {
                    var building = model.Instances.New<IfcBuilding>();
                    building.Name = "Building";
                    building.CompositionType = IfcElementCompositionEnum.ELEMENT;

                    IfcLocalPlacement localPlacement = model.Instances.New<IfcLocalPlacement>();
                    building.ObjectPlacement = localPlacement;
                    IfcAxis2Placement3D ax3d = model.Instances.New<IfcAxis2Placement3D>();
                    localPlacement.RelativePlacement = ax3d;
                    ax3d.Location = model.Instances.New<IfcCartesianPoint>(p =>
                    {
                        p.SetXYZ(0, 0, 0);
                    });

                    model.Instances.OfType<IfcProject>().FirstOrDefault()?.AddBuilding(building);

                    // The relation is returned without related objects; InitStorey fills them
                    // later.
                    IfcRelAggregates rel = model.Instances.New<IfcRelAggregates>();
                    rel.RelatingObject = building;
                    txn.Commit();
                    return rel;
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
            return null;
        }

        /// <summary>
        /// Creates one storey for the tree node sID and then exports, in this order, its walls,
        /// beams, gallery, exterior cladding, slabs, roofs and chimneys. If the node cannot be made
        /// current, the method returns and nothing is exported for that storey.
        /// </summary>
        private void InitStorey(int sID, IfcRelAggregates relAgg, IfcStore model)
        {
            IfcBuildingStorey storey = null;
            NCTreeStructW tree = null;
            try
            {
                tree = mPlugin.Raltalia.getNCTreeStruct;
                if (!tree.NODE_SetAsCurrent(sID))
                    return;

                storey = null;

                using (var txn = model.BeginTransaction())
                {
                    storey = model.Instances.New<IfcBuildingStorey>();
                    storey.Name = tree.NODE_GetName();
                    // The elevation is read from the current node's matrix, so it depends on
                    // NODE_SetAsCurrent(sID) having succeeded just above.
                    storey.Elevation = tree.NODE_GetCurrentMatrix().Get43();
                    relAgg.RelatedObjects.Add(storey);
                    // The storey is committed before its children are created, because each
                    // creator opens its own transaction and needs the storey to exist already.
                    txn.Commit();
                }
                // zugehörige Wände
                tree.BOUGH_GetTreeIDArray(sID, 41010, 41010)
                    .mArray.ForEach(w => CreateWall(w, model, storey));

                // zugehörige Balken
                longArrayW arr = new longArrayW();
                // Beam machine numbers are 10000 through 10150, which is 151 values, plus 10201
                // and 10212, giving 153 ids in the filter array.
                for (int i = 10000; i < 10151; i++)
                    arr.Add(i);
                arr.Add(10201);
                arr.Add(10212);
                tree.BOUGH_GetTreeIDArray(sID, arr)
                    .mArray.ForEach(id => CreateBeam(id, model, storey, ""));

                // Galerie
                tree.BOUGH_GetTreeIDArray(sID, 10198, 10198)
                    .mArray.ForEach(id => CreatePolygon(id, model, storey, ""));

                // Aussenwandbekleidung
                tree.BOUGH_GetTreeIDArray(sID, 10230, 10232)
                    .mArray.ForEach(id => CreatePolygon(id, model, storey, ""));

                // DeckenPlatte
                arr = new longArrayW();
                // A new array is created for the slab filter, so none of the beam numbers carry
                // over into this query.
                arr.Add(10504);
                arr.Add(10503);
                arr.Add(10501);
                arr.Add(10506);
                arr.Add(10502);
                tree.BOUGH_GetTreeIDArray(sID, arr)
                    .mArray.ForEach(id => CreateSlab(id, model, storey, ""));

                // Dach
                tree.BOUGH_GetTreeIDArray(sID, 80101, 80102)
                    .mArray.ForEach(dId =>
                    {
                        // A roof node is exported only when NODE_FindParent with 80200 returns -1.
                        // Each exported roof starts with parentRoof null, so CreateRoof creates a
                        // new aggregation for it.
                        if (tree.NODE_FindParent(dId, 80200) == -1)
                            CreateRoof(dId, model, storey, null);
                    });

                // Kamine
                tree.BOUGH_GetTreeIDArray(sID, 44001, 44001)
                    .mArray.ForEach(id => CreatePolygon(id, model, storey, mPlugin.ResMan.GetString("Chimney")));
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        /// <summary>
        /// Creates an IfcRoof and then exports the gutters, rafters and roof covering found under
        /// roofID. These sub-parts are created through CreatePolygon and CreateSlab, which attach
        /// them to the storey and not to the roof.
        /// </summary>
        private void CreateRoof(int roofID, IfcStore model, IfcBuildingStorey storey, IfcRelAggregates parentRoof)
        {
            try
            {
                IfcRoof roof = null;
                using (var txn = model.BeginTransaction())
                {
                    roof = model.Instances.New<IfcRoof>();
                    roof.Name = mPlugin.ResMan.GetString("Roof");
                    // When parentRoof is null, a new aggregation is created with this roof as its
                    // relating object. Otherwise the roof is added as a related object of the
                    // given aggregation. The parameter is local, so a newly created relation is
                    // not passed back to the caller.
                    if (parentRoof == null)
                    {
                        // beim 1. Dachteil entsteht der parentRoof
                        parentRoof = model.Instances.New<IfcRelAggregates>();
                        parentRoof.RelatingObject = roof;
                    }
                    else
                        parentRoof.RelatedObjects.Add(roof);

                    txn.Commit();
                }

                // Teil-Dächer
                NCTreeStructW tree = mPlugin.Raltalia.getNCTreeStruct;
                // Rinne
                tree.BOUGH_GetTreeIDArray(roofID, 80399, 80450)
                    .mArray.ForEach(rID => CreatePolygon(rID, model, storey, mPlugin.ResMan.GetString("Rinne")));

                // Sparren
                tree.BOUGH_GetTreeIDArray(roofID, 80206, 80206)
                    .mArray.ForEach(sID => CreatePolygon(sID, model, storey, mPlugin.ResMan.GetString("Sparren")));
                // Dachbelag
                tree.BOUGH_GetTreeIDArray(roofID, 80459, 80465)
                    .mArray.ForEach(dsID => CreateSlab(dsID, model, storey, mPlugin.ResMan.GetString("Dacheindeckung")));
                // The roof is added to the storey in a separate transaction, after its sub-parts
                // have been exported.
                using (var txn = model.BeginTransaction())
                {
                    // zum Storey hinzufügen
                    storey.AddElement(roof);
                    txn.Commit();
                }
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
        }

        /// <summary>
        /// Converts wall node wID into an IfcWall that has a faceted-brep body, a local placement
        /// along the wall axis, a one-layer material set whose thickness comes from the wall size,
        /// an axis polyline and quantities. It then creates an opening, plus a window or door, for
        /// each hole node under the wall. The method returns null when the node is invalid, has no
        /// body polygons under machine numbers 40000–40009, or throws.
        /// </summary>
        private IfcWall CreateWall(int wID, IfcStore model, IfcBuildingStorey storey)
        {
            try
            {
                NCTreeStructW tree = mPlugin.Raltalia.getNCTreeStruct;
                // Absprung, kein gültiges Element
                if (!tree.NODE_SetAsCurrent(wID))
                    return null;

                longArrayW bodyPolygons = tree.BOUGH_GetTreeIDArray(wID, 40000, 40009);
                // keine PolygonXYZ darunter
                if (bodyPolygons == null || bodyPolygons.Count == 0)
                    return null;

                IfcWall wall;
                using (var txn = model.BeginTransaction())
                {
                    // The wall node is selected again, so that NODE_GetName, which takes no id,
                    // reads this wall's name.
                    tree.NODE_SetAsCurrent(wID);
                    wall = model.Instances.New<IfcWall>(w =>
                    {
                        w.Name = tree.NODE_GetName();
                    });

                    // The FormularCut supplies the wall axis, the wall size and the inverse
                    // matrix. That matrix moves the body points into the wall's local frame, which
                    // is defined by the placement built below.
                    FormularCut form = new FormularCut(tree, wID, ePageTypes.ant);
                    EqRay axis = form.GetAxis();
                    VecXYZ normDirAxis = VecXYZ.Normalize(axis.Dir);

                    IfcShapeRepresentation shape = model.Instances.New<IfcShapeRepresentation>();
                    IfcGeometricRepresentationContext contextGeo = model.Instances.OfType<IfcGeometricRepresentationContext>().FirstOrDefault();
                    shape.ContextOfItems = contextGeo;
                    shape.RepresentationType = "SweptSolid";
                    shape.RepresentationIdentifier = "Body";

                    // Body polygons that do not yield a brep are skipped. This means a wall can
                    // end up with fewer body items than polygons.
                    for (int i = 0; i < bodyPolygons.Count; i++)
                    {
                        IfcFacetedBrep fb = GetFacetedBRep(bodyPolygons.ItemVal(i), model, form.matrixInvers);
                        if (fb != null)
                            shape.Items.Add(fb);
                    }

                    IfcProductDefinitionShape prodShape = model.Instances.New<IfcProductDefinitionShape>();
                    prodShape.Representations.Add(shape);
                    wall.Representation = prodShape;

                    IfcLocalPlacement localPl = model.Instances.New<IfcLocalPlacement>();
                    IfcAxis2Placement3D loc3D = model.Instances.New<IfcAxis2Placement3D>();
                    loc3D.Location = model.Instances.New<IfcCartesianPoint>();
                    // Axis coordinates are scaled by 10 and rounded to 10 decimal places; for
                    // example, an X of 12.34 becomes 123.4. The brep points in GetFacetedBRep are
                    // scaled by 100 instead.
                    loc3D.Location.SetXYZ(Math.Round(axis.Org.X * 10, 10), Math.Round(axis.Org.Y * 10, 10), Math.Round(axis.Org.Z * 10, 10));
                    loc3D.RefDirection = model.Instances.New<IfcDirection>();
                    // The local x-axis is the normalized wall direction with its Z component set
                    // to 0, and the local z-axis is vertical (0,0,1). The wall's local frame
                    // therefore turns only about the vertical axis.
                    loc3D.RefDirection.SetXYZ(Math.Round(normDirAxis.X, 10), Math.Round(normDirAxis.Y, 10), 0);
                    loc3D.Axis = model.Instances.New<IfcDirection>();
                    loc3D.Axis.SetXYZ(0, 0, 1);
                    localPl.RelativePlacement = loc3D;
                    wall.ObjectPlacement = localPl;

                    // Wandstärke zuweisen - Begins
                    IfcMaterialLayerSetUsage ifcMaterialLayerSetUsage = model.Instances.New<IfcMaterialLayerSetUsage>();
                    IfcMaterialLayerSet ifcMaterialLayerSet = model.Instances.New<IfcMaterialLayerSet>();
                    IfcMaterialLayer ifcMaterialLayer = model.Instances.New<IfcMaterialLayer>();
                    // Layer thickness is the FormularCut sizeY scaled by 10; for example, a sizeY
                    // of 24 gives 240. The layer set runs along AXIS2 in the positive sense, with
                    // no offset from the reference line.
                    ifcMaterialLayer.LayerThickness = form.sizeY * 10;
                    ifcMaterialLayer.Name = "massiv";
                    ifcMaterialLayerSet.MaterialLayers.Add(ifcMaterialLayer);
                    ifcMaterialLayerSetUsage.ForLayerSet = ifcMaterialLayerSet;
                    ifcMaterialLayerSetUsage.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS2;
                    ifcMaterialLayerSetUsage.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                    ifcMaterialLayerSetUsage.OffsetFromReferenceLine = 0;
                    // Wandstärke zuweisen - Ends

                    IfcMaterial mat = model.Instances.New<IfcMaterial>();
                    mat.Name = tree.NODE_AttribGet("BauteilMat", wID);
                    // The material name comes from the BauteilMat attribute, then from Material if
                    // that is empty, and finally falls back to a fixed text.
                    if(mat.Name.Value == null)
                    {
                        mat.Name = tree.NODE_AttribGet("Material", wID);
                        if (mat.Name.Value == null)
                            mat.Name = "some material";
                    }
                    IfcRelAssociatesMaterial relWallMaterial = model.Instances.New<IfcRelAssociatesMaterial>();
                    relWallMaterial.RelatingMaterial = mat;
                    ifcMaterialLayer.Material = mat;
                    relWallMaterial.RelatedObjects.Add(wall);
                    relWallMaterial.RelatingMaterial = ifcMaterialLayerSetUsage;

                    var layer = model.Instances.New<IfcPresentationLayerAssignment>();
                    layer.Name = "wall";
                    layer.AssignedItems.Add(shape);

                    //Create the Axis line to be assigned as the alignment of the layer
                    IfcCartesianPoint pt1 = model.Instances.New<IfcCartesianPoint>(p => { p.SetXY(0, 0); });
                    // The axis runs from the local origin to the scaled axis length along local x,
                    // which is the wall direction. For example, an axis of length 50 gives a line
                    // ending at (500, 0).
                    IfcCartesianPoint pt2 = model.Instances.New<IfcCartesianPoint>(p => { p.SetXY(axis.Dir.Length() * 10, 0); });
                    var pPolyline = model.Instances.New<IfcPolyline>(a => { a.Points.Add(pt1); a.Points.Add(pt2); });
                    var shapeAxis = model.Instances.New<IfcShapeRepresentation>();
                    shapeAxis.ContextOfItems = contextGeo;                  //Setting the context for the curve
                    shapeAxis.RepresentationIdentifier = "Axis";            //Curve line representaiton should use "Axis" for its identifier
                    shapeAxis.RepresentationType = "Curve2D";
                    shapeAxis.Items.Add(pPolyline);                          //Add the points for the line to the context
                    prodShape.Representations.Add(shapeAxis);               //adding the layer to the representation list at the product level

                    // The quantities step receives the FormularCut together with the
                    // LayerValueOption and Horizontal attributes of the wall node.
                    SetQuantitiesToElement(form, tree.NODE_AttribGet("LayerValueOption", wID), tree.NODE_AttribGet("Horizontal", wID), wall, model);

                    // zum Storey hinzufügen
                    storey.AddElement(wall);
                    txn.Commit();
                }

                // Duchbruch
                longArrayW holePolygons = tree.BOUGH_GetTreeIDArray(wID, 30002, 30003);
                // Openings are created after the wall transaction has been committed. Each opening
                // gets its own transaction, in which an IfcRelVoidsElement links it to this wall.
                for (int i = 0; i < holePolygons.Count; i++)
                {
                    IfcOpeningElement open = CreateOpenElement(holePolygons.ItemVal(i), model, storey);
                    using (var txn = model.BeginTransaction())
                    {
                        IfcRelVoidsElement rel = model.Instances.New<IfcRelVoidsElement>();
                        rel.RelatingBuildingElement = wall;
                        rel.Description = "OpeningElements to Wall";
                        rel.RelatedOpeningElement = open;
                        txn.Commit();
                    }

                    // Hole nodes come from the 30002–30003 range. Machine number 30002 creates a
                    // window pane, and any other number creates a door leaf.
                    if (tree.NODE_GetMachineNumber(holePolygons.ItemVal(i)) == 30002)   // Fenster ==  Innenräume - Aussenraum
                        CreatePolygonWindow(holePolygons.ItemVal(i), model, storey, mPlugin.ResMan.GetString("Fensterscheibe"));
                    else                                                                // Tür
                        CreatePolygonDoor(holePolygons.ItemVal(i), model, storey, mPlugin.ResMan.GetString("Tuerblatt"));
                }
                return wall;
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
            return null;
        }

        /// <summary>
        /// Builds a closed-shell faceted brep from the surfaces of the view object that matches
        /// tree node id. It returns null when the node cannot be made current, or when no view
        /// object exists or the object is not active in the view.
        /// </summary>
        private IfcFacetedBrep GetFacetedBRep(int id, IfcStore model, Matrix43 matInvers)
        {
            try
            {
                if (!mPlugin.Raltalia.getNCTreeStruct.NODE_SetAsCurrent(id))
                    return null;
                IfcFacetedBrep fb = model.Instances.New<IfcFacetedBrep>();
                var shell = model.Instances.New<IfcClosedShell>();
                MBaseObj baseobj = mPlugin.Raltalia.ViewModell.objCollection.FindAboutTreeID(id);
                if (baseobj == null || !baseobj.mIsActiveToView)
                    return null;
                // Each surface becomes one face, with a single outer bound formed by its polygon
                // loop, and all faces go into the same closed shell.
                baseobj.mSurfaces.ForEach(solTesSurf =>
                {
                    IfcFace ifcFace = model.Instances.New<IfcFace>();

                    List<VecXYZ> pts = solTesSurf.GetSurfacePolygon(false);
                    IfcPolyLoop pLoop = model.Instances.New<IfcPolyLoop>();
                    for (int i = 0; i < pts.Count; i++)
                    {
                        // Each surface point is scaled by 100 and then transformed by the inverse
                        // matrix, so the coordinates are relative to the owning element's
                        // placement and not world coordinates.
                        VecXYZ pt = matInvers.MultPoint(new XYZW(pts[i].X * 100, pts[i].Y * 100, pts[i].Z * 100));
                        // 10 mm toleranz, es lassen sich bessere Aussparung ausschneiden
                        IfcCartesianPoint pt3D = GetPoint(pt, model, 10);

                        pLoop.Polygon.Add(pt3D);
                    }
                    IfcFaceOuterBound fBound = model.Instances.New<IfcFaceOuterBound>();
                    fBound.Bound = pLoop;
                    fBound.Orientation = true;
                    ifcFace.Bounds.Add(fBound);
                    shell.CfsFaces.Add(ifcFace);
                });
                // The shell is assigned only after all surfaces have been added. A view object
                // with no surfaces gives a brep whose shell has no faces.
                fb.Outer = shell;
                return fb;
            }
            catch (Exception ee)
            {
                Globals.AddError(ee);
            }
            return null;
        }
    }
}

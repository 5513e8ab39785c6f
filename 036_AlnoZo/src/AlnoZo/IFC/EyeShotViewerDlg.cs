/*
 * Builds a 3D viewer dialog that turns the plugin's NC tree into shaded Eyeshot meshes with
 * position labels, lets the user show or hide them through a checkable tree, and exports the scene
 * or copies it as an image. On load, CreateSolids copies the tree into a working structure and
 * computes solids. It then turns each component's area objects into B-rep solids
 * (GetSolidFromAreaSolid), subtracts its clients' machine units, and adds the meshes and text to
 * the viewport, tagged with EntityData ids. The tree (advTree1) is filled either grouped
 * (FillSimpView) or as the raw hierarchy (FillDlgTree), and AfterCheck maps checked node Tags back
 * to those ids. Many NCTreeStructW calls act on the tree's "current node", so code selects a node
 * before reading it.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using MCppLink;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;

namespace AlnoZo.IFC
{
  /// <summary>
  /// WinForms dialog that owns one Eyeshot Model (viewPort) and keeps it in step with the check
  /// state of advTree1.
  /// </summary>
  public class EyeShotViewerDlg : Office2007Form
  {
    /// <summary>
    /// Host plugin; gives the NC tree (Raltalia), the tessellated view model with its material
    /// collection, and localized strings (ResMan).
    /// </summary>
    private Plugin mPlugin;
    /// <summary>
    /// Plugin's NC tree, cached by the constructor and used by the filter and section lookups;
    /// several other methods fetch the same tree again through mPlugin.
    /// </summary>
    private NCTreeStructW mTree;
    private System.ComponentModel.IContainer components;
    private Model viewPort;
    private ComboBoxEx comboBoxEx1;
    private DevComponents.DotNetBar.ButtonX btnExport;
    private ComboItem webGLItem;
    private ComboItem bmpItem;
    private ComboItem dxfItem;
    private ComboItem stepItem;
    private ComboItem stlItem;
    private ComboItem pdfItem;
    private DevComponents.DotNetBar.ButtonX BtnClipBoard;
    private ComboItem igsItem;
    private AdvTree advTree1;
    private Node node1;
    private ElementStyle elementStyle1;
    private AdvTree advTree2;
    private Node node2;
    private ElementStyle elementStyle2;
    private GroupPanel groupPanel1;
    private GroupPanel groupPanel2;
    private RadioButton radioButton2;
    private RadioButton radioButton1;
    private GroupPanel groupPanel3;
    private GroupPanel groupPanel4;
    private ComboItem dwgItem;
    /// <summary>
    /// When unchecked, Text entities (position numbers) stay hidden, whatever the tree's check
    /// state.
    /// </summary>
    private CheckBoxX cbShowPosNums;

    /// <summary>
    /// InitializeComponent must run before the viewport and tree are touched. Setting
    /// radioButton1.Checked last fires radioButton1_CheckedChanged, which rebuilds advTree1 through
    /// FillSimpView and replaces the node tagged here.
    /// </summary>
    public EyeShotViewerDlg(Plugin plug)
    {
      // mTree is read from the plugin, so the plugin must already hold its NC tree when the dialog
      // is built.
      mPlugin = plug;
      this.mTree = this.mPlugin.Raltalia.getNCTreeStruct;
      this.InitializeComponent();
      this.viewPort.Unlock("YOUR-EYESHOT-LICENSE-KEY");
      this.advTree1.Nodes[0].Tag = (object)2;
      this.radioButton1.Checked = true;
    }

    /// <summary>
    /// Geometry is built on Load rather than in the constructor, so the viewport control exists and
    /// is initialised first; any exception is logged and the dialog stays open empty.
    /// </summary>
    private void EyeShotViewerDlg_Load(object sender, EventArgs e)
    {
      try
      {
        this.viewPort.Units = devDept.Geometry.linearUnitsType.Centimeters;
        this.CreateSolids();
        // ZoomFit runs after CreateSolids so the camera frames the entities just added.
        this.viewPort.ZoomFit();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Builds all displayable entities. Nodes are skipped when they have no tessellated object,
    /// when mMaterialItem is below 1, when their machine number is 30002 or 30003, or when they
    /// yield no area objects or no solid. Each kept node becomes one transformed Mesh plus an
    /// optional label.
    /// </summary>
    private void CreateSolids()
    {
      try
      {
        // A separate working tree is used, so SOLID_Compute and the current-node changes below act
        // on this copy and leave the plugin's tree as it was, apart from the NODE_SetCurrent(0) on
        // the next line.
        NCTreeStructW ncTreeStructW = new NCTreeStructW();
        this.mPlugin.Raltalia.getNCTreeStruct.NODE_SetCurrent(0);
        // The bough under the first client of node 0 is copied from the plugin tree;
        // NODE_SetCurrent(0) before it makes NODE_ClientGetID read node 0's clients.
        ncTreeStructW.BOUGH_InsertNode(0, true, this.mPlugin.Raltalia.getNCTreeStruct, this.mPlugin.Raltalia.getNCTreeStruct.NODE_ClientGetID(0));
        ncTreeStructW.SOLID_Compute(0);
        // Component node ids drive the loop below; an empty or null list ends the method before
        // materials or the text layer are created.
        longArrayW longArrayW = ncTreeStructW.BOUGH_GetComNodeIDs(0);
        if (longArrayW == null || longArrayW.Count == 0)
          return;
        this.viewPort.Backface.ColorMethod = backfaceColorMethodType.Single;
        // Must run before the loop, because meshes pick their material by index (mMaterialItem -
        // 1) from viewPort.Materials, which InitMaterialList fills in matCollection order.
        this.InitMaterialList();
        // Labels go on a layer named by the localized "Texte" string; AddTextForSolid assigns text
        // to it by that same name.
        devDept.Eyeshot.Layer layer = new devDept.Eyeshot.Layer(this.mPlugin.ResMan.GetString("Texte"));
        this.viewPort.Layers.Add(layer);
        MaterialDefaults materialDefaults = new MaterialDefaults();
        List<Entity> entityList = new List<Entity>();
        for (int count = longArrayW.Count, nodeIndex = 0; nodeIndex < count; ++nodeIndex)
        {
          // NODE_SetAsCurrent returns false for an id it cannot select, and the node is then
          // skipped; NODE_GetMachineNumber below reads this current node.
          if (ncTreeStructW.NODE_SetAsCurrent(longArrayW.ItemVal(nodeIndex)))
          {
            MBaseObj mbaseObj = this.mPlugin.Raltalia.ViewModell.FindTesselObj(longArrayW.ItemVal(nodeIndex));
            if (mbaseObj != null)
            {
              if (mbaseObj.mMaterialItem >= 1)
              {
                int machineNumber = ncTreeStructW.NODE_GetMachineNumber();
                if (machineNumber != 30002 && machineNumber != 30003)
                {
                  // Placement matrix of the node, applied after the mesh is built, so the solid is
                  // built in the part's local coordinates.
                  Matrix43W matrix43W = ncTreeStructW.NODE_GetMatrix(longArrayW.ItemVal(nodeIndex));
                  devDept.Eyeshot.Entities.Solid solid = (devDept.Eyeshot.Entities.Solid) null;
                  try
                  {
                    CAreaObjListNemeW areaObjListNemeW = new CAreaObjListNemeW();
                    // The last argument set to true and client index -1 request the node's own
                    // area objects; GetSolidFromMachineUnit asks for one client's objects with
                    // false/clientIdx instead.
                    ncTreeStructW.GetAreaObjsDormebex(longArrayW.ItemVal(nodeIndex), areaObjListNemeW, false, -1, true);
                    // A node without area objects is skipped entirely; continue jumps past the
                    // mesh code to the next node.
                    if (areaObjListNemeW.m_Objs.Count == 0)
                      continue;
                    solid = this.GetSolidFromAreaSolid(areaObjListNemeW.m_Objs[0]);
                    // Only machine number 80604 combines its further area objects: an object with
                    // m_BoolOperation 1 is subtracted, any other value is united. A boolean call
                    // that returns null or an empty array leaves the running solid as it was.
                    if (solid != null && machineNumber == 80604)
                    {
                      for (int areaObjIndex = 1; areaObjIndex < areaObjListNemeW.m_Objs.Count; ++areaObjIndex)
                      {
                        devDept.Eyeshot.Entities.Solid objA = this.GetSolidFromAreaSolid(areaObjListNemeW.m_Objs[areaObjIndex]);
                        if (areaObjListNemeW.m_Objs[areaObjIndex].m_BoolOperation == 1)
                        {
                          devDept.Eyeshot.Entities.Solid[] solidArray = devDept.Eyeshot.Entities.Solid.Difference<devDept.Eyeshot.Entities.Solid>(solid, objA, 0.0);
                          if (solidArray != null && solidArray.Length != 0)
                            solid = solidArray[0];
                        }
                        else
                        {
                          devDept.Eyeshot.Entities.Solid[] solidArray = devDept.Eyeshot.Entities.Solid.Union<devDept.Eyeshot.Entities.Solid>(solid, objA, 0.0);
                          if (solidArray != null && solidArray.Length != 0)
                            solid = solidArray[0];
                        }
                      }
                    }
                  }
                  catch (Exception ex)
                  {
                    Globals.AddError(ex);
                  }
                  // If the solid could not be built (exception or null from
                  // GetSolidFromAreaSolid), the node gets neither a mesh nor a label.
                  if (solid != null)
                  {
                    int objectID = longArrayW.ItemVal(nodeIndex);
                    // NODE_GetName and NODE_ClientGetCnt read the current node, so the part is
                    // selected again here before they run.
                    ncTreeStructW.NODE_SetAsCurrent(objectID);
                    string name = ncTreeStructW.NODE_GetName();
                    // The count is read once before the loop, because GetSolidFromMachineUnit
                    // changes the current node on every call.
                    int clientCount = ncTreeStructW.NODE_ClientGetCnt();
                    for (int clientIdx = 0; clientIdx < clientCount; ++clientIdx)
                    {
                      // Each client that yields a solid is cut out of the part, e.g. a part with
                      // three clients where only the second yields a solid gets one Difference.
                      devDept.Eyeshot.Entities.Solid segmentSolid = this.GetSolidFromMachineUnit(ncTreeStructW, objectID, clientIdx);
                      if (segmentSolid != null)
                      {
                        devDept.Eyeshot.Entities.Solid[] solidArray = devDept.Eyeshot.Entities.Solid.Difference<devDept.Eyeshot.Entities.Solid>(solid, segmentSolid, 0.0);
                        if (solidArray != null && solidArray.Length != 0)
                          solid = solidArray[0];
                      }
                    }
                    // The mesh is built before texturing and transforming, because ApplyMaterial
                    // and TransformBy here act on the Mesh, not on the Solid.
                    devDept.Eyeshot.Entities.Mesh mesh = solid.ConvertToMesh(true);
                    // The texture scale is the reciprocal of the material's fSkalU/fSkalV, e.g.
                    // fSkalU 50 gives a U scale of 0.02. mMaterialItem is 1-based, hence the -1
                    // for both viewPort.Materials and matCollection.
                    mesh.ApplyMaterial(this.viewPort.Materials[mbaseObj.mMaterialItem - 1].Name, textureMappingType.Planar, 1.0 / this.mPlugin.Raltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].fSkalU, 1.0 / this.mPlugin.Raltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].fSkalV, new devDept.Geometry.Point3D(100.0, 100.0, 100.0), new devDept.Geometry.Point3D(0.0, 0.0, 0.0));
                    // The colour depends only on the machine number, through MaterialDefaults.
                    mesh.Color = materialDefaults.getColor(machineNumber);
                    // Row 4 of the 4x3 matrix is used as the translation origin and rows 1 to 3 as
                    // the X, Y and Z axis vectors.
                    mesh.TransformBy(new devDept.Geometry.Transformation(new devDept.Geometry.Point3D((double) matrix43W.Get41(), (double) matrix43W.Get42(), (double) matrix43W.Get43()), new devDept.Geometry.Vector3D((double) matrix43W.Get11(), (double) matrix43W.Get12(), (double) matrix43W.Get13()), new devDept.Geometry.Vector3D((double) matrix43W.Get21(), (double) matrix43W.Get22(), (double) matrix43W.Get23()), new devDept.Geometry.Vector3D((double) matrix43W.Get31(), (double) matrix43W.Get32(), (double) matrix43W.Get33())));
                    // EntityData links the mesh back to the tree: mID is what the visibility code
                    // matches against checked node Tags, and mFilterNumber holds the machine
                    // number.
                    EntityData entityData = new EntityData();
                    entityData.mFilterNumber = machineNumber;
                    entityData.mID = objectID;
                    entityData.mName = name;
                    mesh.EntityData = (object) entityData;
                    entityList.Add((Entity) mesh);
                    // The label is added straight to viewPort.Entities now, while meshes are
                    // collected and added after the loop, so labels come first in the entity
                    // collection.
                    this.AddTextForSolid(objectID, layer);
                  }
                }
              }
            }
          }
        }
        // The step "--index, ++index" leaves index at 0, and each pass removes entry 0, so the
        // loop drains entityList from the front until Count is 0, adding every mesh once.
        for (int index = 0; index < entityList.Count; --index, ++index)
        {
          Mesh entity = (Mesh) entityList[index];
          // Line type and weight follow the layer, with a thin weight and all edges drawn.
          entity.LineTypeMethod = colorMethodType.byLayer;
          entity.LineWeightMethod = colorMethodType.byLayer;
          entity.LineWeight = 0.01f;
          entity.EdgeStyle = Mesh.edgeStyleType.AllEdges;
          this.viewPort.Entities.Add((Entity) entity);
          entityList.RemoveAt(index);
        }
        // Sets the axonometric view; EyeShotViewerDlg_Load then fits the zoom.
        this.viewPort.SetView(viewType.Axonometric);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Adds the node's CNC_POS attribute as a black label, 15 units high and centred. Its anchor is
    /// the FormularCut axis origin plus 0.2 times the axis direction, and the axis is taken up to
    /// 0.6 of sizeZ. The label plane uses the normal of the part's XY plane.
    /// </summary>
    private void AddTextForSolid(int id, devDept.Eyeshot.Layer layer)
    {
      try
      {
        NCTreeStructW mtree = this.mPlugin.Raltalia.getNCTreeStruct;
        FormularCut formularCut = new FormularCut(mtree, id, ePageTypes.PgPosn);
        EqRay axis = formularCut.GetAxis(0.0, formularCut.sizeZ * 0.6);
        VecXYZ vecXyz = axis.Org + axis.Dir * 0.2;
        EqPlane planeXy = formularCut.GetPlaneXY(0.0);
        // NODE_AttribGet reads the current node, so id is selected first; geometry is computed
        // before this, and a node without CNC_POS gets no label.
        mtree.NODE_SetCurrent(id);
        AttributeW attributeW = mtree.NODE_AttribGet("CNC_POS");
        if (attributeW == null)
          return;
        devDept.Eyeshot.Entities.Text text = new devDept.Eyeshot.Entities.Text(new devDept.Geometry.Plane(new devDept.Geometry.Point3D(vecXyz.X, vecXyz.Y, vecXyz.Z), new devDept.Geometry.Vector3D(planeXy.N.X, planeXy.N.Y, planeXy.N.Z)), attributeW.cVal, 15.0);
        text.Color = Color.Black;
        text.Alignment = devDept.Eyeshot.Entities.Text.alignmentType.MiddleCenter;
        EntityData entityData = new EntityData();
        // Only mID is set, so the same checked id shows or hides both the mesh and its label;
        // mFilterNumber and mName stay at their defaults for text.
        entityData.mID = id;
        text.EntityData = (object) entityData;
        text.LayerName = this.mPlugin.ResMan.GetString("Texte");
        this.viewPort.Entities.Add((Entity) text);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Adds one Eyeshot material per matCollection entry, in the same order, so position i+1 in the
    /// collection maps to viewPort.Materials[i] for CreateSolids. Any exception stops the loop, and
    /// the remaining entries get no material.
    /// </summary>
    private void InitMaterialList()
    {
      try
      {
        foreach (SolidObjMaterialW solidObjMaterialW in this.mPlugin.Raltalia.ViewModell.matCollection)
        {
          string materialName = solidObjMaterialW.MatName;
          // An empty MatName falls back to VisuMatName.
          if (materialName == null || materialName == string.Empty)
            materialName = solidObjMaterialW.VisuMatName;
          // Names are made unique by appending underscores until no existing material matches,
          // e.g. a second "Holz" becomes "Holz_" and a third "Holz__".
          for (; this.viewPort.Materials.Any<devDept.Graphics.Material>((Func<devDept.Graphics.Material, bool>) (mat => mat.Name == materialName)); materialName += "_")
            ;
          devDept.Graphics.Material m = new devDept.Graphics.Material(materialName);
          m.MinifyingFunction = textureFilteringFunctionType.Linear;
          m.RepeatX = true;
          m.RepeatY = true;
          if (solidObjMaterialW.TextureName != "")
          {
            // A first character with code 62 marks a name relative to Globals.mTexturePath; that
            // character is stripped before the lookup. Otherwise the name is used as a path as
            // given, and a missing file leaves the material without a texture.
            if ((int) solidObjMaterialW.TextureName[0] == 62 && System.IO.File.Exists(Globals.mTexturePath + solidObjMaterialW.TextureName.Substring(1)))
              m.TextureImage = Image.FromFile(Globals.mTexturePath + solidObjMaterialW.TextureName.Substring(1));
            else if (System.IO.File.Exists(solidObjMaterialW.TextureName))
              m.TextureImage = Image.FromFile(solidObjMaterialW.TextureName);
          }
          else
          {
            // Untextured materials take their ambient colour from the DiffuseR/G/B values. These are
            // expected in 0..1 and are clamped.
            int red = this.TransRGBValue(solidObjMaterialW.DiffuseR);
            int green = this.TransRGBValue(solidObjMaterialW.DiffuseG);
            int blue = this.TransRGBValue(solidObjMaterialW.DiffuseB);
            m.Ambient = Color.FromArgb(0, red, green, blue);
          }
          // A material whose VisuMatName or final name is "Glas" always gets the Glas2.bmp texture
          // and a diffuse alpha of 100, even if it already had a texture or colour.
          if (solidObjMaterialW.VisuMatName == "Glas" || materialName == "Glas")
          {
            m.TextureImage = Image.FromFile(Globals.mTexturePath + "Glas2.bmp");
            m.Diffuse = Color.FromArgb(100, (int) m.Diffuse.R, (int) m.Diffuse.G, (int) m.Diffuse.B);
          }
          this.viewPort.Materials.Add(m);
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Maps a 0..1 float to a 0..255 channel by clamping and truncating, e.g. 0.5 gives 127 (127.5
    /// truncated), -0.2 gives 0 and 1.3 gives 255.
    /// </summary>
    private int TransRGBValue(float f)
    {
      if ((double) f < 0.0)
        f = 0.0f;
      if ((double) f > 1.0)
        f = 1f;
      return (int) (f * 255f);
    }

    /// <summary>
    /// Builds the solid of one client (machine unit) of parentID, which the caller then cuts out of
    /// the part. Returns null when the client cannot be selected, when its machine number is 60003,
    /// 600, 70005 or 80123, when no area object yields a solid, or on any exception.
    /// </summary>
    private devDept.Eyeshot.Entities.Solid GetSolidFromMachineUnit(NCTreeStructW tree, int parentID, int clientIdx)
    {
      try
      {
        // The parent must be current before NODE_ClientGetID can resolve clientIdx.
        tree.NODE_SetAsCurrent(parentID);
        int clientId = tree.NODE_ClientGetID(clientIdx);
        if (!tree.NODE_SetAsCurrent(clientId))
          return (devDept.Eyeshot.Entities.Solid) null;
        int machineNumber = tree.NODE_GetMachineNumber();
        if (machineNumber == 60003 || machineNumber == 600 || (machineNumber == 70005 || machineNumber == 80123))
          return (devDept.Eyeshot.Entities.Solid) null;
        CAreaObjListNemeW areaObjListNemeW = new CAreaObjListNemeW();
        // Area objects are requested for the parent with the client flag and index, not for the
        // client id; the client only decides the machine-number filter above.
        tree.GetAreaObjsDormebex(parentID, areaObjListNemeW, true, clientIdx, false);
        if (areaObjListNemeW.m_Objs.Count == 0)
          return (devDept.Eyeshot.Entities.Solid) null;
        // Each solid is stored with the index of its area object, so the boolean mode can still be
        // looked up after objects with no polygons or no solid were skipped.
        List<KeyValuePair<int, devDept.Eyeshot.Entities.Solid>> keyValuePairList = new List<KeyValuePair<int, devDept.Eyeshot.Entities.Solid>>();
        for (int index = 0; index < areaObjListNemeW.m_Objs.Count; ++index)
        {
          if (areaObjListNemeW.m_Objs[index].m_Polys.Count != 0)
          {
            devDept.Eyeshot.Entities.Solid solidFromAreaSolid = this.GetSolidFromAreaSolid(areaObjListNemeW.m_Objs[index]);
            if (solidFromAreaSolid != null)
              keyValuePairList.Add(new KeyValuePair<int, devDept.Eyeshot.Entities.Solid>(index, solidFromAreaSolid));
          }
        }
        if (keyValuePairList == null || keyValuePairList.Count == 0)
          return (devDept.Eyeshot.Entities.Solid) null;
        if (keyValuePairList.Count == 1)
          return keyValuePairList[0].Value;
        // The first solid is the base and its own m_BoolOperation is not consulted. Later ones are
        // united for mode 3, subtracted for mode 1 and ignored for any other value. Unlike
        // CreateSolids, the first element of the result is taken without checking for an empty
        // array, so an empty result ends up in the catch.
        devDept.Eyeshot.Entities.Solid solid = keyValuePairList[0].Value;
        for (int index = 1; index < keyValuePairList.Count; ++index)
        {
          KeyValuePair<int, devDept.Eyeshot.Entities.Solid> keyValuePair = keyValuePairList[index];
          if (areaObjListNemeW.m_Objs[keyValuePair.Key].m_BoolOperation == 3)
            solid = devDept.Eyeshot.Entities.Solid.Union<devDept.Eyeshot.Entities.Solid>(solid, keyValuePair.Value, 0.0)[0];
          else if (areaObjListNemeW.m_Objs[keyValuePair.Key].m_BoolOperation == 1)
            solid = devDept.Eyeshot.Entities.Solid.Difference<devDept.Eyeshot.Entities.Solid>(solid, keyValuePair.Value, 0.0)[0];
        }
        return solid;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return (devDept.Eyeshot.Entities.Solid) null;
    }

    /// <summary>
    /// Converts one area object (points plus polygons of point-index edges) into a closed planar
    /// B-rep. Edges are shared between faces, each face is bounded by one loop of oriented edges,
    /// and the B-rep is regenerated and converted to a Solid. An object with no polygons or no
    /// points gives null, and so does any exception.
    /// </summary>
    private devDept.Eyeshot.Entities.Solid GetSolidFromAreaSolid(CAreaObjNemeW obj)
    {
      try
      {
        if (obj == null || obj.m_Polys.Count == 0 || obj.m_Points.Count == 0)
          return (devDept.Eyeshot.Entities.Solid) null;
        // Unique undirected edges come first, because each face loop refers to them by array index
        // and direction.
        Brep.Edge[] edges = this.GetEdges(obj);
        Brep.Vertex[] localVertexs = new Brep.Vertex[obj.m_Points.Count];
        for (int index = 0; index < obj.m_Points.Count; ++index)
          localVertexs[index] = new Brep.Vertex((double) obj.m_Points[index].GetX(), (double) obj.m_Points[index].GetY(), (double) obj.m_Points[index].GetZ());
        Brep.Face[] faces = new Brep.Face[obj.m_Polys.Count];
        for (int polyIndex = 0; polyIndex < obj.m_Polys.Count; ++polyIndex)
        {
          Brep.OrientedEdge[] orientedEdges = new Brep.OrientedEdge[obj.m_Polys[polyIndex].m_Edges.Count];
          for (int polyEdgeIndex = 0; polyEdgeIndex < obj.m_Polys[polyIndex].m_Edges.Count; ++polyEdgeIndex)
          {
            int edgeIdx = -1;
            // GetEdgeSense gives the index in edges and whether the polygon walks the edge in its
            // stored direction (true) or reversed; GetEdges holds every polygon edge, so a match
            // is always found.
            bool sense = this.GetEdgeSense(edges, obj.m_Polys[polyIndex].m_Edges[polyEdgeIndex].mStart, obj.m_Polys[polyIndex].m_Edges[polyEdgeIndex].mEnd, ref edgeIdx);
            orientedEdges[polyEdgeIndex] = new Brep.OrientedEdge(edgeIdx, sense);
          }
          Brep.Loop loop = new Brep.Loop(orientedEdges);
          // Three points at least 0.01 apart are collected from the start points of the polygon's
          // edges, so coincident points do not define the plane. E.g. if edges 0 and 1 start at
          // the same spot, the second point comes from edge 2 and the search for the third begins
          // at edge 3.
          devDept.Geometry.Point3D firstPoint = this.GetPoint3D(obj.m_Points[obj.m_Polys[polyIndex].m_Edges[0].mStart]);
          int pointEdgeIndex = 1;
          devDept.Geometry.Point3D secondPoint;
          for (secondPoint = this.GetPoint3D(obj.m_Points[obj.m_Polys[polyIndex].m_Edges[pointEdgeIndex].mStart]); firstPoint.DistanceTo(secondPoint) < 0.01; secondPoint = this.GetPoint3D(obj.m_Points[obj.m_Polys[polyIndex].m_Edges[pointEdgeIndex].mStart]))
            ++pointEdgeIndex;
          devDept.Geometry.Point3D thirdPoint;
          // The pre-increment starts the third point one edge past the second. A polygon without
          // enough distinct points runs past its edge list, and the exception makes the method
          // return null.
          for (thirdPoint = this.GetPoint3D(obj.m_Points[obj.m_Polys[polyIndex].m_Edges[++pointEdgeIndex].mStart]); secondPoint.DistanceTo(thirdPoint) < 0.01; thirdPoint = this.GetPoint3D(obj.m_Points[obj.m_Polys[polyIndex].m_Edges[pointEdgeIndex].mStart]))
            ++pointEdgeIndex;
          devDept.Geometry.Point3D planeOrigin = this.GetPoint3D(obj.m_Points[obj.m_Polys[polyIndex].m_Edges[0].mStart]);
          // Every face is planar, with its origin at the first edge's start point and its
          // orientation derived from the three distinct points; true is passed as the face's sense
          // flag.
          faces[polyIndex] = new Brep.Face((AnalyticSurf) new PlanarSurf(planeOrigin, new devDept.Geometry.Vector3D(firstPoint, secondPoint, thirdPoint), new devDept.Geometry.Vector3D(), 0), loop, true);
        }
        devDept.Geometry.Point3D[] localVertices = localVertexs;
        Brep.Face[][] facesVoids = (Brep.Face[][]) null;
        double tolerance = 0.001;
        // No voids; the 0.001 tolerance is for the B-rep, while Regen uses 0.01.
        Brep brep = new Brep(localVertices, edges, faces, facesVoids, false, tolerance);
        brep.Regen(0.01);
        return brep.ConvertToSolid();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return (devDept.Eyeshot.Entities.Solid) null;
    }

    /// <summary>
    /// Collects each undirected edge once, in the order first met over all polygons, with a
    /// straight Line between its two points. The edge between 3 and 5 is stored once even if a
    /// later polygon walks it as 5 to 3. Returns null on exception, which then ends
    /// GetSolidFromAreaSolid in its catch.
    /// </summary>
    private Brep.Edge[] GetEdges(CAreaObjNemeW obj)
    {
      try
      {
        List<Brep.Edge> edgeList = new List<Brep.Edge>();
        for (int polyIndex = 0; polyIndex < obj.m_Polys.Count; ++polyIndex)
        {
          for (int edgeIndex = 0; edgeIndex < obj.m_Polys[polyIndex].m_Edges.Count; ++edgeIndex)
          {
            CAreaEdgeNemeW edge = obj.m_Polys[polyIndex].m_Edges[edgeIndex];
            if (!this.IsEdgeInList(edgeList, edge.mStart, edge.mEnd))
              edgeList.Add(new Brep.Edge((ICurve) new Line(this.GetPoint3D(obj.m_Points[edge.mStart]), this.GetPoint3D(obj.m_Points[edge.mEnd])), edge.mStart, edge.mEnd));
          }
        }
        return edgeList.ToArray();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return (Brep.Edge[]) null;
    }

    /// <summary>
    /// Lists undirected edges as (start, end) pairs, grouped by start point index: point 0's
    /// outgoing edges come first, then point 1's, and so on. An edge walked both ways is kept in
    /// the direction met first in that scan.
    /// </summary>
    private List<KeyValuePair<int, int>> GetEdgesList(CAreaObjNemeW obj)
    {
      try
      {
        List<KeyValuePair<int, int>> keyValuePairList = new List<KeyValuePair<int, int>>();
        for (int pointIndex = 0; pointIndex < obj.m_Points.Count; ++pointIndex)
        {
          for (int polyIndex = 0; polyIndex < obj.m_Polys.Count; ++polyIndex)
          {
            for (int edgeIndex = 0; edgeIndex < obj.m_Polys[polyIndex].m_Edges.Count; ++edgeIndex)
            {
              CAreaEdgeNemeW edge = obj.m_Polys[polyIndex].m_Edges[edgeIndex];
              if (edge.mStart == pointIndex && !this.IsEdgeInList(keyValuePairList, edge.mStart, edge.mEnd))
                keyValuePairList.Add(new KeyValuePair<int, int>(edge.mStart, edge.mEnd));
            }
          }
        }
        return keyValuePairList;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return (List<KeyValuePair<int, int>>) null;
    }

    /// <summary>
    /// Builds Solid.EdgeData for each pair in theEdges, with a zero placeholder at position 0, so
    /// edge references are 1-based and signed (a negative value means reversed). For each edge, the
    /// first polygon holding it fills PreviousEdge/PreviousFace and the next polygon after that
    /// fills NextEdge/NextFace, with faces 1-based. An edge found in only one polygon keeps the 0
    /// next values.
    /// </summary>
    private devDept.Eyeshot.Entities.Solid.EdgeData[] GetEdgeDatas(CAreaObjNemeW obj, List<KeyValuePair<int, int>> theEdges)
    {
      try
      {
        List<devDept.Eyeshot.Entities.Solid.EdgeData> edgeDataList = new List<devDept.Eyeshot.Entities.Solid.EdgeData>();
        edgeDataList.Add(new devDept.Eyeshot.Entities.Solid.EdgeData(0, 0, 0, 0, 0, 0, 0, 0));
        foreach (KeyValuePair<int, int> edge in theEdges)
        {
          int signedPolyEdgeIdx = 0;
          int index;
          // The empty-bodied for advances index to the first polygon holding the edge in either
          // direction; GetEdgeIdx returns the edge's position, negated when it is reversed.
          for (index = 0; index < obj.m_Polys.Count && !this.GetEdgeIdx(obj.m_Polys[index], edge.Key, edge.Value, ref signedPolyEdgeIdx); ++index)
            ;
          devDept.Eyeshot.Entities.Solid.EdgeData edgeData = new devDept.Eyeshot.Entities.Solid.EdgeData(edge.Key, edge.Value, 1, 0, 0, 0, 0, 0);
          if (index < obj.m_Polys.Count)
          {
            int polyEdgeIdx = Math.Abs(signedPolyEdgeIdx);
            CAreaEdgeNemeW previousEdge = this.GetEdgeBefore(obj.m_Polys[index], polyEdgeIdx, edge.Key);
            int neighbourIdx = this.GetEdgeIdx(theEdges, previousEdge.mStart, previousEdge.mEnd, false);
            // The list index is shifted by 1 to skip the placeholder entry, e.g. a neighbour at
            // list index 2 becomes reference 3, made negative when the edge's start is not the
            // neighbour's start.
            int neighbourRef = Math.Abs(neighbourIdx) + 1;
            if (edge.Key != previousEdge.mStart)
              neighbourRef = -neighbourRef;
            edgeData.PreviousEdge = neighbourRef;
            edgeData.PreviousFace = index + 1;
            // The search for the second face resumes after the first one, so the same polygon is
            // never used for both sides.
            ++index;
          }
          while (index < obj.m_Polys.Count && !this.GetEdgeIdx(obj.m_Polys[index], edge.Key, edge.Value, ref signedPolyEdgeIdx))
            ++index;
          if (index < obj.m_Polys.Count)
          {
            int polyEdgeIdx = Math.Abs(signedPolyEdgeIdx);
            CAreaEdgeNemeW nextEdge = this.GetEdgeNext(obj.m_Polys[index], polyEdgeIdx, edge.Value);
            int neighbourIdx = this.GetEdgeIdx(theEdges, nextEdge.mStart, nextEdge.mEnd, false);
            int neighbourRef = Math.Abs(neighbourIdx) + 1;
            if (edge.Value != nextEdge.mStart)
              neighbourRef = -neighbourRef;
            edgeData.NextEdge = neighbourRef;
            edgeData.NextFace = index + 1;
          }
          edgeDataList.Add(edgeData);
        }
        return edgeDataList.ToArray();
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return (devDept.Eyeshot.Entities.Solid.EdgeData[]) null;
    }

    /// <summary>
    /// Gives the neighbouring edge of a closed polygon at pointIdx, wrapping around the ends. If
    /// edge edgeIdx starts at pointIdx, the edge before it is returned, otherwise the edge after
    /// it. E.g. with 4 edges, edgeIdx 0 starting at the point gives edge 3, and edgeIdx 3 ending
    /// there gives edge 0.
    /// </summary>
    private CAreaEdgeNemeW GetEdgeBefore(CAreaPolygonNemeW poly, int edgeIdx, int pointIdx)
    {
      if (poly.m_Edges[edgeIdx].mStart == pointIdx)
      {
        if (edgeIdx == 0)
          edgeIdx = poly.m_Edges.Count - 1;
        else
          --edgeIdx;
      }
      else if (edgeIdx == poly.m_Edges.Count - 1)
        edgeIdx = 0;
      else
        ++edgeIdx;
      return poly.m_Edges[edgeIdx];
    }

    /// <summary>
    /// Mirror of GetEdgeBefore for the far end. If edge edgeIdx ends at pointIdx, the following
    /// edge is returned (wrapping from last to 0), otherwise the preceding one (wrapping from 0 to
    /// last).
    /// </summary>
    private CAreaEdgeNemeW GetEdgeNext(CAreaPolygonNemeW poly, int edgeIdx, int pointIdx)
    {
      if (poly.m_Edges[edgeIdx].mEnd == pointIdx)
      {
        if (edgeIdx == poly.m_Edges.Count - 1)
          edgeIdx = 0;
        else
          ++edgeIdx;
      }
      else if (edgeIdx == 0)
        edgeIdx = poly.m_Edges.Count - 1;
      else
        --edgeIdx;
      return poly.m_Edges[edgeIdx];
    }

    /// <summary>
    /// True when the pair (start, end) is in the list in either direction.
    /// </summary>
    private bool IsOrientedEdgeInList(List<KeyValuePair<int, int>> edges, int start, int end)
    {
      foreach (KeyValuePair<int, int> edge in edges)
      {
        if (edge.Key == start && edge.Value == end || edge.Key == end && edge.Value == start)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Finds the polygon edge joining start and end and returns true. idx is its position, or the
    /// negated position when the edge runs end to start. A reversed match at position 0 yields idx
    /// 0, the same as a forward one.
    /// </summary>
    private bool GetEdgeIdx(CAreaPolygonNemeW poly, int start, int end, ref int idx)
    {
      for (int index = 0; index < poly.m_Edges.Count; ++index)
      {
        if (poly.m_Edges[index].mStart == start && poly.m_Edges[index].mEnd == end)
        {
          idx = index;
          return true;
        }
        if (poly.m_Edges[index].mStart == end && poly.m_Edges[index].mEnd == start)
        {
          idx = -index;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Undirected membership test on B-rep edges, used by GetEdges to keep each edge once.
    /// </summary>
    private bool IsEdgeInList(List<Brep.Edge> edges, int start, int end)
    {
      foreach (Brep.Edge edge in edges)
      {
        if (edge.StartPointIndex == start && edge.EndPointIndex == end || edge.StartPointIndex == end && edge.EndPointIndex == start)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Undirected membership test on (start, end) pairs, used by GetEdgesList.
    /// </summary>
    private bool IsEdgeInList(List<KeyValuePair<int, int>> edges, int start, int end)
    {
      foreach (KeyValuePair<int, int> edge in edges)
      {
        if (edge.Key == start && edge.Value == end || edge.Key == end && edge.Value == start)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Returns the 0-based position of the pair, negated when stored reversed, or 1-based with
    /// withAdding. E.g. (5,3) stored as (3,5) at position 2 gives -2, or -3 with adding. Not found
    /// returns 0, which cannot be told apart from a match at position 0 without adding.
    /// </summary>
    private int GetEdgeIdx(List<KeyValuePair<int, int>> edges, int start, int end, bool withAdding)
    {
      int index = -1;
      foreach (KeyValuePair<int, int> edge in edges)
      {
        ++index;
        if (edge.Key == start && edge.Value == end)
        {
          if (withAdding)
            ++index;
          return index;
        }
        if (edge.Key == end && edge.Value == start)
        {
          if (withAdding)
            ++index;
          return -index;
        }
      }
      return 0;
    }

    /// <summary>
    /// Sets edgeIdx to the matching edge's array position and returns true for same direction or
    /// false for reversed. Without a match it returns true with edgeIdx left at the last position.
    /// </summary>
    private bool GetEdgeSense(Brep.Edge[] edges, int start, int end, ref int edgeIdx)
    {
      edgeIdx = -1;
      foreach (Brep.Edge edge in edges)
      {
        ++edgeIdx;
        if (edge.StartPointIndex == start && edge.EndPointIndex == end)
          return true;
        if (edge.EndPointIndex == start && edge.StartPointIndex == end)
          return false;
      }
      return true;
    }

    private devDept.Geometry.Point3D GetPoint3D(Point3 p)
    {
      return new devDept.Geometry.Point3D((double) p.GetX(), (double) p.GetY(), (double) p.GetZ());
    }

    private VecXYZ GetVecXYZ(devDept.Geometry.Point3D p)
    {
      return new VecXYZ(p.X, p.Y, p.Z);
    }

    private void BtnClipBoard_Click(object sender, EventArgs e)
    {
      try
      {
        // Renders off-screen at twice the viewport's width and height for a sharper clipboard
        // image, e.g. 515x340 gives 1030x680.
        Bitmap bitmap = this.viewPort.RenderToBitmap(new Size(this.viewPort.Size.Width * 2, this.viewPort.Size.Height * 2));
        if (bitmap == null)
          return;
        Clipboard.SetImage((Image) bitmap);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// The chosen combo item's text is both the SaveFileDialog filter and the key that picks the
    /// writer. An unknown text falls back to WebGL (0), and nothing happens without a selection.
    /// </summary>
    private void btnExport_Click(object sender, EventArgs e)
    {
      try
      {
        ComboItem selectedItem = this.comboBoxEx1.SelectedItem as ComboItem;
        if (selectedItem == null)
          return;
        using (SaveFileDialog saveFileDialog = new SaveFileDialog())
        {
          saveFileDialog.ShowHelp = true;
          saveFileDialog.Filter = selectedItem.Text;
          switch (selectedItem.Text)
          {
            case "WebGL (*.html)|*.html":
              this.DoExport(0, saveFileDialog);
              break;
            case "Image (*.bmp)|*.bmp":
              this.DoExport(1, saveFileDialog);
              break;
            case "3D-PDF (*.pdf)|*.pdf":
              this.DoExport(2, saveFileDialog);
              break;
            case "STL (*.stl)|*.stl":
              this.DoExport(3, saveFileDialog);
              break;
            case "DXF (*.dxf)|*.dxf":
              this.DoExport(4, saveFileDialog);
              break;
            case "STP (*.stp)|*.stp":
              this.DoExport(5, saveFileDialog);
              break;
            case "IGES (*.igs)|*.igs":
              this.DoExport(6, saveFileDialog);
              break;
            case "DWG (*.dwg)|*.dwg":
              this.DoExport(7, saveFileDialog);
              break;
            default:
              this.DoExport(0, saveFileDialog);
              break;
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Returns an unstarted task (the caller starts it) that merges meshes sharing a MaterialName
    /// into one mesh, to reduce the count written on export. The input list is consumed: it ends
    /// empty, and the result holds each non-mesh entity plus one merged mesh per material, in
    /// first-seen order.
    /// </summary>
    private Task<List<Entity>> TaskDoMerge(List<Entity> editableEntitesBackup)
    {
      return new Task<List<Entity>>((Func<List<Entity>>) (() =>
      {
        List<Entity> entityList = new List<Entity>();
        // As in CreateSolids, index stays 0 and each pass removes the head, so the loop runs until
        // the list is empty.
        for (int headIndex = 0; headIndex < editableEntitesBackup.Count; --headIndex, ++headIndex)
        {
          if (editableEntitesBackup[headIndex] is Mesh mesh)
          {
            // The scan starts at 1, past the head; each match is merged into the head and removed,
            // and the index is stepped back so the element that shifted into its slot is not
            // skipped.
            for (int otherIndex = 1; otherIndex < editableEntitesBackup.Count; ++otherIndex)
            {
              if (editableEntitesBackup[otherIndex] is Mesh target && mesh.MaterialName == target.MaterialName)
              {
                mesh.MergeWith(target, true, true);
                editableEntitesBackup.RemoveAt(otherIndex);
                --otherIndex;
              }
            }
            entityList.Add((Entity) mesh);
          }
          else
            entityList.Add(editableEntitesBackup[headIndex]);
          editableEntitesBackup.RemoveAt(headIndex);
        }
        return entityList;
      }));
    }

    /// <summary>
    /// Exports with the viewport temporarily holding only merged copies of the visible entities.
    /// Full clones of every entity (with cloned EntityData) are taken first, and after the dialog
    /// the viewport is always rebuilt from them, whether the user saved or cancelled. The merge
    /// task runs while the save dialog is open.
    /// </summary>
    private void DoExport(int input, SaveFileDialog saveFileDialog)
    {
      List<Entity> sceneClones = new List<Entity>();
      List<Entity> visibleClones = new List<Entity>();
      foreach (Entity entity in (EyeshotCollection<Entity>) this.viewPort.Entities)
      {
        EntityData es = EntityData.Clone((EntityData) entity.EntityData);
        Entity clone = (Entity) entity.Clone();
        clone.EntityData = (object) es;
        sceneClones.Add(clone);
        if (entity.Visible)
          visibleClones.Add((Entity) entity.Clone());
      }
      Task<List<Entity>> task = this.TaskDoMerge(visibleClones);
      task.Start();
      bool saved = false;
      saveFileDialog.SupportMultiDottedExtensions = true;
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        saved = true;
        // The task is awaited only after OK, so the merge is not awaited when the user cancels.
        task.Wait();
        List<Entity> result = task.Result;
        this.viewPort.Entities.Clear();
        this.viewPort.Entities.AddRange((IEnumerable<Entity>) result);
        // The extension is the text after the filter's last dot. E.g. "STL (*.stl)|*.stl" gives
        // "stl", so "model" becomes "model.stl" and "model." loses its trailing dot first. The
        // comparison ignores case, so "MODEL.STL" is kept unchanged.
        string[] filterParts = saveFileDialog.Filter.Split('.');
        string path = saveFileDialog.FileName;
        if (!path.ToUpper().EndsWith(filterParts[filterParts.Length - 1].ToUpper()))
        {
          path = path.TrimEnd('.');
          path += ".";
          path += filterParts[filterParts.Length - 1];
        }
        switch (input)
        {
          case 0:
            // The WebGL writer also takes a fallback material and the web.html template from
            // Globals.standardPath.
            new WriteWebGL(new WriteParamsWithMaterials((devDept.Eyeshot.Environment) this.viewPort, false), new Material("testmat", Color.Blue), path, new Color?(), Globals.standardPath + "web.html").DoWork();
            break;
          case 1:
            // The image export, like the clipboard button, renders at twice the viewport size.
            Bitmap bitmap = this.viewPort.RenderToBitmap(new Size(this.viewPort.Size.Width * 2, this.viewPort.Size.Height * 2));
            if (bitmap != null)
            {
              bitmap.Save(path);
              break;
            }
            break;
          case 2:
            new Write3DPDF(new Write3DPdfParams(this.viewPort), path).DoWork();
            break;
          case 3:
            new WriteSTL(new WriteParams((devDept.Eyeshot.Environment) this.viewPort, false), path, false).DoWork();
            break;
          case 4:
            new WriteAutodesk(new WriteAutodeskParams(this.viewPort), path).DoWork();
            break;
          case 5:
            new WriteSTEP(new WriteParamsWithUnits((devDept.Eyeshot.Environment) this.viewPort, false), path).DoWork();
            break;
          case 6:
            new WriteIGES(new WriteParamsWithUnits((devDept.Eyeshot.Environment) this.viewPort, false), path).DoWork();
            break;
          case 7:
            new WriteAutodesk(new WriteAutodeskParams(this.viewPort)
            {
              Format = WriteAutodesk.formatType.DWG
            }, path).DoWork();
            break;
        }
        // The merged entities and their source clones are disposed once written; the scene clones
        // are kept, because they are re-added below.
        result.ForEach((Action<Entity>) (e => e.Dispose()));
        visibleClones.ForEach((Action<Entity>) (e => e.Dispose()));
      }
      // The viewport is restored from the clones, so the original entity objects are dropped and
      // later visibility changes act on the clones.
      this.viewPort.Entities.Clear();
      sceneClones.ForEach((Action<Entity>) (f => this.viewPort.Entities.Add(f)));
      this.viewPort.Refresh();
      if (!saved)
        return;
      MessageBoxEx.Show(this.mPlugin.ResMan.GetString("ExportEnd"));
    }

    /// <summary>
    /// Recursively adds one checkable node per client of startId, with the tree id as its Tag. A
    /// client whose name contains "Markierung" or "CNC" is skipped together with its whole subtree.
    /// </summary>
    private void FillDlgTree(int startId, DevComponents.AdvTree.Node node)
    {
      NCTreeStructW tree = this.mPlugin.Raltalia.getNCTreeStruct;
      tree.NODE_SetCurrent(startId);
      int clientCount = tree.NODE_ClientGetCnt();
      for (int index = 0; index < clientCount; ++index)
      {
        // The recursion below changes the current node, so startId is selected again before each
        // NODE_ClientGetID.
        tree.NODE_SetCurrent(startId);
        int idFromIndex = tree.NODE_ClientGetID(index);
        tree.NODE_SetCurrent(idFromIndex);
        if (!tree.NODE_GetName().Contains("Markierung") && !tree.NODE_GetName().Contains("CNC"))
        {
          DevComponents.AdvTree.Node childNode = new DevComponents.AdvTree.Node(tree.NODE_GetName());
          childNode.Tag = (object) idFromIndex;
          childNode.CheckBoxVisible = true;
          node.Nodes.Add(childNode);
          this.FillDlgTree(idFromIndex, childNode);
        }
      }
    }

    /// <summary>
    /// Searches only the direct children of parentNode for an exact, case-sensitive text match;
    /// returns null if none match.
    /// </summary>
    private DevComponents.AdvTree.Node FindNodeWithName(
      DevComponents.AdvTree.Node parentNode,
      string name)
    {
      List<DevComponents.AdvTree.Node> nodes = new List<DevComponents.AdvTree.Node>();
      foreach (DevComponents.AdvTree.Node node in (CollectionBase) parentNode.Nodes)
        nodes.Add(node);
      return nodes.Find((n => n.Text.Equals(name)));
    }

    /// <summary>
    /// Builds the grouped view. Root 0 "Projekt" holds buildings and their sections, and root 1
    /// "Filter" holds part groups by machine number. advTree1_AfterCheck reads Nodes[1] and
    /// ObjectsSectionIsActivated searches Nodes[0], so this order must stay.
    /// </summary>
    private void FillSimpView()
    {
      this.advTree1.Nodes.Clear();
      DevComponents.AdvTree.Node ownerNode = new DevComponents.AdvTree.Node("Projekt", DevComponents.AdvTree.NodeStyles.Cyan);
      ownerNode.Tag = (object) -1;
      DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node("Filter", DevComponents.AdvTree.NodeStyles.Cyan);
      ownerNode.Tag = (object) -1;
      this.AddDefaultNodeBuilding(ownerNode);
      this.AddDefaultNodeFilter(node);
      this.advTree1.Nodes.Add(ownerNode);
      this.advTree1.Nodes.Add(node);
    }

    /// <summary>
    /// Adds each building (machine number 80001 in the tree) with its sections (80002) beneath, all
    /// checked. Building nodes are tagged -1, so GetCheckedItems ignores them, while section nodes
    /// carry their id, which ObjectsSectionIsActivated looks up.
    /// </summary>
    private void AddDefaultNodeBuilding(DevComponents.AdvTree.Node defaultNodeBuilding)
    {
      longArrayW buildingIds = this.mTree.BOUGH_GetTreeIDArray(0, 80001, 80001);
      for (int buildingIndex = 0; buildingIndex < buildingIds.Count; ++buildingIndex)
      {
        int id = buildingIds.ItemVal(buildingIndex);
        this.mTree.NODE_SetCurrent(id);
        DevComponents.AdvTree.Node buildingNode = this.GenerateNodeAndEnableCheckBox(this.mTree.NODE_GetName());
        buildingNode.Checked = true;
        buildingNode.Tag = (object) -1;
        longArrayW sectionIds = this.mTree.BOUGH_GetTreeIDArray(id, 80002, 80002);
        for (int sectionIndex = 0; sectionIndex < sectionIds.Count; ++sectionIndex)
        {
          int sectionId = sectionIds.ItemVal(sectionIndex);
          this.mTree.NODE_SetCurrent(sectionId);
          DevComponents.AdvTree.Node node = this.GenerateNodeAndEnableCheckBox(this.mTree.NODE_GetName());
          node.Checked = true;
          node.Tag = (object) sectionId;
          node.Tooltip = sectionId.ToString() ?? "";
          buildingNode.Nodes.Add(node);
        }
        defaultNodeBuilding.Nodes.Add(buildingNode);
      }
    }

    /// <summary>
    /// Adds one group per machine number found in the tree, except the five listed here. Each group
    /// is named after its first part and lists at most 20 parts. A group is left out if any listed
    /// part has a plate thickness of zero or less.
    /// </summary>
    private void AddDefaultNodeFilter(DevComponents.AdvTree.Node defaultNodeFilter)
    {
      foreach (int machineNumber in this.BuildFilter(new int[5]
      {
        100,
        70002,
        80121,
        41010,
        80301
      }).mArray)
      {
        longArrayW ids = this.mTree.BOUGH_GetTreeIDArray(0, machineNumber, machineNumber);
        if (ids.Count != 0)
        {
          int firstId = ids.ItemVal(0);
          this.mTree.NODE_SetCurrent(firstId);
          DevComponents.AdvTree.Node groupNode = new DevComponents.AdvTree.Node(this.mTree.NODE_GetName());
          groupNode.CheckBoxVisible = true;
          groupNode.Checked = true;
          DevComponents.AdvTree.Node group = groupNode;
          string[] tooltipParts = new string[5]
          {
            "Insgesamt ",
            null,
            null,
            null,
            null
          };
          int countIndex = 1;
          string countText = ids.Count.ToString();
          tooltipParts[countIndex] = countText;
          tooltipParts[2] = " Vorkommen! ( MACHINE: ";
          string machineText = machineNumber.ToString();
          tooltipParts[3] = machineText;
          tooltipParts[4] = " )";
          string tooltip = string.Concat(tooltipParts);
          group.Tooltip = tooltip;
          groupNode.Tag = (object) -1;
          bool skipGroup = false;
          // With 35 parts, 20 part nodes are listed, plus an "AndMore" node showing 15. The group
          // Tag then becomes the int array of the ids from position 19 onward (16 ids), so
          // checking the group makes those ids visible.
          for (int idIndex = 0; idIndex < (ids.Count > 20 ? 20 : ids.Count); ++idIndex)
          {
            int partId = ids.ItemVal(idIndex);
            this.mTree.NODE_SetAsCurrent(partId);
            // A non-positive thickness marks the whole group to be skipped, but the loop still
            // runs and builds the other part nodes.
            if (this.mTree.PLATE_GetThickness(partId) <= 0.0)
            {
              skipGroup = true;
            }
            else
            {
              Line3DSolidObjW line3D = this.mTree.SOLID_GetLine3D(0);
              int symbol3DLines = this.mTree.NODE_GetCntSymbol3DLines();
              string partName = this.mTree.NODE_GetName();
              int partMachineNumber = this.mTree.NODE_GetMachineNumber();
              // The part's building (80001) and section (80002) names are read by making each
              // parent current in turn, for the part tooltip.
              this.mTree.NODE_SetCurrent(this.mTree.NODE_FindParent(partId, 80001));
              string buildingName = this.mTree.NODE_GetName();
              this.mTree.NODE_SetCurrent(partId);
              this.mTree.NODE_SetCurrent(this.mTree.NODE_FindParent(partId, 80002));
              string sectionName = this.mTree.NODE_GetName();
              DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node(partName);
              node.CheckBoxVisible = true;
              node.Checked = true;
              node.Tag = (object) partId;
              // The group tooltip gets the type suffix of the last part listed, at index 19 or at
              // the last id.
              if (idIndex == 19 || idIndex == ids.Count - 1)
                group.Tooltip = group.Tooltip + " " + this.GetTypeSuffix(line3D != null, symbol3DLines != 0);
              node.Tooltip = this.mPlugin.ResMan.GetString("PartOf") + " " + buildingName + " ( " + sectionName + " ) , ( ID: " + partId.ToString() + " | " + this.mPlugin.ResMan.GetString("MACHINE") + ": " + partMachineNumber.ToString() + " ) [" + group.Text.ToUpper() + "] " + this.GetTypeSuffix(line3D != null, symbol3DLines != 0);
              group.Nodes.Add(node);
              if (ids.Count > 20 && idIndex == 19)
              {
                DevComponents.AdvTree.Node moreNode = new DevComponents.AdvTree.Node(string.Format(this.mPlugin.ResMan.GetString("AndMore"), (object) (ids.Count - (idIndex + 1))));
                moreNode.CheckBoxVisible = true;
                group.Nodes.Add(moreNode);
                List<int> intList = new List<int>();
                for (int restIndex = idIndex; restIndex < ids.Count; ++restIndex)
                  intList.Add(ids.ItemVal(restIndex));
                group.Tag = (object) intList.ToArray();
              }
            }
          }
          if (!skipGroup)
            defaultNodeFilter.Nodes.Add(group);
        }
      }
    }

    /// <summary>
    /// The line flag wins over the symbol flag; with neither set, the suffix is "[OBJEKT]".
    /// </summary>
    private string GetTypeSuffix(bool line, bool symbol)
    {
      if (line)
        return "[LINE]";
      return symbol ? "[SYMBOL]" : "[OBJEKT]";
    }

    /// <summary>
    /// Collects each distinct machine number among the component nodes of node 0, in first-seen
    /// order, then removes the given exceptions.
    /// </summary>
    private longArrayW BuildFilter(int[] exceptions)
    {
      longArrayW filterIds = new longArrayW();
      this.mTree.BOUGH_GetComNodeIDs(0).mArray.ForEach((Action<int>) (i =>
      {
        int machineNumber = this.mTree.NODE_GetMachineNumber(i);
        if (filterIds.Contains(machineNumber))
          return;
        filterIds.Add(machineNumber);
      }));
      foreach (int exceptionNumber in exceptions)
        filterIds.mArray.Remove(exceptionNumber);
      return filterIds;
    }

    private DevComponents.AdvTree.Node GenerateNodeAndEnableCheckBox(
      string nodeText)
    {
      return new DevComponents.AdvTree.Node(nodeText)
      {
        CheckBoxVisible = true
      };
    }

    /// <summary>
    /// Appends every descendant id of startId in depth-first pre-order; startId itself is not
    /// added. The current node is re-selected before each client lookup because the recursion moves
    /// it.
    /// </summary>
    private void GetChilds(int startId, ref List<int> list)
    {
      NCTreeStructW ncTreeStructW = this.mPlugin.Raltalia.getNCTreeStruct;
      ncTreeStructW.NODE_SetCurrent(startId);
      int clientCount = ncTreeStructW.NODE_ClientGetCnt();
      for (int index = 0; index < clientCount; ++index)
      {
        ncTreeStructW.NODE_SetCurrent(startId);
        int id = ncTreeStructW.NODE_ClientGetID(index);
        ncTreeStructW.NODE_SetCurrent(id);
        list.Add(id);
        this.GetChilds(id, ref list);
      }
    }

    /// <summary>
    /// Toggles the visibility of each entity whose EntityData name is "Sparren".
    /// </summary>
    private void TestHide()
    {
      foreach (Entity entity in this.viewPort.Entities.Cast<Mesh>().ToList<Mesh>())
      {
        if (((EntityData) entity.EntityData).mName == "Sparren")
          entity.Visible = !entity.Visible;
      }
    }

    private void advTree1_SelectionChanged(object sender, EventArgs e)
    {
    }

    private void buttonX1_Click(object sender, EventArgs e)
    {
      this.TestHide();
    }

    private void advTree1_MouseClick(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// Tree-view visibility: everything is hidden, then entities whose mID is a checked id under
    /// root 0 are shown if their section is checked. Text stays hidden while cbShowPosNums is
    /// unchecked. The view is reset to axonometric afterwards.
    /// </summary>
    private void OnlyShowSelected()
    {
      List<int> checkedIds;
      List<Entity> entities;
      foreach (Entity entity in this.viewPort.Entities.Cast<Entity>().ToList<Entity>())
      {
        entity.Visible = false;
      }
      checkedIds = new List<int>();
      this.GetCheckedItems(this.advTree1.Nodes[0], ref checkedIds);
      entities = this.viewPort.Entities.Cast<Entity>().ToList<Entity>();
      using (List<int>.Enumerator enumerator = checkedIds.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          int id = enumerator.Current;
          List<Entity> entlist = new List<Entity>();
          entities.ForEach((Action<Entity>) (m =>
          {
            EntityData entityData = (EntityData) m.EntityData;
            if (entityData == null || entityData.mID != id)
              return;
            entlist.Add(m);
          }));
          if (entlist.Count != 0)
            entlist.ForEach((Action<Entity>) (o =>
            {
              if (o is devDept.Eyeshot.Entities.Text && !this.cbShowPosNums.Checked)
                o.Visible = false;
              else
                o.Visible = this.ObjectsSectionIsActivated(id);
            }));
        }
      }
      this.viewPort.SetView(viewType.Axonometric);
      this.viewPort.Refresh();
    }

    /// <summary>
    /// Collects ids from checked nodes anywhere below currentNode. An int Tag counts unless it is
    /// -1, and an int[] Tag adds all its ids. Unchecked nodes are still descended, so a checked
    /// child under an unchecked parent is included.
    /// </summary>
    private void GetCheckedItems(DevComponents.AdvTree.Node currentNode, ref List<int> list)
    {
      foreach (DevComponents.AdvTree.Node node in (CollectionBase) currentNode.Nodes)
      {
        if (node.Tag != null)
        {
          if (node.Tag is int)
          {
            if ((int) node.Tag != -1 && node.Checked)
              list.Add((int) node.Tag);
          }
          else if (node.Tag is int[] && node.Checked)
            list.AddRange((IEnumerable<int>) (int[]) node.Tag);
        }
        this.GetCheckedItems(node, ref list);
      }
    }

    /// <summary>
    /// Sets the check state of every descendant, depth first.
    /// </summary>
    private void SelectChildsRec(DevComponents.AdvTree.Node currentNode, bool setChecked)
    {
      int count = ((CollectionBase) currentNode.Nodes).Count;
      for (int index = 0; index < count; ++index)
      {
        DevComponents.AdvTree.Node node = currentNode.Nodes[index];
        node.Checked = setChecked;
        this.SelectChildsRec(node, setChecked);
      }
    }

    /// <summary>
    /// The AfterCheck handler is detached during the cascade, so each programmatic check does not
    /// rebuild visibility, and attached again afterwards.
    /// </summary>
    private void SelectChilds(DevComponents.AdvTree.Node currentNode, bool setChecked)
    {
      this.advTree1.AfterCheck -= new AdvTreeCellEventHandler(this.advTree1_AfterCheck);
      this.SelectChildsRec(currentNode, setChecked);
      this.advTree1.AfterCheck += new AdvTreeCellEventHandler(this.advTree1_AfterCheck);
    }

    /// <summary>
    /// True only when the node of the id's section (parent with machine number 80002) is found
    /// under root 0 and is checked; a section missing from the tree hides the entity.
    /// </summary>
    private bool ObjectsSectionIsActivated(int id)
    {
      this.mTree.NODE_SetCurrent(id);
      int sectionId = this.mTree.NODE_FindParent(id, 80002);
      this.mTree.NODE_SetCurrent(sectionId);
      DevComponents.AdvTree.Node output;
      this.FindInTree(this.advTree1.Nodes[0], sectionId, out output);
      if (output == null)
        return false;
      return output.Checked;
    }

    /// <summary>
    /// Depth-first search for the first node whose int Tag equals id; output is null when none
    /// matches.
    /// </summary>
    private bool FindInTree(DevComponents.AdvTree.Node startNode, int id, out DevComponents.AdvTree.Node output)
    {
      output = (DevComponents.AdvTree.Node) null;
      foreach (DevComponents.AdvTree.Node node in (CollectionBase) startNode.Nodes)
      {
        if (node.Tag is int && (int) node.Tag == id)
        {
          output = node;
          return true;
        }
        if (this.FindInTree(node, id, out output))
          return true;
      }
      return false;
    }

    /// <summary>
    /// In the grouped view, visibility is driven by the "Filter" branch and limited by the checked
    /// sections. In the tree view, it is driven by the checked ids under "Projekt". In both cases
    /// the checked node's children follow its check state first.
    /// </summary>
    private void advTree1_AfterCheck(object sender, AdvTreeCellEventArgs e)
    {
      try
      {
        if (this.radioButton1.Checked)
        {
          // e is null when cbShow_CheckedChanged calls in, and then no cascade happens; otherwise
          // the checked node's children take its check state.
          if (e != null)
            this.SelectChilds(e.Cell.Parent, e.Cell.Parent.Checked);
          foreach (Entity entity in this.viewPort.Entities.Cast<Entity>().ToList<Entity>())
          {
            entity.Visible = false;
          }
          List<int> checkedIds = new List<int>();
          // Only root 1 ("Filter") supplies ids here; root 0 only limits them through
          // ObjectsSectionIsActivated.
          this.GetCheckedItems(this.advTree1.Nodes[1], ref checkedIds);
          List<Entity> entities = this.viewPort.Entities.Cast<Entity>().ToList<Entity>();
          foreach (int id in checkedIds)
          {
            List<Entity> entlist = new List<Entity>();
            entities.ForEach((Action<Entity>) (m =>
            {
              EntityData entityData = (EntityData) m.EntityData;
              if (entityData == null || entityData.mID != id)
                return;
              entlist.Add(m);
            }));
            if (entlist.Count != 0)
              entlist.ForEach((Action<Entity>) (o =>
              {
                if (o is devDept.Eyeshot.Entities.Text && !this.cbShowPosNums.Checked)
                  o.Visible = false;
                else
                  o.Visible = this.ObjectsSectionIsActivated(id);
              }));
          }
          this.viewPort.SetView(viewType.Axonometric);
          this.viewPort.Refresh();
        }
        else
        {
          if (e != null)
            this.SelectChilds(e.Cell.Parent, e.Cell.Parent.Checked);
          this.OnlyShowSelected();
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// The other radio button is disabled during the rebuild; the handler runs only for the button
    /// becoming checked.
    /// </summary>
    private void radioButton1_CheckedChanged(object sender, EventArgs e)
    {
      if (!this.radioButton1.Checked)
        return;
      this.radioButton2.Enabled = false;
      this.FillSimpView();
      this.radioButton2.Enabled = true;
    }

    /// <summary>
    /// Builds the raw hierarchy from tree node 2 under a new "Projekt" root, replacing the grouped
    /// view.
    /// </summary>
    private void radioButton2_CheckedChanged(object sender, EventArgs e)
    {
      if (!this.radioButton2.Checked)
        return;
      this.radioButton1.Enabled = false;
      this.advTree1.Nodes.Clear();
      this.advTree1.Nodes.Add(new DevComponents.AdvTree.Node("Projekt"));
      this.FillDlgTree(2, this.advTree1.Nodes[0]);
      this.radioButton1.Enabled = true;
    }

    /// <summary>
    /// Re-applies visibility with the current check states, so labels show or hide when the box
    /// changes.
    /// </summary>
    private void cbShow_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        this.advTree1_AfterCheck((object) null, (AdvTreeCellEventArgs) null);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer setup. It configures the Eyeshot Model with its viewport, camera, toolbar, grid and
    /// render modes, fills the export combo with the eight format items, and lays out four group
    /// panels. It also wires the Load, button, tree, radio and checkbox handlers that the rest of
    /// the class relies on.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof (EyeShotViewerDlg));
      DisplayModeSettingsRendered displayModeSettingsRendered = new DisplayModeSettingsRendered(false, edgeColorMethodType.singleColor, Color.Black, 1f, 2f, silhouettesDrawingType.None, false, shadowType.RealisticReflectionsAndShadows, (Image) null, true, false, 0.3f, realisticShadowQualityType.VeryHigh);
      DisplayModeSettingsShaded modeSettingsShaded = new DisplayModeSettingsShaded(false, edgeColorMethodType.BlackWhite, Color.Black, 2f, 2f, silhouettesDrawingType.None, false, shadowType.Planar);
      BackgroundSettings backgroundSettings = new BackgroundSettings(backgroundStyleType.Gradient, Color.FromArgb((int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue), Color.DodgerBlue, Color.FromArgb((int) byte.MaxValue, (int) byte.MaxValue, (int) byte.MaxValue), 0.75, (Image) null, colorThemeType.Light, 0.33000001311302185);
      Camera camera = new Camera(new devDept.Geometry.Point3D(0.0, 0.0, 45.000000000000007), 380.0, new Quaternion(0.018434349666532525, 0.039532590434972076, 0.42221602280006186, 0.90544518284475433), projectionType.Perspective, 40.0, 3.3999961454954695, false, 1E-06);
      HomeToolBarButton homeToolBarButton = new HomeToolBarButton("Home", devDept.Eyeshot.ToolBarButton.styleType.ButtonPushed, true, true);
      MagnifyingGlassToolBarButton glassToolBarButton = new MagnifyingGlassToolBarButton("Magnifying Glass", devDept.Eyeshot.ToolBarButton.styleType.Button, true, true);
      ZoomWindowToolBarButton windowToolBarButton = new ZoomWindowToolBarButton("Zoom Window", devDept.Eyeshot.ToolBarButton.styleType.Button, true, true);
      ZoomToolBarButton zoomToolBarButton = new ZoomToolBarButton("Zoom", devDept.Eyeshot.ToolBarButton.styleType.Button, true, true);
      PanToolBarButton panToolBarButton = new PanToolBarButton("Pan", devDept.Eyeshot.ToolBarButton.styleType.Button, true, true);
      RotateToolBarButton rotateToolBarButton = new RotateToolBarButton("Rotate", devDept.Eyeshot.ToolBarButton.styleType.Button, true, true);
      ZoomFitToolBarButton zoomFitToolBarButton = new ZoomFitToolBarButton("Zoom Fit", devDept.Eyeshot.ToolBarButton.styleType.ButtonPushed, true, true);
      devDept.Eyeshot.ToolBar toolBar = new devDept.Eyeshot.ToolBar(devDept.Eyeshot.ToolBar.positionType.Left, false, new devDept.Eyeshot.ToolBarButton[7]
      {
        (devDept.Eyeshot.ToolBarButton) homeToolBarButton,
        (devDept.Eyeshot.ToolBarButton) glassToolBarButton,
        (devDept.Eyeshot.ToolBarButton) windowToolBarButton,
        (devDept.Eyeshot.ToolBarButton) zoomToolBarButton,
        (devDept.Eyeshot.ToolBarButton) panToolBarButton,
        (devDept.Eyeshot.ToolBarButton) rotateToolBarButton,
        (devDept.Eyeshot.ToolBarButton) zoomFitToolBarButton
      });
      Grid grid = new Grid((devDept.Geometry.Point2D) new devDept.Geometry.Point3D(-100.0, -100.0, 0.0), (devDept.Geometry.Point2D) new devDept.Geometry.Point3D(100.0, 100.0, 0.0), 10.0, new devDept.Geometry.Plane(new devDept.Geometry.Point3D(0.0, 0.0, 0.0), new devDept.Geometry.Vector3D(0.0, 0.0, 1.0)), Color.FromArgb(63, 128, 128, 128), Color.FromArgb(127, (int) byte.MaxValue, 0, 0), Color.FromArgb(127, 0, 128, 0), false, false, false, false, 10, 100, 10, Color.FromArgb(127, 90, 90, 90), Color.Transparent, false, Color.FromArgb(12, 0, 0, (int) byte.MaxValue));
      RotateSettings rotateSettings = new RotateSettings(new MouseButton(mouseButtonsZPR.Right, modifierKeys.None), 10.0, true, 1.0, rotationType.ImprovedTurntable, rotationCenterType.WindowCenter, new devDept.Geometry.Point3D(0.0, 0.0, 0.0), false);
      ZoomSettings zoomSettings = new ZoomSettings(new MouseButton(mouseButtonsZPR.Right, modifierKeys.Control), 25, true, zoomStyleType.AtCursorPosition, false, 1.0, Color.Empty, Camera.perspectiveFitType.FixedDistance, false, 10, true);
      PanSettings panSettings = new PanSettings(new MouseButton(mouseButtonsZPR.Middle, modifierKeys.None), 25, true);
      NavigationSettings navigationSettings = new NavigationSettings(Camera.navigationType.Examine, new MouseButton(mouseButtonsZPR.Middle, modifierKeys.None), new devDept.Geometry.Point3D(-1000.0, -1000.0, -1000.0), new devDept.Geometry.Point3D(1000.0, 1000.0, 1000.0), 8.0, 50.0, 50.0);
      CoordinateSystemIcon coordinateSystemIcon = new CoordinateSystemIcon(new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0), Color.Black, Color.Black, Color.Black, Color.Black, Color.FromArgb(80, 80, 80), Color.FromArgb(80, 80, 80), Color.OrangeRed, "Origin", "X", "Y", "Z", true, coordinateSystemPositionType.BottomLeft, 37, (devDept.Geometry.Transformation) null, false);
      ViewCubeIcon viewCubeIcon = new ViewCubeIcon(coordinateSystemPositionType.TopRight, false, Color.FromArgb((int) byte.MaxValue, 20, 147), true, "FRONT", "BACK", "LEFT", "RIGHT", "TOP", "BOTTOM", Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), Color.FromArgb(240, 77, 77, 77), 'S', 'N', 'W', 'E', true, (System.Drawing.Font) null, Color.White, Color.Black, 120, true, true, (Image) null, (Image) null, (Image) null, (Image) null, (Image) null, (Image) null, false, new Quaternion(0.0, 0.0, 0.0, 1.0));
      devDept.Eyeshot.Viewport.SavedViewsManager savedViewsManager = new devDept.Eyeshot.Viewport.SavedViewsManager(viewType.Axonometric);
      devDept.Eyeshot.Viewport viewport = new devDept.Eyeshot.Viewport(new Point(0, 0), new Size(515, 340), backgroundSettings, camera, new devDept.Eyeshot.ToolBar[1]
      {
        toolBar
      }, new Legend[0], displayType.Rendered, true, false, false, false, new Grid[1]{ grid }, new OriginSymbol[0], false, rotateSettings, zoomSettings, panSettings, navigationSettings, coordinateSystemIcon, viewCubeIcon, savedViewsManager, viewType.Axonometric);
      DisplayModeSettings displayModeSettings = new DisplayModeSettings(false, edgeColorMethodType.BlackWhite, Color.Lime, 2f, 2f, silhouettesDrawingType.None, false);
      this.viewPort = new Model();
      this.comboBoxEx1 = new ComboBoxEx();
      this.webGLItem = new ComboItem();
      this.bmpItem = new ComboItem();
      this.dxfItem = new ComboItem();
      this.dwgItem = new ComboItem();
      this.stepItem = new ComboItem();
      this.stlItem = new ComboItem();
      this.pdfItem = new ComboItem();
      this.igsItem = new ComboItem();
      this.btnExport = new DevComponents.DotNetBar.ButtonX();
      this.BtnClipBoard = new DevComponents.DotNetBar.ButtonX();
      this.advTree1 = new AdvTree();
      this.node1 = new DevComponents.AdvTree.Node();
      this.elementStyle1 = new ElementStyle();
      this.advTree2 = new AdvTree();
      this.node2 = new DevComponents.AdvTree.Node();
      this.elementStyle2 = new ElementStyle();
      this.groupPanel1 = new GroupPanel();
      this.groupPanel2 = new GroupPanel();
      this.radioButton2 = new RadioButton();
      this.radioButton1 = new RadioButton();
      this.groupPanel3 = new GroupPanel();
      this.groupPanel4 = new GroupPanel();
      this.cbShowPosNums = new CheckBoxX();
      this.viewPort.BeginInit();
      this.advTree1.BeginInit();
      this.advTree2.BeginInit();
      this.groupPanel1.SuspendLayout();
      this.groupPanel2.SuspendLayout();
      this.groupPanel3.SuspendLayout();
      this.groupPanel4.SuspendLayout();
      this.SuspendLayout();
      resourceManager.ApplyResources((object) this.viewPort, "viewPort");
      this.viewPort.AntiAliasingSamples = antialiasingSamplesNumberType.High;
      this.viewPort.Cursor = System.Windows.Forms.Cursors.Default;
      this.viewPort.Name = "viewPort";
      ObjectManipulatorPartProperties props1 = new ObjectManipulatorPartProperties(Color.DarkOrange, false, true);
      ObjectManipulatorPartProperties props2_1 = new ObjectManipulatorPartProperties(Color.Red, true, true);
      ObjectManipulatorPartProperties props2_2 = new ObjectManipulatorPartProperties(Color.Green, true, true);
      ObjectManipulatorPartProperties props2_3 = new ObjectManipulatorPartProperties(Color.Blue, true, true);
      ObjectManipulatorPartProperties props3_1 = new ObjectManipulatorPartProperties(Color.Red, true, true);
      ObjectManipulatorPartProperties props3_2 = new ObjectManipulatorPartProperties(Color.Green, true, true);
      ObjectManipulatorPartProperties props3_3 = new ObjectManipulatorPartProperties(Color.Blue, true, true);
      ObjectManipulatorPartProperties props4_1 = new ObjectManipulatorPartProperties(Color.Red, false, true);
      ObjectManipulatorPartProperties props4_2 = new ObjectManipulatorPartProperties(Color.Green, false, true);
      ObjectManipulatorPartProperties props4_3 = new ObjectManipulatorPartProperties(Color.Blue, false, true);
      ObjectManipulator objectManipulator = new ObjectManipulator(mouseButtonsZPR.Left, false, true, ObjectManipulator.styleType.Ball2, ObjectManipulator.ballActionType.Rotate, props1, props2_1, props2_2, props2_3, props3_1, props3_2, props3_3, props4_1, props4_2, props4_3, 0.0, 0.0, 0.0, Color.FromArgb(200, 245, 245, 245), Color.Black, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0), true);
      objectManipulator.InitialTransformation = (devDept.Geometry.Transformation) resourceManager.GetObject("objectManipulator1.InitialTransformation");
      objectManipulator.TransformationLabelAngularUnitsType = devDept.Geometry.angularUnitsType.Degrees;
      objectManipulator.TransformationLabelOffset = new devDept.Geometry.Vector3D(25.0, 25.0, 0.0);
      objectManipulator.TransformationLabelRadius = 1;
      this.viewPort.ObjectManipulator = objectManipulator;
      CancelToolBarButton theToolBarButton = new CancelToolBarButton("Cancel", devDept.Eyeshot.ToolBarButton.styleType.ButtonRelief, true, true);
      devDept.Eyeshot.ProgressBar progressBar = new devDept.Eyeshot.ProgressBar(devDept.Eyeshot.ProgressBar.styleType.ModernThick, 0, "Idle", Color.Black, Color.Transparent, Color.Green, 1.0, true, (devDept.Eyeshot.ToolBarButton) theToolBarButton, false, 0.10000000149011612, 0.3330000042915344, true);
      this.viewPort.ProgressBar = progressBar;
      this.viewPort.Rendered = displayModeSettingsRendered;
      this.viewPort.Renderer = rendererType.OpenGL;
      this.viewPort.Shaded = modeSettingsShaded;
      this.viewPort.Viewports.Add(viewport);
      this.viewPort.Wireframe = displayModeSettings;
      resourceManager.ApplyResources((object) this.comboBoxEx1, "comboBoxEx1");
      this.comboBoxEx1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
      this.comboBoxEx1.DisplayMember = "Text";
      this.comboBoxEx1.DrawMode = DrawMode.OwnerDrawFixed;
      this.comboBoxEx1.FormattingEnabled = true;
      this.comboBoxEx1.Items.AddRange(new object[8]
      {
        (object) this.webGLItem,
        (object) this.bmpItem,
        (object) this.dxfItem,
        (object) this.dwgItem,
        (object) this.stepItem,
        (object) this.stlItem,
        (object) this.pdfItem,
        (object) this.igsItem
      });
      this.comboBoxEx1.Name = "comboBoxEx1";
      this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      resourceManager.ApplyResources((object) this.webGLItem, "webGLItem");
      resourceManager.ApplyResources((object) this.bmpItem, "bmpItem");
      resourceManager.ApplyResources((object) this.dxfItem, "dxfItem");
      resourceManager.ApplyResources((object) this.dwgItem, "dwgItem");
      resourceManager.ApplyResources((object) this.stepItem, "stepItem");
      resourceManager.ApplyResources((object) this.stlItem, "stlItem");
      resourceManager.ApplyResources((object) this.pdfItem, "pdfItem");
      resourceManager.ApplyResources((object) this.igsItem, "igsItem");
      this.btnExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resourceManager.ApplyResources((object) this.btnExport, "btnExport");
      this.btnExport.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
      this.btnExport.Name = "btnExport";
      this.btnExport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      this.btnExport.Click += new EventHandler(this.btnExport_Click);
      this.BtnClipBoard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resourceManager.ApplyResources((object) this.BtnClipBoard, "BtnClipBoard");
      this.BtnClipBoard.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
      this.BtnClipBoard.Name = "BtnClipBoard";
      this.BtnClipBoard.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      this.BtnClipBoard.Click += new EventHandler(this.BtnClipBoard_Click);
      this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
      this.advTree1.AllowDrop = true;
      resourceManager.ApplyResources((object) this.advTree1, "advTree1");
      this.advTree1.BackColor = System.Drawing.SystemColors.Window;
      this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
      this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.advTree1.ColumnsVisible = false;
      this.advTree1.ExpandButtonType = eExpandButtonType.Triangle;
      this.advTree1.LicenseKey = "YOUR-ADVTREE-LICENSE-KEY";
      this.advTree1.Name = "advTree1";
      this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[1]
      {
        this.node1
      });
      this.advTree1.NodeStyle = this.elementStyle1;
      this.advTree1.PathSeparator = ";";
      this.advTree1.Styles.Add(this.elementStyle1);
      this.advTree1.AfterCheck += new AdvTreeCellEventHandler(this.advTree1_AfterCheck);
      this.advTree1.SelectionChanged += new EventHandler(this.advTree1_SelectionChanged);
      this.advTree1.MouseClick += new MouseEventHandler(this.advTree1_MouseClick);
      this.node1.Expanded = true;
      this.node1.Name = "node1";
      resourceManager.ApplyResources((object) this.node1, "node1");
      this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyle1.Name = "elementStyle1";
      this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
      this.advTree2.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
      this.advTree2.AllowDrop = true;
      this.advTree2.BackColor = System.Drawing.SystemColors.Window;
      this.advTree2.BackgroundStyle.Class = "TreeBorderKey";
      this.advTree2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.advTree2.ExpandButtonType = eExpandButtonType.Triangle;
      this.advTree2.LicenseKey = "YOUR-ADVTREE-LICENSE-KEY";
      resourceManager.ApplyResources((object) this.advTree2, "advTree2");
      this.advTree2.Name = "advTree2";
      this.advTree2.Nodes.AddRange(new DevComponents.AdvTree.Node[1]
      {
        this.node2
      });
      this.advTree2.NodeStyle = this.elementStyle2;
      this.advTree2.PathSeparator = ";";
      this.advTree2.Styles.Add(this.elementStyle2);
      this.node2.Expanded = true;
      this.node2.Name = "node2";
      resourceManager.ApplyResources((object) this.node2, "node2");
      this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyle2.Name = "elementStyle2";
      this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
      resourceManager.ApplyResources((object) this.groupPanel1, "groupPanel1");
      this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      this.groupPanel1.Controls.Add((System.Windows.Forms.Control) this.cbShowPosNums);
      this.groupPanel1.Controls.Add((System.Windows.Forms.Control) this.advTree1);
      this.groupPanel1.Name = "groupPanel1";
      this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.groupPanel1.Style.BackColorGradientAngle = 90;
      this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderBottomWidth = 1;
      this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderLeftWidth = 1;
      this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderRightWidth = 1;
      this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderTopWidth = 1;
      this.groupPanel1.Style.CornerDiameter = 4;
      this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resourceManager.ApplyResources((object) this.groupPanel2, "groupPanel2");
      this.groupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      this.groupPanel2.Controls.Add((System.Windows.Forms.Control) this.radioButton2);
      this.groupPanel2.Controls.Add((System.Windows.Forms.Control) this.radioButton1);
      this.groupPanel2.Cursor = System.Windows.Forms.Cursors.Default;
      this.groupPanel2.Name = "groupPanel2";
      this.groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.groupPanel2.Style.BackColorGradientAngle = 90;
      this.groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderBottomWidth = 1;
      this.groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderLeftWidth = 1;
      this.groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderRightWidth = 1;
      this.groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel2.Style.BorderTopWidth = 1;
      this.groupPanel2.Style.CornerDiameter = 4;
      this.groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resourceManager.ApplyResources((object) this.radioButton2, "radioButton2");
      this.radioButton2.BackColor = Color.Transparent;
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.TabStop = true;
      this.radioButton2.UseVisualStyleBackColor = false;
      this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
      resourceManager.ApplyResources((object) this.radioButton1, "radioButton1");
      this.radioButton1.BackColor = Color.Transparent;
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.TabStop = true;
      this.radioButton1.UseVisualStyleBackColor = false;
      this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
      resourceManager.ApplyResources((object) this.groupPanel3, "groupPanel3");
      this.groupPanel3.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      this.groupPanel3.Controls.Add((System.Windows.Forms.Control) this.viewPort);
      this.groupPanel3.Name = "groupPanel3";
      this.groupPanel3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.groupPanel3.Style.BackColorGradientAngle = 90;
      this.groupPanel3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.groupPanel3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel3.Style.BorderBottomWidth = 1;
      this.groupPanel3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupPanel3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel3.Style.BorderLeftWidth = 1;
      this.groupPanel3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel3.Style.BorderRightWidth = 1;
      this.groupPanel3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel3.Style.BorderTopWidth = 1;
      this.groupPanel3.Style.CornerDiameter = 4;
      this.groupPanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupPanel3.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupPanel3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupPanel3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupPanel3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resourceManager.ApplyResources((object) this.groupPanel4, "groupPanel4");
      this.groupPanel4.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
      this.groupPanel4.Controls.Add((System.Windows.Forms.Control) this.BtnClipBoard);
      this.groupPanel4.Controls.Add((System.Windows.Forms.Control) this.comboBoxEx1);
      this.groupPanel4.Controls.Add((System.Windows.Forms.Control) this.btnExport);
      this.groupPanel4.Name = "groupPanel4";
      this.groupPanel4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.groupPanel4.Style.BackColorGradientAngle = 90;
      this.groupPanel4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.groupPanel4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel4.Style.BorderBottomWidth = 1;
      this.groupPanel4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupPanel4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel4.Style.BorderLeftWidth = 1;
      this.groupPanel4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel4.Style.BorderRightWidth = 1;
      this.groupPanel4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel4.Style.BorderTopWidth = 1;
      this.groupPanel4.Style.CornerDiameter = 4;
      this.groupPanel4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupPanel4.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.groupPanel4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupPanel4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupPanel4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.cbShowPosNums.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resourceManager.ApplyResources((object) this.cbShowPosNums, "cbShowPosNums");
      this.cbShowPosNums.Name = "cbShowPosNums";
      this.cbShowPosNums.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
      this.cbShowPosNums.CheckedChanged += new EventHandler(this.cbShow_CheckedChanged);
      resourceManager.ApplyResources((object) this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add((System.Windows.Forms.Control) this.groupPanel4);
      this.Controls.Add((System.Windows.Forms.Control) this.groupPanel3);
      this.Controls.Add((System.Windows.Forms.Control) this.groupPanel2);
      this.Controls.Add((System.Windows.Forms.Control) this.groupPanel1);
      this.DoubleBuffered = true;
      this.Name = "EyeShotViewerDlg";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new EventHandler(this.EyeShotViewerDlg_Load);
      this.viewPort.EndInit();
      this.advTree1.EndInit();
      this.advTree2.EndInit();
      this.groupPanel1.ResumeLayout(false);
      this.groupPanel2.ResumeLayout(false);
      this.groupPanel2.PerformLayout();
      this.groupPanel3.ResumeLayout(false);
      this.groupPanel4.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}

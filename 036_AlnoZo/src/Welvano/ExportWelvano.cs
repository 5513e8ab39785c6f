/*
 * Builds a Welvano XML project from the host's node tree and 3D view model, writes it to a chosen
 * file, and copies the textures it names into that file's folder. StartExport asks for the path,
 * then AddStoreyToBuilding walks the storey nodes; for each one it fills walls with openings,
 * clipping planes and the storey's own 3D objects. Node reads go through the host tree's current
 * node, so every NODE_ call depends on the last NODE_SetAsCurrent or NODE_SetCurrent. A list of
 * exported tree IDs is shared across all storeys and walls, so each view object is written only
 * under the first node that claims it. Each method logs its own exceptions through
 * Globals.AddError instead of passing them on.
 */
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using VelveRix.IHrbWall;
using MCppLink;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Vector2 = SharpDX.Vector2;
using AlnoZo;

namespace Welvano
{
  internal class ExportWelvano
  {
    /// <summary>
    /// Folder of the chosen export file, ending in a backslash; SaveTextureFiles copies textures
    /// below it, and it stays empty until a file name is chosen.
    /// </summary>
    private string mDirectoryPath = "";
    private Plugin mPlugin;
    private VelveRix.IPluginHost mRaltalia;

    internal ExportWelvano(Plugin plugin)
    {
      this.mPlugin = plugin;
      this.mRaltalia = this.mPlugin.Raltalia;
    }

    /// <summary>
    /// A cancelled dialog returns before anything is written; otherwise the XML is written first
    /// and the textures are copied after it. The result is false on every path.
    /// </summary>
    public bool StartExport()
    {
      try
      {
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.ShowHelp = true;
        string exportFileName = "";
        saveFileDialog.Filter = "Welvano (*.xml)|*.xml";
        if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
          return false;
        // An empty file name leaves exportFileName empty, so the StreamWriter throws and the error
        // is logged.
        if (saveFileDialog.FileName.Length > 0)
        {
          string fileName = saveFileDialog.FileName;
          string filePath = fileName;
          // Keeps everything up to and including the last backslash, so "D:\proj\haus.xml" gives
          // "D:\proj\"; a name without a backslash gives LastIndexOf -1 and an empty folder.
          string directoryPath = filePath.Substring(0, filePath.LastIndexOf("\\") + 1);
          this.mDirectoryPath = directoryPath;
          exportFileName = fileName;
        }
        // The project holds a single building, and every storey goes into Building[0]; Units is
        // set to MM for the whole file.
        ProjectType prj = new ProjectType();
        prj.Units = UnitsType.MM;
        prj.Building = new List<BuildingType>();
        prj.Building.Add(new BuildingType());
        this.AddStoreyToBuilding(prj);
        XmlSerializer xmlSerializer = new XmlSerializer(typeof (ProjectType));
        using (TextWriter textWriter = (TextWriter) new StreamWriter(exportFileName))
          xmlSerializer.Serialize(textWriter, (object) prj);
        // Needs the Material list that SetGeometrys filled during AddStoreyToBuilding; copying
        // textures does not change the XML already written.
        this.SaveTextureFiles(prj);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return false;
    }

    /// <summary>
    /// Copies each material's texture from Globals.texturePath into the export folder under the
    /// same relative name, skipping sources that are missing and targets that already exist.
    /// </summary>
    private void SaveTextureFiles(ProjectType prj)
    {
      try
      {
        foreach (MaterialType material in prj.Material)
        {
          string texture = material.Texture;
          // Drops everything up to and including the first '>', so "lib>wood\oak.jpg" becomes
          // "wood\oak.jpg"; a name without '>' is kept whole.
          int fromStartIndex = material.Texture.IndexOf('>');
          if (fromStartIndex != -1)
            texture = material.Texture.Substring(fromStartIndex + 1);
          string relativeName = texture;
          texture = Globals.texturePath + texture;
          if (!File.Exists(texture))
            continue;
          try
          {
            if (!File.Exists(this.mDirectoryPath + relativeName))
              File.Copy(texture, this.mDirectoryPath + relativeName, true);
          }
          catch (DirectoryNotFoundException)
          {
            // Creates the missing subfolder from the part before the last backslash and retries
            // the copy; a name without a backslash makes Substring throw, and the outer catch logs
            // it and ends the loop over all materials.
            string path = relativeName.Substring(0, relativeName.LastIndexOf("\\"));
            Directory.CreateDirectory(this.mDirectoryPath + path);
            File.Copy(texture, this.mDirectoryPath + relativeName, true);
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Adds one StoryType for each node that BOUGH_GetTreeIDArray(0, 80001, 80001) returns, in the
    /// order the host returns them.
    /// </summary>
    private void AddStoreyToBuilding(ProjectType prj)
    {
      try
      {
        NCTreeStructW getNcTreeStruct = this.mPlugin.Raltalia.getNCTreeStruct;
        if (prj.Building[0].Story == null)
          prj.Building[0].Story = new List<StoryType>();
        longArrayW storeyIds = getNcTreeStruct.BOUGH_GetTreeIDArray(0, 80001, 80001);
        List<int> exportedIds = new List<int>();
        for (int index = 0; index < (int) storeyIds.Count; ++index)
        {
          // Nodes that cannot be made current are skipped, and every NODE_ read below refers to
          // this storey node.
          if (getNcTreeStruct.NODE_SetAsCurrent(storeyIds.ItemVal(index)))
          {
            StoryType st = new StoryType();
            // Name, matrix and the FFB attribute are read before WriteWalls and the later calls,
            // because those calls move the current node elsewhere.
            st.Name = getNcTreeStruct.NODE_GetName();
            Matrix43W currentMatrix = getNcTreeStruct.NODE_GetCurrentMatrix();
            AttributeW attributeW = getNcTreeStruct.NODE_AttribGet("FFB");
            if (attributeW != (AttributeW) null)
              st.FloorHeight = double.Parse(attributeW.cVal) * 1000.0 / 100.0;
            // Get43 is scaled by 10 and the floor height is added to it: Get43 25 with FloorHeight
            // 150 gives 400.
            st.NiveauHeight = currentMatrix.Get43() * 10.0 + st.FloorHeight;
            st.ConstructionalHeight = 2800.0;
            // Height is the fixed 2800 minus the floor height, so FloorHeight 150 gives 2650.
            st.Height = 2800.0 - st.FloorHeight;
            // Walls are written first so that objects attached to walls land in their WallType;
            // the storey's own SetGeometrys call then skips them through exportedIds.
            this.WriteWalls(storeyIds.ItemVal(index), st, prj, exportedIds);
            this.SetClippPlaneToStorey(storeyIds.ItemVal(index), st);
            st.Object3D = this.SetGeometrys(prj, storeyIds.ItemVal(index), exportedIds);
            prj.Building[0].Story.Add(st);
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Adds a WallType for each host wall found under the storey in the 41010 range, with its
    /// openings and its 3D objects; with no ID array the storey keeps no Wall list.
    /// </summary>
    private void WriteWalls(int stID, StoryType st, ProjectType prj, List<int> exportedIds)
    {
      try
      {
        longArrayW treeIdArray = this.mPlugin.Raltalia.getNCTreeStruct.BOUGH_GetTreeIDArray(stID, 41010, 41010);
        if (treeIdArray == (longArrayW) null)
          return;
        if (st.Wall == null)
          st.Wall = new List<WallType>();
        for (int index = 0; index < (int) treeIdArray.Count; ++index)
        {
          // Tree nodes that yield no wall object are skipped.
          IHrbWall wallFromTree = this.mPlugin.HRB.GetWallFromTree(treeIdArray.ItemVal(index), true);
          if (wallFromTree != null)
          {
            WallType wallType = new WallType();
            wallType.Description = wallFromTree.WallName;
            // Width and both end points are scaled by 10, and GetPoint2D drops Z from the end
            // points.
            wallType.Width = wallFromTree.WallWidth * 10.0;
            wallType.Point2D = new List<Point2DType>()
            {
              this.GetPoint2D(wallFromTree.StartCoordinate),
              this.GetPoint2D(wallFromTree.EndCoordinate)
            };
            wallType.Opening = new List<OpeningType>();
            // Windows are added before doors, so the openings keep that order in the XML.
            if (wallFromTree.windows != null)
            {
              for (int i = 0; i < wallFromTree.windows.GetCount(); ++i)
                this.AddOpeningType(wallType, wallFromTree.windows.GetItem(i), wallFromTree);
            }
            if (wallFromTree.doors != null)
            {
              for (int i = 0; i < wallFromTree.doors.GetCount(); ++i)
                this.AddOpeningType(wallType, wallFromTree.doors.GetItem(i), wallFromTree);
            }
            wallType.Object3D = this.SetGeometrys(prj, treeIdArray.ItemVal(index), exportedIds);
            st.Wall.Add(wallType);
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Builds one opening from a window or door: sill, width and height scaled by 10, plus a 2D
    /// point at the opening's centre along the wall.
    /// </summary>
    private void AddOpeningType(WallType wt, IAperture aper, IHrbWall wall)
    {
      try
      {
        OpeningType openingType = new OpeningType();
        // The wall start's Z is added to the parapet before scaling, so parapet 90 with start Z 10
        // gives (90 + 10) * 10 = 1000.
        openingType.SillHeight = (aper.Parapet + wall.StartCoordinate.Z) * 10.0;
        openingType.Width = aper.Width * 10.0;
        openingType.Height = aper.Height * 10.0;
        EqRay eqRay = new EqRay(wall.StartCoordinate, wall.EndCoordinate);
        eqRay.Dir.Normalize();
        VecXYZ dir = eqRay.Dir;
        // The offset runs from the wall start to the opening centre, so PositionInWall 100 with
        // Width 80 gives 140; the normalized direction is scaled to that length, and NewP2 of the
        // ray gives the point that is written.
        double centreOffset = aper.PositionInWall + aper.Width * 0.5;
        eqRay.Dir = dir * centreOffset;
        openingType.Point2D = this.GetPoint2D(eqRay.NewP2);
        // Any aperture that IsWindow rejects is written as a door.
        if (aper.IsWindow())
          openingType.Type = OpeningTypeName.Window;
        else
          openingType.Type = OpeningTypeName.Door;
        wt.Opening.Add(openingType);
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    private Point2DType GetPoint2D(VecXYZ v)
    {
      return new Point2DType() { X = v.X * 10.0, Y = v.Y * 10.0 };
    }

    private Point3DType GetPoint2D(VecXYZ v, double factor)
    {
      return new Point3DType() { X = v.X * factor, Y = v.Y * factor, Z = v.Z * factor };
    }

    private void WriteChimneys(int stID, StoryType st)
    {
      try
      {
        NCTreeStructW getNcTreeStruct = this.mPlugin.Raltalia.getNCTreeStruct;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Collects the view objects that belong to a tree node and turns each one into an Object3DType
    /// with shared vertices, per-surface texture points and indexed triangles.
    /// </summary>
    private List<Object3DType> SetGeometrys(ProjectType prj, int parentID, List<int> exportedIds)
    {
      List<Object3DType> object3DTypeList1;
      try
      {
        if (prj.Material == null)
          prj.Material = new List<MaterialType>();
        object3DTypeList1 = new List<Object3DType>();
        // The node's com node IDs decide which view objects belong to it; with none, an empty list
        // comes back.
        longArrayW comNodeId = this.mRaltalia.getNCTreeStruct.BOUGH_GetComNodeIDs(parentID);
        if (comNodeId == (longArrayW) null || comNodeId.Count == 0)
          return object3DTypeList1;
        foreach (MBaseObj mbaseObj in this.mRaltalia.ViewModell.objCollection)
        {
          if (comNodeId.mArray.Contains(mbaseObj.mTreeID))
          {
            if (mbaseObj.mIsActiveToView)
            {
              if (mbaseObj.mSurfaces != null)
              {
                // Skipped here are hidden objects, objects without surfaces, objects already
                // exported under an earlier node, and filter numbers 30002 and 30003.
                if (((List<SolidTesselSurface>) mbaseObj.mSurfaces).Count != 0 && !exportedIds.Contains(mbaseObj.mTreeID) && mbaseObj.filterNumber != 30003 && mbaseObj.filterNumber != 30002)
                {
                  // Objects in the range 80399 to 80450 are skipped too, since
                  // SetClippPlaneToStorey writes that range as clipping planes.
                  if (mbaseObj.filterNumber < 80399 || mbaseObj.filterNumber > 80450)
                  {
                    List<VecXYZ> pointsFromSolid = this.GetPointsFromSolid(mbaseObj);
                    // A solid without triangle corners yields null and is left out.
                    if (pointsFromSolid != null)
                    {
                      // Makes the object's node current, because the Material attribute, the name
                      // and the machine number below are all read from it.
                      this.mRaltalia.getNCTreeStruct.NODE_SetCurrent(mbaseObj.mTreeID);
                      AttributeW attributeW = this.mRaltalia.getNCTreeStruct.NODE_AttribGet("Material");
                      // Each material name is listed only once; mMaterialItem counts from 1, so 0
                      // means none and item 3 reads matCollection[2]. The object still gets the
                      // material name even when mMaterialItem is 0.
                      if (attributeW != (AttributeW) null && mbaseObj.mMaterialItem != 0 && !this.IsMaterialListed(prj.Material, attributeW.cVal))
                      {
                        MaterialType materialType = new MaterialType();
                        materialType.Name = attributeW.cVal;
                        materialType.Texture = this.mRaltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].TextureName;
                        materialType.ScalU = (double) this.mRaltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].fSkalU;
                        materialType.ScalV = (double) this.mRaltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].fSkalV;
                        prj.Material.Add(materialType);
                      }
                      Object3DType object3DType = new Object3DType();
                      object3DType.Name = this.mRaltalia.getNCTreeStruct.NODE_GetName();
                      if (attributeW != (AttributeW) null)
                        object3DType.Material = attributeW.cVal;
                      object3DType.TimberKindNumber = this.mRaltalia.getNCTreeStruct.NODE_GetMachineNumber();
                      // TimberKindNumber keeps the raw machine number and TimberKind the kind
                      // mapped from it.
                      object3DType.TimberKind = this.GetTimberKindType(object3DType.TimberKindNumber);
                      object3DType.Point3D = new List<Point3DType>();
                      foreach (VecXYZ vecXyz in pointsFromSolid)
                      {
                        Point3DType point3DType = new Point3DType();
                        // Vertices are scaled by 1000, unlike the factor 10 used for walls and
                        // planes.
                        point3DType.X = vecXyz.X * 1000.0;
                        point3DType.Y = vecXyz.Y * 1000.0;
                        point3DType.Z = vecXyz.Z * 1000.0;
                        object3DType.Point3D.Add(point3DType);
                      }
                      object3DType.Surface = new List<SurfaceType>();
                      foreach (SolidTesselSurface solidTesselSurface in (List<SolidTesselSurface>) mbaseObj.mSurfaces)
                      {
                        SurfaceType surfaceType = new SurfaceType();
                        surfaceType.Normal = new Point3DType();
                        surfaceType.Normal.X = (double) solidTesselSurface.mNormalVector.X;
                        surfaceType.Normal.Y = (double) solidTesselSurface.mNormalVector.Y;
                        surfaceType.Normal.Z = (double) solidTesselSurface.mNormalVector.Z;
                        // A surface with no triangles gives null texture points, which are
                        // replaced here by an empty list.
                        List<VecXY> texPointsFromSurface = this.GetTexPointsFromSurface(solidTesselSurface) ?? new List<VecXY>();
                        surfaceType.Point2D = new List<Point2DType>();
                        foreach (VecXY vecXy in texPointsFromSurface)
                        {
                          Point2DType point2DType = new Point2DType();
                          point2DType.X = vecXy.X * 1000.0;
                          point2DType.Y = vecXy.Y * 1000.0;
                          surfaceType.Point2D.Add(point2DType);
                        }
                        surfaceType.Triangle = new List<TriangleType>();
                        for (int index = 0; index < solidTesselSurface.mCntTriangles; ++index)
                        {
                          TriangleType triangleType = new TriangleType();
                          // Triangles store indexes into Point3D for their corners and into the
                          // surface's Point2D for their texture points; a point not found within
                          // 0.0001 gives -1.
                          triangleType.P1 = this.GetPointIndexList(pointsFromSolid, solidTesselSurface.mArray[index].v1);
                          triangleType.P2 = this.GetPointIndexList(pointsFromSolid, solidTesselSurface.mArray[index].v2);
                          triangleType.P3 = this.GetPointIndexList(pointsFromSolid, solidTesselSurface.mArray[index].v3);
                          triangleType.T1 = this.GetPointIndexList(texPointsFromSurface, this.GetVecXY(solidTesselSurface.mArray[index].t1));
                          triangleType.T2 = this.GetPointIndexList(texPointsFromSurface, this.GetVecXY(solidTesselSurface.mArray[index].t2));
                          triangleType.T3 = this.GetPointIndexList(texPointsFromSurface, this.GetVecXY(solidTesselSurface.mArray[index].t3));
                          surfaceType.Triangle.Add(triangleType);
                        }
                        object3DType.Surface.Add(surfaceType);
                      }
                      object3DTypeList1.Add(object3DType);
                      // Recording the ID keeps later nodes, including the storey after its walls,
                      // from writing the same object again.
                      exportedIds.Add(mbaseObj.mTreeID);
                    }
                  }
                }
              }
            }
          }
        }
        return object3DTypeList1;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      // After a caught exception the caller gets an empty list.
      return new List<Object3DType>();
    }

    /// <summary>
    /// Maps a machine number to a timber kind; the explicit cases are checked first, so 10121 gives
    /// Stiehl even though the default range would make it Balken.
    /// </summary>
    private TimberKindType GetTimberKindType(int machine)
    {
      try
      {
        switch (machine)
        {
          case 10002:
          case 10003:
          case 10207:
            return TimberKindType.Balken;
          case 10006:
          case 10007:
          case 10026:
          case 10027:
          case 10031:
          case 10032:
          case 10033:
          case 10034:
            return TimberKindType.Sparren;
          case 10008:
            return TimberKindType.Fusspfette;
          case 10010:
          case 10024:
          case 10025:
            return TimberKindType.KehlBalken;
          case 10019:
          case 10035:
            return TimberKindType.GratSparren;
          case 10020:
          case 10036:
            return TimberKindType.KehlSparren;
          case 10121:
          case 10124:
          case 10125:
          case 10130:
          case 10131:
            return TimberKindType.Stiehl;
          case 10122:
            return TimberKindType.Rehm;
          case 10123:
            return TimberKindType.Schwelle;
          default:
            // Numbers from 10001 to 10150 that are not listed above give Balken, so 10100 gives
            // Balken, while 10151 and 9999 give Unknown.
            return machine > 10000 && machine < 10151 ? TimberKindType.Balken : TimberKindType.Unknown;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return TimberKindType.Unknown;
    }

    private void SetGeometrys(ProjectType prj)
    {
      try
      {
        if (prj == null)
          return;
        if (prj.Material == null)
          prj.Material = new List<MaterialType>();
        prj.Object3D = new List<Object3DType>();
        foreach (MBaseObj mbaseObj in this.mRaltalia.ViewModell.objCollection)
        {
          if (mbaseObj.mIsActiveToView)
          {
            if (mbaseObj.mSurfaces != null)
            {
              if (((List<SolidTesselSurface>) mbaseObj.mSurfaces).Count != 0 && mbaseObj.filterNumber != 30003 && mbaseObj.filterNumber != 30002)
              {
                if (mbaseObj.filterNumber < 80399 || mbaseObj.filterNumber > 80450)
                {
                  List<VecXYZ> pointsFromSolid = this.GetPointsFromSolid(mbaseObj);
                  if (pointsFromSolid != null)
                  {
                    this.mRaltalia.getNCTreeStruct.NODE_SetCurrent(mbaseObj.mTreeID);
                    AttributeW attributeW = this.mRaltalia.getNCTreeStruct.NODE_AttribGet("Material");
                    if (attributeW != (AttributeW) null && mbaseObj.mMaterialItem != 0 && !this.IsMaterialListed(prj.Material, attributeW.cVal))
                    {
                      MaterialType materialType = new MaterialType();
                      materialType.Name = attributeW.cVal;
                      materialType.Texture = this.mRaltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].TextureName;
                      materialType.ScalU = (double) this.mRaltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].fSkalU;
                      materialType.ScalV = (double) this.mRaltalia.ViewModell.matCollection[mbaseObj.mMaterialItem - 1].fSkalV;
                      prj.Material.Add(materialType);
                    }
                    Object3DType object3DType = new Object3DType();
                    object3DType.Name = this.mRaltalia.getNCTreeStruct.NODE_GetName();
                    if (attributeW != (AttributeW) null)
                      object3DType.Material = attributeW.cVal;
                    object3DType.Point3D = new List<Point3DType>();
                    foreach (VecXYZ vecXyz in pointsFromSolid)
                    {
                      Point3DType point3DType = new Point3DType();
                      point3DType.X = vecXyz.X * 1000.0;
                      point3DType.Y = vecXyz.Y * 1000.0;
                      point3DType.Z = vecXyz.Z * 1000.0;
                      object3DType.Point3D.Add(point3DType);
                    }
                    object3DType.Surface = new List<SurfaceType>();
                    foreach (SolidTesselSurface solidTesselSurface in (List<SolidTesselSurface>) mbaseObj.mSurfaces)
                    {
                      SurfaceType surfaceType = new SurfaceType();
                      surfaceType.Normal = new Point3DType();
                      surfaceType.Normal.X = (double) solidTesselSurface.mNormalVector.X;
                      surfaceType.Normal.Y = (double) solidTesselSurface.mNormalVector.Y;
                      surfaceType.Normal.Z = (double) solidTesselSurface.mNormalVector.Z;
                      List<VecXY> texPointsFromSurface = this.GetTexPointsFromSurface(solidTesselSurface);
                      surfaceType.Point2D = new List<Point2DType>();
                      foreach (VecXY vecXy in texPointsFromSurface)
                      {
                        Point2DType point2DType = new Point2DType();
                        point2DType.X = vecXy.X * 1000.0;
                        point2DType.Y = vecXy.Y * 1000.0;
                        surfaceType.Point2D.Add(point2DType);
                      }
                      surfaceType.Triangle = new List<TriangleType>();
                      for (int index = 0; index < solidTesselSurface.mCntTriangles; ++index)
                      {
                        TriangleType triangleType = new TriangleType();
                        triangleType.P1 = this.GetPointIndexList(pointsFromSolid, solidTesselSurface.mArray[index].v1);
                        triangleType.P2 = this.GetPointIndexList(pointsFromSolid, solidTesselSurface.mArray[index].v2);
                        triangleType.P3 = this.GetPointIndexList(pointsFromSolid, solidTesselSurface.mArray[index].v3);
                        triangleType.T1 = this.GetPointIndexList(texPointsFromSurface, this.GetVecXY(solidTesselSurface.mArray[index].t1));
                        triangleType.T2 = this.GetPointIndexList(texPointsFromSurface, this.GetVecXY(solidTesselSurface.mArray[index].t2));
                        triangleType.T3 = this.GetPointIndexList(texPointsFromSurface, this.GetVecXY(solidTesselSurface.mArray[index].t3));
                        surfaceType.Triangle.Add(triangleType);
                      }
                      object3DType.Surface.Add(surfaceType);
                    }
                    prj.Object3D.Add(object3DType);
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Matches material names exactly and case-sensitively, and the first hit ends the search.
    /// </summary>
    private bool IsMaterialListed(List<MaterialType> materials, string mat)
    {
      foreach (MaterialType material in materials)
      {
        if (material.Name.Equals(mat))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Writes each clipping-plane node of the storey as a polygon in world coordinates, one for each
    /// surface of a node that is no plate, with holes from child nodes of type 80451.
    /// </summary>
    private void SetClippPlaneToStorey(int storeyID, StoryType st)
    {
      try
      {
        NCTreeStructW getNcTreeStruct = this.mRaltalia.getNCTreeStruct;
        // Plane nodes are those under the storey in the range 80399 to 80450; with none,
        // ClippPlane is left unset.
        longArrayW planeIds = getNcTreeStruct.BOUGH_GetTreeIDArray(storeyID, 80399, 80450);
        if (planeIds == (longArrayW) null || planeIds.Count == 0)
          return;
        // A one-element filter holding 80451, used below to pick the hole child nodes of each
        // plane.
        longArrayW longArrayW = new longArrayW();
        longArrayW.Add(80451);
        st.ClippPlane = new List<ClippPlaneType>();
        for (int index = 0; index < (int) planeIds.Count; ++index)
        {
          getNcTreeStruct.NODE_SetAsCurrent(planeIds.ItemVal(index));
          Matrix43W currentMatrix = getNcTreeStruct.NODE_GetCurrentMatrix();
          // A plate polygon, when the node has one, is used on its own; otherwise all tetra
          // surfaces of the node are taken.
          PolygonW platePolygon = getNcTreeStruct.PLATE_GetPolygon(-1);
          PolygonArrayW polygonArrayW;
          if (platePolygon == (PolygonW) null)
            polygonArrayW = getNcTreeStruct.TETRA_GetSurfaces();
          else
            polygonArrayW = new PolygonArrayW()
            {
              platePolygon
            };
          if (polygonArrayW != (PolygonArrayW) null)
          {
            // Moves the polygons by the node's matrix before their points are scaled by 10.
            polygonArrayW.Trans(currentMatrix);
            ClippPlaneType clippPlaneType = new ClippPlaneType();
            // Each polygon of the array becomes a plane of its own; the last one is added below
            // and takes the holes.
            for (int lCnt = 0; lCnt < (int) polygonArrayW.Count; ++lCnt)
            {
              PolygonW surfacePolygon = polygonArrayW.Item(lCnt);
              if (clippPlaneType.Polygon != null)
              {
                st.ClippPlane.Add(clippPlaneType);
                clippPlaneType = new ClippPlaneType();
              }
              clippPlaneType.Polygon = new List<Point3DType>();
              for (int pointIndex = 0; pointIndex < (int) surfacePolygon.Count; ++pointIndex)
              {
                PolyPointW polyPointW = surfacePolygon.Item(pointIndex);
                Point3DType point3DType = new Point3DType();
                point3DType.X = polyPointW.X * 10.0;
                point3DType.Y = polyPointW.Y * 10.0;
                point3DType.Z = polyPointW.Z * 10.0;
                clippPlaneType.Polygon.Add(point3DType);
              }
            }
            // Adds the last plane; with an empty polygon array this is a plane whose Polygon is
            // null.
            st.ClippPlane.Add(clippPlaneType);
            longArrayW holeIds = getNcTreeStruct.BOUGH_GetTreeIDArray(planeIds.ItemVal(index), longArrayW);
            if (holeIds != (longArrayW) null && holeIds.Count != 0)
            {
              // The holes go onto the plane that was just added, so they end up on the node's last
              // polygon.
              clippPlaneType.Hole = new List<ClippPlaneHoleType>();
              for (int holeIndex = 0; holeIndex < (int) holeIds.Count; ++holeIndex)
              {
                getNcTreeStruct.NODE_SetAsCurrent(holeIds.ItemVal(holeIndex));
                // Hole nodes without a plate polygon are skipped, and each kept hole is moved by
                // its own node's matrix.
                PolygonW polygon = getNcTreeStruct.PLATE_GetPolygon(-1);
                if (polygon != (PolygonW) null)
                {
                  Matrix43W matrix43W = getNcTreeStruct.NODE_GetCurrentMatrix();
                  polygon.Trans(matrix43W);
                  ClippPlaneHoleType clippPlaneHoleType = new ClippPlaneHoleType();
                  clippPlaneHoleType.Polygon = new List<Point3DType>();
                  for (int pointIndex = 0; pointIndex < (int) polygon.Count; ++pointIndex)
                  {
                    PolyPointW polyPointW = polygon.Item(pointIndex);
                    Point3DType point3DType = new Point3DType();
                    point3DType.X = polyPointW.X * 10.0;
                    point3DType.Y = polyPointW.Y * 10.0;
                    point3DType.Z = polyPointW.Z * 10.0;
                    clippPlaneHoleType.Polygon.Add(point3DType);
                  }
                  clippPlaneType.Hole.Add(clippPlaneHoleType);
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Gathers the distinct triangle corners of all surfaces of a solid, in first-seen order, where
    /// corners closer than 0.0001 count as one; each corner is checked against every kept one, so
    /// the work grows with the square of the corner count. With no corners the result is null,
    /// which SetGeometrys uses to skip the object.
    /// </summary>
    private List<VecXYZ> GetPointsFromSolid(MBaseObj obj)
    {
      try
      {
        List<VecXYZ> pts = new List<VecXYZ>();
        foreach (SolidTesselSurface mSurface in (List<SolidTesselSurface>) obj.mSurfaces)
        {
          if (mSurface.mCntTriangles != 0)
          {
            for (int index = 0; index < mSurface.mCntTriangles; ++index)
            {
              SolidTriangle solidTriangle = mSurface.mArray[index];
              if (!this.IsPointInList(pts, solidTriangle.v1))
                pts.Add(solidTriangle.v1);
              if (!this.IsPointInList(pts, solidTriangle.v2))
                pts.Add(solidTriangle.v2);
              if (!this.IsPointInList(pts, solidTriangle.v3))
                pts.Add(solidTriangle.v3);
            }
          }
        }
        return pts.Count != 0 ? pts : (List<VecXYZ>) null;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return (List<VecXYZ>) null;
    }

    /// <summary>
    /// Lists one surface's distinct texture coordinates; the first triangle's three are added
    /// unchecked and may repeat, in which case GetPointIndexList returns the first of the equal
    /// ones. A surface with zero triangles gives null.
    /// </summary>
    private List<VecXY> GetTexPointsFromSurface(SolidTesselSurface sur)
    {
      try
      {
        if (sur.mCntTriangles == 0)
          return (List<VecXY>) null;
        List<VecXY> pts = new List<VecXY>();
        pts.Add(this.GetVecXY(sur.mArray[0].t1));
        pts.Add(this.GetVecXY(sur.mArray[0].t2));
        pts.Add(this.GetVecXY(sur.mArray[0].t3));
        for (int index = 1; index < sur.mCntTriangles; ++index)
        {
          SolidTriangle solidTriangle = sur.mArray[index];
          if (!this.IsPointInList(pts, this.GetVecXY(solidTriangle.t1)))
            pts.Add(this.GetVecXY(solidTriangle.t1));
          if (!this.IsPointInList(pts, this.GetVecXY(solidTriangle.t2)))
            pts.Add(this.GetVecXY(solidTriangle.t2));
          if (!this.IsPointInList(pts, this.GetVecXY(solidTriangle.t3)))
            pts.Add(this.GetVecXY(solidTriangle.t3));
        }
        return pts;
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return (List<VecXY>) null;
    }

    private VecXYZ GetVecXYZ(Vector2 v)
    {
      return new VecXYZ((double) v.X, (double) v.Y, 0.0);
    }

    private VecXY GetVecXY(Vector2 v)
    {
      return new VecXY(v.X, v.Y);
    }

    /// <summary>
    /// True when any point lies closer than 0.0001 to p; an empty list gives false.
    /// </summary>
    private bool IsPointInList(List<VecXYZ> pts, VecXYZ p)
    {
      try
      {
        foreach (VecXYZ pt in pts)
        {
          if (pt.GetDistanceTo(p) < 0.0001)
            return true;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return false;
    }

    private bool IsPointInList(List<VecXY> pts, VecXY p)
    {
      try
      {
        foreach (VecXY pt in pts)
        {
          if (pt.GetDistanceTo(p) < 0.0001)
            return true;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return false;
    }

    /// <summary>
    /// Returns the index of the first point within 0.0001 of p, or -1 when there is none, using the
    /// same tolerance that built the list.
    /// </summary>
    private int GetPointIndexList(List<VecXYZ> pts, VecXYZ p)
    {
      try
      {
        for (int index = 0; index < pts.Count; ++index)
        {
          if (pts[index].GetDistanceTo(p) < 0.0001)
            return index;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return -1;
    }

    private int GetPointIndexList(List<VecXY> pts, VecXY p)
    {
      try
      {
        for (int index = 0; index < pts.Count; ++index)
        {
          if (pts[index].GetDistanceTo(p) < 0.0001)
            return index;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
      return -1;
    }
  }
}

/*
 * Builds the data tables behind two list outputs. The first has one row per selected tree part,
 * holding its gross area, the openings subtracted from it and an optional thumbnail. The second
 * has one row per roof tile name, with counts and ridge and hip lengths. FillThreeDAreaParts picks
 * parts by machine number and by building section or layer, works out each outline, and calls the
 * two setMinusApetureAndApertureInThreeDAreaRowGetMinus overloads; these clip openings to that
 * outline, raise the row's aperture totals and return the area to subtract. The tree keeps a
 * current node that many calls read or move, so the order of NODE_SetAsCurrent calls matters; the
 * roof tile methods merge duplicates through updateRoofTilesList or updateRoofTilesTable, and
 * failures are logged through ListError with an empty table returned.
 */
namespace BeaverLists.DataSets
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using MCppLink;
    using static BeaverLists.DataSets.Timbers;
    using BeaverLists.CommonList;
    using BeaverLists.Starting;
    using BeaverDll.Common;

    /// <summary>
    /// Generates the raw data for the list outputs.
    /// </summary>
    public partial class TableManager
    {
        #region Methods

        /// <summary>
        /// Fills the three dimensional areas with parts.
        /// </summary>
        /// <returns></returns>
        public DataTable FillThreeDAreaParts()
        {
            // Without a tree manager there is nothing to read, so an empty typed table is returned
            // rather than null.
            if (this.mTreeMan == null)
            {
                return new ThreeDAreaDataTable();
            }

            try
            {
                List<PolygonW> polyList;
                double delta = 0;

                var threeDArea = new ThreeDAreaDataTable();
                var mTree = this.mTreeMan.NC_OriginalTree;
                var treeHelp = new TreeHelper(mTree);

                // Machine numbers of the part nodes to list, taken from the project's area
                // defaults; the checks below add companion numbers, e.g. a list holding 80400 also
                // gets 80415, and an empty list falls back to 83010 alone.
                var treeMachines = Listhelper.IntCollectionToArrayW(mProject.ProjDefaults.XmlMan.StandardMachineNumbersArea);

                if (treeMachines.Contains(80400))
                {
                    treeMachines.Add(80415);
                }

                if (treeMachines.Count == 0)
                {
                    treeMachines.Add(83010);
                }

                if (treeMachines.Contains(80462))
                {
                    treeMachines.Add(80464);
                }

                // Machine numbers searched below a node when the part's own clients yield no
                // opening area to subtract.
                var numbers = new longArrayW();
                numbers.Add(80230);
                numbers.Add(30001);
                numbers.Add(30002);
                numbers.Add(30003);
                numbers.Add(80206);
                numbers.Add(80205);
                numbers.Add(80458);
                numbers.Add(44000);
                numbers.Add(44002);

                string currentStoryName = null;
                int currentStoryId = -1;
                int currentBuildingId = -1;
                string currentBuildingName = null;
                // Running row number; it only advances when a row is actually added, so skipped
                // parts leave no gaps.
                int number = 1;
                double delt = 0;

                var sel_buildIDs = this.mProject.ProjectInfo.UserSel_BuildIDs;
                intCollection threeDPartsSelected = null;
                // Parts come from the selected building sections or, in layer mode, from the
                // selected layers, both filtered by the machine numbers above.
                if (!this.mProject.ProjectInfo.mbLayer)
                {
                    threeDPartsSelected = this.mTreeMan.treeIDsFromBuildingSections(sel_buildIDs, treeMachines);
                }
                else
                {
                    threeDPartsSelected = this.mTreeMan.treeIDsFromLayers(sel_buildIDs, treeMachines);
                }

                var mat = this.mProject.ProjectInfo.SelectedMaterials;
                foreach (intObj threeDPartID in threeDPartsSelected)
                {
                    // With the visible-from-view option set, parts not active in the view get no
                    // row.
                    if (this.mProject.ProjectInfo.mbVisibleFromView &&
                        !this.mProject.mHIsActiv(threeDPartID.mVal))
                    {
                        continue;
                    }

                    // The ancestors found by machine numbers 80002 and 80001 give the building
                    // section and storey ids, with their names returned through the ref arguments.
                    currentBuildingId = treeHelp.GetParentByMachine(threeDPartID.mVal, ref currentBuildingName, 80002);
                    currentStoryId = treeHelp.GetParentByMachine(threeDPartID.mVal, ref currentStoryName, 80001);

                    // Material falls back from the node's material to its "BauteilMat" attribute
                    // and then to the localized string for key "NULL".
                    var material = mTreeMan.GetNodeMaterial(threeDPartID.mVal);
                    if (material == "")
                        material = mTreeMan.GetAttString(threeDPartID.mVal, "BauteilMat");
                    if (material == "")
                        material = mStrMan.FindStringByKey("NULL");
                    // When the material selection was not set up for this list, each material
                    // found is added to it, so the filter below lets the part through; otherwise
                    // only parts whose material is in the selection get a row.
                    if (!this.mProject.ProjectInfo.mWasTreeDArea)
                    {
                        if (!mat.Contains(material))
                            mat.Add(material);
                    }
                    if (mat != null && mat.Count > 0)
                    {
                        bool found = false;
                        foreach (var mm in mat)
                        {
                            if (mm == material)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                            continue;
                    }

                    var row = threeDArea.NewThreeDAreaRow();
                    // Values are set between BeginEdit and EndEdit, and the row only joins the
                    // table at the end once its areas are final.
                    row.BeginEdit();
                    row.Number = number;
                    row.StryID = currentStoryId;
                    row.StryName = currentStoryName;
                    row.BSecID = currentBuildingId;
                    row.BSecName = currentBuildingName;

                    row.TreeID = threeDPartID.mVal;

                    // The ancestors at machine numbers 80004, 80113 and 80111 drive the row name;
                    // the 80113 ancestor's name is cut to its first and last space-separated
                    // words, e.g. "Roof left 3" becomes "Roof 3".
                    int treeID = mTree.NODE_FindParent(threeDPartID.mVal, 80004);
                    int roof = mTree.NODE_FindParent(threeDPartID.mVal, 80113);
                    int s_RBalkenID = mTree.NODE_FindParent(threeDPartID.mVal, 80111);
                    string dachName = mTreeMan.Node_GetName(roof);
                    string[] roof3Dnames;
                    roof3Dnames = dachName.Split(' ');
                    dachName = roof3Dnames[0] + " " + roof3Dnames[roof3Dnames.Count() - 1];
                    if (roof > 0)
                    {
                        // The wRoofIndex of the 80004 ancestor maps to side 1 or 2: "0" gives
                        // (0+1)%2 = 1, "1" gives 2%2 = 0 which becomes 2, "2" gives 1 again; the
                        // name becomes "<roof>.<side>/<part name>".
                        int roofIndex = (int.Parse(mTree.NODE_AttribGet("wRoofIndex", treeID)) + 1) % 2;
                        if (roofIndex == 0)
                        {
                            roofIndex = 2;
                        }
                        row.Name = dachName + "." + roofIndex.ToString() + "/" + mTreeMan.Node_GetName(threeDPartID.mVal);
                    }
                    else
                    {
                        // Without an 80113 ancestor the 80111 ancestor is tried, then 80112, each
                        // name shortened the same way; a part with none of them keeps its own node
                        // name.
                        roof = mTree.NODE_FindParent(threeDPartID.mVal, 80111);
                        int besPapeBalken = mTree.NODE_FindParent(threeDPartID.mVal, 80112);
                        if (roof > 0)
                        {
                            roof3Dnames = mTreeMan.Node_GetName(s_RBalkenID).Split(' ');
                            dachName = roof3Dnames[0] + " " + roof3Dnames[roof3Dnames.Count() - 1];
                            // Here a missing or non-numeric wRoofIndex falls back to side 1
                            // instead of ending the whole list in the outer catch.
                            try
                            {
                                int roofIndex = (int.Parse(mTree.NODE_AttribGet("wRoofIndex", treeID)) + 1) % 2;
                                if (roofIndex == 0)
                                {
                                    roofIndex = 2;
                                }
                                row.Name = dachName + "." + roofIndex.ToString() + "/" + mTreeMan.Node_GetName(threeDPartID.mVal);
                            }
                            catch (Exception)
                            {
                                row.Name = dachName + ".1/" + mTreeMan.Node_GetName(threeDPartID.mVal);
                            }
                        }
                        else if (besPapeBalken > 0)
                        {
                            roof3Dnames = mTreeMan.Node_GetName(besPapeBalken).Split(' ');
                            dachName = roof3Dnames[0] + " " + roof3Dnames[roof3Dnames.Count() - 1];
                            // A parse failure here reaches the outer catch, which logs it and
                            // returns an empty table for the whole list.
                            int roofIndex = (int.Parse(mTree.NODE_AttribGet("wRoofIndex", treeID)) + 1) % 2;
                            if (roofIndex == 0)
                            {
                                roofIndex = 2;
                            }
                            row.Name = dachName + "." + roofIndex.ToString() + "/" + mTreeMan.Node_GetName(threeDPartID.mVal);
                        }
                        else
                        {
                            row.Name = mTreeMan.Node_GetName(threeDPartID.mVal);
                        }
                    }

                    row.Material = material;
                    row.LayerNum = mTreeMan.GetLayerNumber(threeDPartID.mVal);
                    row.LayerName = mTreeMan.GetLayerName(row.LayerNum);

                    // Every row starts as a positive area with zero openings; delt stays 0 and
                    // only resets the numeric columns.
                    row.PosNeg = "+";
                    row.ApertureCnt = 0;
                    row.ApertureQm = row.SubstractArea =
                        row.AreaBrutto = row.AreaNetto = row.Circumference = delt;
                    polyList = new List<PolygonW>();

                    // Only a part that can be made the tree's current node gets a row; the outline
                    // and client calls below read that current node.
                    if (mTree.NODE_SetAsCurrent(threeDPartID.mVal))
                    {
                        PolygonW outlinePoly;

                        // Areas are scaled by 0.0001 and lengths by 0.01, e.g. a 200 by 300
                        // outline gives area 60000, stored as 6, and perimeter 1000, stored as 10.
                        // polyList[0] is the outline that openings are clipped to.
                        outlinePoly = mTree.PLATE_GetPolygon(-1);
                        if (outlinePoly != null)
                        {
                            row.AreaBrutto = Math.Abs(outlinePoly.ComputeArea() * 0.0001);
                            row.Circumference = Math.Abs(Listhelper.ComputeCircumference(outlinePoly) * 0.01);
                            polyList.Add(outlinePoly);
                        }
                        else
                        {
                            // Without a plate polygon a rectangle LX by WY is built from the node
                            // parameters, anchored at the origin; a negative dimension leaves the
                            // area at 0 and adds no outline.
                            double width = mTreeMan.GetNodeParaDbl(threeDPartID.mVal, "WY");
                            double length = mTreeMan.GetNodeParaDbl(threeDPartID.mVal, "LX");

                            if (!(width < 0) && !(length < 0))
                            {
                                row.AreaBrutto = Math.Abs(length * width * 0.0001);
                                row.Circumference = Math.Abs(length * 2 + width * 2) * 0.01;
                                outlinePoly = new PolygonW();
                                outlinePoly.Add(new PolyPointW(0, 0, 0));
                                outlinePoly.Add(new PolyPointW(length, 0, 0));
                                outlinePoly.Add(new PolyPointW(length, width, 0));
                                outlinePoly.Add(new PolyPointW(0, width, 0));
                                polyList.Add(outlinePoly);
                            }
                        }

                        // cntClients both gates the searches and records whether any candidates
                        // were found; later searches overwrite it with their own sizes.
                        var cntClients = mTree.NODE_ClientGetCnt();
                        delta = 0;
                        var ret = threeDPartID.mVal;
                        var machineNumber = mTreeMan.GetNodeMachineNumer(threeDPartID.mVal);

                        // For machine number 40007 the bough search starts at the parent node
                        // instead of the part itself.
                        if (machineNumber == 40007)
                        {
                            ret = mTree.NODE_GetParentID();
                        }

                        // First the part's direct clients are checked for openings, except for the
                        // listed machine numbers. Only when that subtracts nothing are the boughs
                        // searched: the numbers list below ret, then machine number 4005 below the
                        // part, whose result is added to delta.
                        if (machineNumber != 40001 &&
                            machineNumber != 40002 &&
                            machineNumber != 40003 &&
                            machineNumber != 40004 &&
                            machineNumber != 40006 &&
                            machineNumber != 40008 && cntClients > 0 && polyList.Count > 0)
                        {
                            List<PolygonW> list = null;
                            delta = setMinusApetureAndApertureInThreeDAreaRowGetMinus(row, cntClients, threeDPartID.mVal,
                                polyList[0], out list);
                            if (delta == 0)
                            {
                                var ids = mTree.BOUGH_GetTreeIDArray(ret, numbers);
                                cntClients = ids.Count;
                                if (cntClients > 0)
                                {
                                    delta =
                                        setMinusApetureAndApertureInThreeDAreaRowGetMinus
                                            (row, ids, threeDPartID.mVal, polyList[0], out list);
                                    if (delta != 0)
                                    {
                                        foreach (var polyLin in list)
                                        {
                                            polyList.Add(polyLin);
                                        }
                                    }
                                }

                                // Machine number 4005 nodes below the part are searched
                                // separately, and their subtracted area is added on top of the
                                // first bough search.
                                longArrayW numbers2 = new longArrayW();
                                numbers2.Add(4005);
                                ids = mTree.BOUGH_GetTreeIDArray(threeDPartID.mVal, numbers2);
                                cntClients += ids.Count;
                                if (ids.Count > 0)
                                {
                                    double del =
                                        setMinusApetureAndApertureInThreeDAreaRowGetMinus
                                            (row, ids, threeDPartID.mVal, polyList[0], out list);
                                    if (del != 0)
                                    {
                                        delta += del;
                                        foreach (var polyLin in list)
                                        {
                                            polyList.Add(polyLin);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (var polyLin in list)
                                {
                                    polyList.Add(polyLin);
                                }
                            }
                        }

                        // When no search found candidates, openings are looked for below the
                        // parent of the tree's current node, except for 10502 parts;
                        // NODE_GetParentID reads whichever node the earlier calls left current.
                        if (cntClients == 0 &&
                            machineNumber != 10502)
                        {
                            ret = mTree.NODE_GetParentID();

                            /// This is only correct for the cases listed within the if condition.
                            /// In the case of placements the apertures/windows should not be found on the 
                            /// level of the placements.
                            /// Checked against the following levels infill placements - NODE_GetParentID retrun the correct plate.
                            /// Just in case of placements plus other node level infill inside a placement the windows 
                            /// are not taken into account to minus the windows are.
                            if (machineNumber == 10504)
                            {
                                ret = threeDPartID.mVal;
                            }

                            var ids = mTree.BOUGH_GetTreeIDArray(ret, numbers);
                            cntClients = ids.Count;
                            if (cntClients > 0)
                            {
                                List<PolygonW> list = null;
                                delta = setMinusApetureAndApertureInThreeDAreaRowGetMinus(row, ids, threeDPartID.mVal,
                                    polyList[0], out list);
                                if (delta != 0)
                                {
                                    foreach (var polyLin in list)
                                    {
                                        polyList.Add(polyLin);
                                    }
                                }
                            }
                        }

                        double scaleWidth = 1.0;
                        double scaleHeight = 1.0;
                        Bitmap picture = null;
                        var myPen = new Pen(Brushes.Black, 1);
                        double xMiniMal = 0;
                        double yMiniMal = 0;
                        // The thumbnail draws the outline and each clipped opening into a 63 by 23
                        // bitmap, and the polygons drawn are also kept in the bitmap's Tag.
                        if (this.mProject.ProjectInfo.showImageTreeDArea)
                        {
                            for (var i = 0; i < polyList.Count; i++)
                            {
                                PolygonW thePoly = polyList[i];
                                var widthTemp = thePoly.Get_Xmax() - thePoly.Get_Xmin();
                                var heightTemp = thePoly.Get_Ymax() - thePoly.Get_Ymin();
                                if (i == 0)
                                {
                                    // Scale factors come from the outline only, fitting it into 59
                                    // by 19 pixels; the smaller factor is used for both axes to
                                    // keep the aspect, e.g. 500 by 250 gives 0.118 and 0.076, so
                                    // the outline draws 38 by 19.
                                    scaleWidth = 59 / widthTemp;
                                    scaleHeight = 19 / heightTemp;
                                }
                                // Y is negated because bitmap rows grow downward.
                                PolygonW mirrorPoly = new PolygonW();
                                for (int p = 0; p < thePoly.Count; p++)
                                {
                                    PolyPointW pointToAdd = thePoly.Item(p);
                                    mirrorPoly.Add(new PolyPointW(pointToAdd.X, -pointToAdd.Y, pointToAdd.Z));
                                }
                                // The offset is taken from the mirrored outline only and reused
                                // for every opening, so openings keep their place relative to it;
                                // after the shift of 2 the outline's minimum corner sits at (2, 2)
                                // before scaling.
                                if (i == 0)
                                {
                                    if (mirrorPoly.Get_Xmin() < 0 || mirrorPoly.Get_Xmin() > 0)
                                        xMiniMal = mirrorPoly.Get_Xmin();
                                    if (mirrorPoly.Get_Ymin() < 0 || mirrorPoly.Get_Ymin() > 0)
                                        yMiniMal = mirrorPoly.Get_Ymin();
                                }
                                mirrorPoly.Translate(-xMiniMal + 2, -yMiniMal + 2);
                                if (picture == null)
                                {
                                    picture = new Bitmap(63, 23);
                                }

                                using (var gr = Graphics.FromImage(picture))
                                {
                                    System.Drawing.PointF[] pt = new PointF[mirrorPoly.Count];
                                    for (int j = 0; j < mirrorPoly.Count; j++)
                                    {
                                        PolyPointW pointToAdd = mirrorPoly.Item(j);
                                        if (scaleWidth < scaleHeight)
                                            pt[j] = new PointF((float)(pointToAdd.X * scaleWidth), (float)(pointToAdd.Y * scaleWidth));
                                        else
                                            pt[j] = new PointF((float)(pointToAdd.X * scaleHeight), (float)(pointToAdd.Y * scaleHeight));
                                    }
                                    gr.DrawPolygon(myPen, pt);
                                    // The Tag accumulates the mirrored, unscaled polygons in
                                    // drawing order, outline first.
                                    if (picture.Tag == null)
                                    {
                                        picture.Tag = new List<PolygonW> {mirrorPoly};
                                    }
                                    else
                                    {
                                        var polyList2 = (picture.Tag as List<PolygonW>);
                                        polyList2.Add(mirrorPoly);
                                        picture.Tag = polyList2;
                                    }
                                }
                            }
                            row.Picture = picture;
                            myPen.Dispose();
                        }

                        // Net area is gross area minus the opening area that passed the
                        // minimum-size threshold in the helper methods.
                        row.AreaNetto = row.AreaBrutto - delta;
                        number++;
                        threeDArea.Rows.Add(row);
                        // AcceptChanges right after adding marks the row as unchanged, so the
                        // table holds no pending additions.
                        row.AcceptChanges();
                        row.EndEdit();
                    }
                }

                return threeDArea;
            }
            catch (Exception ex)
            {
                // A failure on any part discards all rows built so far: the error is logged and an
                // empty table returned.
                ListError.AddErrorToList(ex);
                return new ThreeDAreaDataTable();
            }
      }

    /// <summary>
    /// Walks the current part's clients by index from 0 to cntClients - 1, treating those with
    /// machine numbers 80451 to 80458 as openings. Each plate polygon is intersected with the part
    /// outline at tolerance 1 and only the first piece is kept. Every overlapping one adds to
    /// ApertureCnt and listPoly, but its area counts toward ApertureQm, SubstractArea and the
    /// returned total only above mdMinusOpen3DArea minus 0.001; with a threshold of 0.5, an opening
    /// of exactly 0.5 counts and 0.3 does not.
    /// </summary>
    private double setMinusApetureAndApertureInThreeDAreaRowGetMinus(ThreeDAreaRow row, int cntClients,
        int threeDPartID,
        PolygonW parPoly,
        out List<PolygonW> listPoly)
    {
      listPoly = new List<PolygonW>();
      var mTree = mTreeMan.NC_OriginalTree;
      double delta2 = 0;

      for (var i = 0; i < cntClients; i++)
      {
        // The part is made current again on each pass because selecting a client moves the current
        // node; a result below 1 from NODE_ClientSetAsCurrent skips that index.
        if (mTree.NODE_SetAsCurrent(threeDPartID))
        {
          if (mTree.NODE_ClientSetAsCurrent(i) >= 1)
          {
            var machNum = mTree.NODE_GetMachineNumber();
            if (machNum == 80451 ||
                machNum == 80452 ||
                machNum == 80453 ||
                machNum == 80454 ||
                machNum == 80455 ||
                machNum == 80456 ||
                machNum == 80457 ||
                machNum == 80458)
            {
              var poly = mTree.PLATE_GetPolygon(-1);
              if (poly != null)
              {
                var intersect = PolygonW.BoolIntersection(parPoly, poly, 1d);
                if (intersect != null && intersect.Count >= 1)
                {
                  poly = intersect.Item(0);
                  row.ApertureCnt++;
                  listPoly.Add(poly);
                  var qm = Math.Abs(poly.ComputeArea() * 0.0001);
                  if (qm > this.mProject.ProjectInfo.mdMinusOpen3DArea - 0.001)
                  {
                    row.ApertureQm += qm;
                    delta2 += qm;
                    row.SubstractArea += qm;
                  }
                }
              }
            }
          }
        }
      }

      return delta2;
    }

    /// <summary>
    /// Same bookkeeping for an explicit list of tree ids with a wider set of machine numbers.
    /// Unlike the other overload, every accepted opening adds to ApertureQm, while only
    /// SubstractArea and the returned total are held to the mdMinusOpen3DArea threshold.
    /// </summary>
    private double setMinusApetureAndApertureInThreeDAreaRowGetMinus(ThreeDAreaRow row, longArrayW clientIDs,
        int threeDPartID,
        PolygonW parPoly, out List<PolygonW> polyList)
    {
      polyList = new List<PolygonW>();
      var mTree = mTreeMan.NC_OriginalTree;
      double delta2 = 0;
      var numbers = new longArrayW();
      numbers.Add(80451);
      numbers.Add(80452);
      numbers.Add(80453);
      numbers.Add(80454);
      numbers.Add(80455);
      numbers.Add(80456);
      numbers.Add(80457);
      numbers.Add(80458);
      numbers.Add(80230);
      numbers.Add(30002);
      numbers.Add(30003);
      numbers.Add(4005);

      for (var z = 0; z < clientIDs.Count; z++)
      {
        var id = clientIDs.ItemVal(z);
        // Each id is made current before its machine number and polygon are read; ids below 1 are
        // skipped.
        mTree.NODE_SetAsCurrent(id);
        if (id >= 1)
        {
          var machNum = mTree.NODE_GetMachineNumber();
          if (numbers.mArray.Contains(machNum))
          {
            var poly = mTree.PLATE_GetPolygon(-1);
            double qm;
            // For 30002 and 30003 the polygon comes from the project's aperture object instead:
            // its first polygon, moved by PositionInWall along x and by Parapet minus the part's
            // movement Z along y.
            if (machNum == 30002 ||
                machNum == 30003)
            {
                var child = mProject.mGetAperture(id);
                var itemValues = child.GetPolygons(false);

                mTree.NODE_SetAsCurrent(threeDPartID);
                var mov = mTree.NODE_MovementGet(0);
                if (mov == null)
                {
                    mov = new MovementW();
                }
                poly = itemValues[0][0] as PolygonW;
                poly.Translate(child.PositionInWall, child.Parapet - mov.dValZ);
            }
            else if (machNum == 4005 &&
              mTree.NODE_GetJointID(id) > 0)
            {
              continue;
            }

            // Every type except 4005 is clipped to the part outline and dropped if nothing
            // overlaps; 4005 polygons are used as found.
            if (machNum != 4005)
            {
              var intersect = PolygonW.BoolIntersection(parPoly, poly, 1d);
              if (intersect == null || intersect.Count < 1)
              {
                continue;
              }

              poly = intersect.Item(0);
            }
            else if (machNum == 4005 &&
              poly == null)
            {
              var d = mTree.NODE_ParameterGet("D").dVal;
              poly = new PolygonW();
              var d_2 = d * 0.5;
              double angle = 30.0;
              double yIst = Math.Sin((angle) / 180 * Math.PI) * d_2;
              while (yIst > 15)
              {
                angle -= 1.0;
                yIst = Math.Sin((angle) / 180 * Math.PI) * d_2;
              }
              var steps = (int)(90.0 / angle);
              if (steps < 3)
              {
                steps = 3;
              }

              angle = 90.0 / steps;
              double tempAngle = angle;
              var punkte = new List<VecXYZ>();
              do
              {
                double x = Math.Cos(tempAngle / 180 * Math.PI) * d_2;
                double y = Math.Sin(tempAngle / 180 * Math.PI) * d_2;
                punkte.Add(new VecXYZ(x, y, 0));
                tempAngle += angle;
                } while (tempAngle < 89.0);

                // The quarters are added top, left, bottom, right around the centre (D/2, -D/2),
                // so the shape fills the box from (0, -D) to (D, 0).
                poly.Add(new PolyPointW(d_2, 0, 0, d_2));
                for (int j = punkte.Count - 1; j >= 0; j--)
                {
                    poly.Add(new PolyPointW(d_2 - punkte[j].X, -d_2 + punkte[j].Y, 0));
                }

                poly.Add(new PolyPointW(0, -d_2, 0));
                foreach (VecXYZ myPoint in punkte)
                {
                    poly.Add(new PolyPointW(d_2 - myPoint.X, -d_2 - myPoint.Y, 0));
                }
                poly.Add(new PolyPointW(d_2, -d, 0));
                for (int j = punkte.Count - 1; j >= 0; j--)
                {
                    poly.Add(new PolyPointW(d_2 + punkte[j].X, -d_2 - punkte[j].Y, 0));
                }
                poly.Add(new PolyPointW(d, -d_2, 0));
                foreach (VecXYZ myPoint in punkte)
                {
                    poly.Add(new PolyPointW(d_2 + myPoint.X, -d_2 + myPoint.Y, 0));
                }
                // The node's position, read from row 4 of its matrix, is mapped into the part's
                // plate coordinates with the inverted plate matrix; the shift then centres the
                // circle on that point.
                Matrix43 invMat = new Matrix43(mTree.PLATE_GetMatrix(threeDPartID)).Invert();
                Matrix43W rM = mTree.NODE_GetMatrix(id);
                VecXYZ pos = invMat.MultPoint(new XYZW(rM.Get41(), rM.Get42(), rM.Get43()));
                poly.Translate(pos.X - d_2, pos.Y + d_2);
            }

            row.ApertureCnt++;
            polyList.Add(poly);

            // Areas are scaled by 0.0001 as for the outline, e.g. a polygon area of 25000 gives
            // 2.5.
            qm = Math.Abs(poly.ComputeArea() * 0.0001);
            row.ApertureQm += qm;
            if (qm > this.mProject.ProjectInfo.mdMinusOpen3DArea - 0.001)
            {
              delta2 += qm;
              row.SubstractArea += qm;
            }
          }
        }
      }

      return delta2;
    }

    /// <summary>
    /// Fills the roof tiles.
    /// </summary>
    /// <returns></returns>
    public DataTable FillRoofTilesOld()
    {
      // Counts roof tile nodes with machine number 80512 per building section and storey, one row
      // per node name, merging repeats into Amount.
      var roofTiles = new RoofTilesDataTable();
      if (this.mTreeMan == null)
      {
        return roofTiles;
      }

      try
      {
        var treeHelp = new TreeHelper(this.mTreeMan.NC_OriginalTree);

        var numbers = new longArrayW();
        numbers.Add(80512);
        var sel_buildIDs = this.mProject.ProjectInfo.UserSel_BuildIDs;
        intCollection dachziegelIDsSelected = null;
        // Only the building-section selection is handled; in layer mode the id collection stays
        // null and the empty table is returned.
        if (!this.mProject.ProjectInfo.mbLayer)
        {
          dachziegelIDsSelected = this.mTreeMan.treeIDsFromBuildingSections(sel_buildIDs, numbers);
        }

        if (dachziegelIDsSelected == null)
        {
          return roofTiles;
        }

        string currentBuildingName = null;
        string currentStoryName = null;
        foreach (intObj dachziegelID in dachziegelIDsSelected)
        {
          var currentBuildingId = treeHelp.GetParentByMachine(dachziegelID.mVal, ref currentBuildingName,
            80002);
          var currentStoryId = treeHelp.GetParentByMachine(dachziegelID.mVal, ref currentStoryName,
            80001);
          var row = roofTiles.NewRoofTilesRow();

          row.BeginEdit();
          row.BSecID = currentBuildingId;
          row.StryID = currentStoryId;
          row.BSecName = currentBuildingName;
          row.StryName = currentStoryName;

          row.Remark = string.Empty;
          row.Name = mTreeMan.Node_GetName(dachziegelID.mVal);
          row.Amount = 1;

          // A row is added only when none with the same name, storey and section exists; otherwise
          // updateRoofTilesTable has already raised that row's Amount and this row is dropped.
          if (this.updateRoofTilesTable(roofTiles, row))
          {
            roofTiles.Rows.Add(row);
            row.EndEdit();
          }
        }

        return roofTiles;
      }
      catch (Exception ex)
      {
        ListError.AddErrorToList(ex);
        return new RoofTilesDataTable();
      }
    }

    /// <summary>
    /// Builds the roof tile list from the selected storeys and building sections. Below each
    /// section, the groups with machine number 80513 supply the tile type through their "TileName"
    /// attribute, and the 80512 nodes under each group are counted one by one. Each group also gets
    /// one entry named by the "Laengen" string that carries the group's ridge and arris lengths
    /// with a tile count of 0. Entries are merged within each section before being written as rows.
    /// </summary>
    public DataTable FillRoofTiles()
    {
      
      var roofTilesTable = new RoofTilesDataTable();
      if (this.mTreeMan == null)
      {
        return roofTilesTable;
      }

      try
      {
        var treeHelp = new TreeHelper(this.mTreeMan.NC_OriginalTree);

        var numbers = new longArrayW();
        numbers.Add(80512);

        var lastGroupMachine = new longArrayW();
        lastGroupMachine.Add(80513);

        foreach (var level in this.mProject.ProjectInfo.SelectedStoreysAndBuildingSections)
        {
          foreach (var section in level.BuildingSections)
          {
            var tiles = new List<RoofTileValue>();
            // tiles is reset per section, so merging never crosses building sections.
            var groupsWithTiles = this.mTreeMan.bough_getTreeIDArray(section.Number, lastGroupMachine);

            foreach (var tileGroup in groupsWithTiles)
            {
              var tileID = mProject.TheTree.NODE_AttribGet("TileName", tileGroup);
              var tileSet = this.mTreeMan.bough_getTreeIDArray(tileGroup, numbers);

              foreach (var tile in tileSet)
              {
                // Hidden tiles are skipped only when the visible-from-view option is set.
                if (!this.mProject.ProjectInfo.mbVisibleFromView || this.mProject.mHIsActiv(tile))
                {
                  var temptileValue = new RoofTileValue
                  {
                    StoryId = level.StoreyNumberName.Number,
                    BuildSecId = section.Number,
                    StoryName = level.StoreyNumberName.Name,
                    TileCount = 1,
                    BuildSecName = section.Name,
                    TileName = this.mTreeMan.Node_GetName(tile),
                    RoofTileName = tileID,
                    Remark = string.Empty,
                    Ridge = 0,
                    Hip = 0,
                    AddTileCount = true
                                               
                  };
                  if (this.updateRoofTilesList(tiles, temptileValue))
                  {
                    tiles.Add(temptileValue);
                  }
                }
              }

              // AddTileCount false keeps merging from raising this lengths entry's count; merging
              // only adds up its lengths.
              var ridgeArrisTileValue = new RoofTileValue
              {
                StoryId = level.StoreyNumberName.Number,
                BuildSecId = section.Number,
                StoryName = level.StoreyNumberName.Name,
                TileCount = 0,
                BuildSecName = section.Name,
                TileName = mProject.StringMan.FindStringByKey("Laengen"),
                RoofTileName = tileID,
                Remark = string.Empty,
                Ridge = 0,
                Hip = 0,
                AddTileCount = false

              };
              // Lengths are scaled by 0.01, e.g. a RidgeLen of 450 becomes 4.5; non-positive
              // values leave 0.
              var ridgeLength = this.mTreeMan.GetAttDouble(tileGroup, "RidgeLen");
              if (ridgeLength > 0)
              {
                ridgeArrisTileValue.Ridge = ridgeLength*0.01;
              }
              var arrisLength = this.mTreeMan.GetAttDouble(tileGroup, "ArrisLen");
              if (arrisLength > 0)
              {
                ridgeArrisTileValue.Hip = arrisLength*0.01;
              }
              
              if (this.updateRoofTilesList(tiles, ridgeArrisTileValue))
              {
                tiles.Add(ridgeArrisTileValue);
              }

            }

            // Merged entries become rows in the column order that AddRoofTilesRow takes.
            foreach (var tile in tiles)
            {
              roofTilesTable.AddRoofTilesRow(
                tile.TileName, 
                tile.RoofTileName, 
                tile.TileCount, 
                tile.Ridge,
                tile.Hip,
                tile.Remark,
                tile.BuildSecId, 
                tile.StoryId, 
                tile.BuildSecName, 
                tile.StoryName);
              }
          }
        }

        return roofTilesTable;
      }
      catch (Exception ex)
      {
        ListError.AddErrorToList(ex);
        return new RoofTilesDataTable();
      }
    }

    /// <summary>
    /// Merges tileValue into the first entry that isSame reports as equal: the count grows by one
    /// if tileValue asks for it, and positive ridge and hip lengths are added. Returns true only
    /// when no match exists, telling the caller to append tileValue itself; two tiles of the same
    /// kind thus end as one entry with TileCount 2.
    /// </summary>
    private bool updateRoofTilesList(List<RoofTileValue> theList, RoofTileValue tileValue)
    {
        var bNewItem = true;
        foreach (var item in theList)
        {
            if (item.isSame(tileValue))
            {
                if (tileValue.AddTileCount)
                {
                    item.TileCount++;
                }

                if (tileValue.Ridge > 0)
                {
                    item.Ridge += tileValue.Ridge;
                }

                if (tileValue.Hip > 0)
                {
                    item.Hip += tileValue.Hip;
                }

                bNewItem = false;
                break;
            }
        }

        return bNewItem;
    }

    /// <summary>
    /// Raises Amount by one on every row matching name, storey id and section id, and returns true
    /// only when none matched, so the caller adds the new row. In tables built by FillRoofTilesOld
    /// at most one row matches, because a row is only added when none did.
    /// </summary>
    private bool updateRoofTilesTable(RoofTilesDataTable roofTiles, RoofTilesRow row)
    {
        var roofTilesRows = roofTiles.Rows.Cast<RoofTilesRow>().Where(rw => rw.Name == row.Name && rw.StryID == row.StryID && rw.BSecID == row.BSecID).ToList();
      foreach (var tile in roofTilesRows)
      {
        tile.BeginEdit();
        var amount = tile.Amount;
        tile.Amount = amount + 1;
        tile.EndEdit();
      }

      return roofTilesRows.Count == 0;
    }

    /// <summary>
    /// Sums Amount, Ridge and Hip over the rows with the given name and storey id across all
    /// building sections, appends the name with that count and the ridge and hip sums to
    /// alreadyFound, and returns the count. Rows are cast to RoofTilesRow, so tiles must be a roof
    /// tiles table; two matching rows of 3 and 4 tiles give 7.
    /// </summary>
    public static int getTileCountUpdateAlreadyFound(DataTable tiles, int filterStoryId,
        int filterBSecId, string filterTileName, ref List<KeyValue<StringIntPair,KeyValue<double, double>>> alreadyFound)
        {
           var roofTilesRows = tiles.Rows.Cast<RoofTilesRow>().Where(rw => rw.Name == filterTileName && rw.StryID ==  filterStoryId).ToList();
            var tileCountSum = 0;
            double ridgeSum = 0;
            double hipSum = 0;
            foreach (var row in roofTilesRows)
            {
                tileCountSum += row.Amount;
                ridgeSum += row.Ridge;
                hipSum += row.Hip;
    }
            alreadyFound.Add(
                new KeyValue<StringIntPair, KeyValue<double, double>>(
                    new StringIntPair() { Name = filterTileName, Number = tileCountSum },
                    new KeyValue<double, double>(ridgeSum, hipSum)));
            return tileCountSum;
        }

    #endregion Methods
  }
}

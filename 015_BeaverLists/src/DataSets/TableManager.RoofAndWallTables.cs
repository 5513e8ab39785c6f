/*
 * Builds typed DataTables from the project's node tree for roof parts, wall components, shifters,
 * building area sums, walls and window/door elements. Each public Fill method walks the tree for
 * the user's selected IDs and returns one table, an empty table, or null. The walks depend on a
 * current-node cursor: NODE_SetAsCurrent moves it, and the name, machine-number and layer queries
 * read from it, so each such query must follow its own successful SetAsCurrent. Ancestor lookups
 * by machine number through TreeHelper supply the storey and building-section IDs and names for
 * the rows. The private row helpers for shifters and wall components clear cut flags on the
 * parameter object they receive, so repeated calls on one object yield different rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


using BeaverLists.CommonList;
using BeaverLists.Starting;

using BeaverDll.Common;
using BeaverDll.Sounds;
using MCppLink;

namespace BeaverLists.DataSets
{
   public partial class TableManager
   {
      /// <summary>
      /// Builds one roof-parts row for each reference line of each roof partial of every selected
      /// building, skipping lines reported as hip to verge, and adds rows for dormer side areas
      /// found below those lines. Returns null when the tree manager, project, project info,
      /// selection or tree is missing.
      /// </summary>
      public Timbers.RoofPartsDataTable FillRoofPartsNew87(bool isLayer)
      {
         if (mTreeMan == null || mProject == null || mProject.ProjectInfo == null || mProject.ProjectInfo.UserSel_BuildIDs == null)
            return null;

         MCppLink.NCTreeStructW theTree = mProject.TheTree;
         if (theTree == null)
            return null;

         // If either sound is listed, the project's roof tile edge option is turned off before any
         // rows are built; nothing here turns it back on.
         if (SoundControl.s_IsSoundListed(7005) || SoundControl.s_IsSoundListed(7006))
            mProject.bUseRoofTileEdges = false;


         try
         {
            BeaverLists.CommonList.TreeHelper theHelp = new BeaverLists.CommonList.TreeHelper(theTree);
            string strName = "";
            string strText = "";
            int layerID = -1;

            Timbers.RoofPartsDataTable theTable = new Timbers.RoofPartsDataTable();
            // One RoofPartsParam built from the project is shared by every row of this call.
            BeaverLists.CommonList.RoofPartsParam rPara = new BeaverLists.CommonList.RoofPartsParam(mProject);

            foreach (intObj bUID in mProject.ProjectInfo.UserSel_BuildIDs)
            {
               int buildID = bUID.mVal;
               // strText receives the name of the 80002 ancestor and strName the name of the 80001
               // ancestor, and both go into every row of this building. A building that lacks
               // either ancestor yields no rows.
               layerID = theHelp.GetParentByMachine(buildID, ref strText, 80002);
               int storeyID = theHelp.GetParentByMachine(buildID, ref strName, 80001);
               if (storeyID >= 0 && layerID >= 0)
               {
                  intCollection partialIDs = theHelp.RoofPartialsOnly(buildID);
                  if (partialIDs != null && partialIDs.Count >= 1)
                  {
                     // polyByTriangle is created once per building and passed by reference into
                     // every row fill for it, so whatever FillRoofPartsRow stores in it carries
                     // over to the later rows of the same building.
                     longArrayW polyByTriangle = new longArrayW();

                     intCollection refLineIDs = null;
                     foreach (intObj partialID in partialIDs)
                     {
                        // Here refLineIDs is only checked for being non-empty, and it is walked
                        // later for the rows. The polygon gathering below reads the reference
                        // lines of all partials again.
                        refLineIDs = theHelp.PartialRefLineIDs(partialID.mVal);
                        if (refLineIDs != null && refLineIDs.Count >= 1)
                        {
                           // cnt numbers the rows of this partial from 1, grows only for lines
                           // that reach a row call, and restarts for the next partial.
                           int cnt = 1;
                           PolygonW factlPoly = new PolygonW();
                           // The bounds start at zero, and firstTime lets the first point of the
                           // first polygon seed them, so a roof lying wholly at positive
                           // coordinates does not get a box reaching back to the origin. If no
                           // polygon is found, the box collapses to four points at 0,0.
                           double minX = 0, minY = 0, maxX = 0, maxY = 0;
                           List<MCppLink.PolygonW> polyPts = new List<PolygonW>();
                           bool firstTime = true;
                           // Polygons are gathered from the reference lines of every partial of
                           // the building, not only the current one, so each partial's rows
                           // receive polygons from all of them.
                           foreach (intObj partialRefLineID in partialIDs)
                           {
                              foreach(intObj refLineID in theHelp.PartialRefLineIDs(partialRefLineID.mVal))
                              {
                              // Children below the reference line with machine numbers from 80399
                              // to 80450 are handled one by one. Each becomes one or more polygons
                              // transformed by its node matrix.
                              longArrayW tris = theTree.BOUGH_GetTreeIDArray(refLineID.mVal, 80399, 80450);
                              for (int tri = 0; tri < tris.Count; tri++)
                              {
                                 PolygonW poly = theTree.PLATE_GetPolygon(tris.ItemVal(tri));
                                 // A null plate polygon sends the node down the face path. A
                                 // non-null one is transformed and measured directly in the else
                                 // branch.
                                 if (poly == null)
                                 {
                                    // Can't call PLATE_GetPolygon since it's a Triangle!
                                    // Use NODE_GetFaceObj() to compute faces and then extract the polygons
                                    List<MCppLink.XYZW> facePts = new List<XYZW>();
                                    List<MCppLink.Face> faces = new List<Face>();
                                    if (theTree.NODE_GetFaceObj(tris.ItemVal(tri), facePts, null, faces))
                                    {
                                       foreach (Face actFace in faces)
                                       {
                                          List<XYZW> helpFace = new List<XYZW>();
                                          // Each face lists indices into facePts, and its points
                                          // are copied in that order into a new polygon, so one
                                          // node can add several polygons to polyPts.
                                          actFace.m_Pts.ForEach(i => { helpFace.Add(facePts[i]); });

                                          var points = helpFace.Select(xyzw => new PolyPointW(xyzw.GetX(), xyzw.GetY(), xyzw.GetZ()));

                                          poly = new PolygonW();
                                          foreach (PolyPointW pp in points)
                                             poly.Add(pp);

                                          // Every face polygon gets the node's matrix after its
                                          // points are built and before the bounds are measured,
                                          // so the bounds are in transformed coordinates.
                                          Matrix43W mat43 = theTree.NODE_GetMatrix(tris.ItemVal(tri));
                                          poly.Trans(mat43);

                                          polyPts.Add(poly);

                                          if(firstTime)
                                          {
                                          minX = poly.Item(0).X;
                                          minY = poly.Item(0).Y;
                                          maxX = poly.Item(0).X;
                                          maxY = poly.Item(0).Y;
                                                firstTime = false;
                                          }

                                          // Only X and Y enter the bounds. Z is ignored, which
                                          // matches the flat box built below.
                                          for (int i = 0; i < poly.Count; i++)
                                          {
                                             minX = Math.Min(minX, poly.Item(i).X);
                                             minY = Math.Min(minY, poly.Item(i).Y);
                                             maxX = Math.Max(maxX, poly.Item(i).X);
                                             maxY = Math.Max(maxY, poly.Item(i).Y);
                                          }
                                       }
                                    }
                                 }
                                 else
                                 {
                                    // A plate polygon is transformed, stored and measured the same
                                    // way as a face polygon.
                                    Matrix43W mat43 = theTree.NODE_GetMatrix(tris.ItemVal(tri));
                                    poly.Trans(mat43);
                                    polyPts.Add(poly);

                                          if (firstTime)
                                          {
                                             minX = poly.Item(0).X;
                                             minY = poly.Item(0).Y;
                                             maxX = poly.Item(0).X;
                                             maxY = poly.Item(0).Y;
                                             firstTime = false;
                                          }

                                          for (int i = 0; i < poly.Count; i++)
                                    {
                                       minX = Math.Min(minX, poly.Item(i).X);
                                       minY = Math.Min(minY, poly.Item(i).Y);
                                       maxX = Math.Max(maxX, poly.Item(i).X);
                                       maxY = Math.Max(maxY, poly.Item(i).Y);
                                    }
                                 }
                              }
                              }
                           }

                           // Create boundary box
                           factlPoly.Add(new PolyPointW(minX, minY, 0));
                           // Together with the first corner, the box runs min/min, max/min,
                           // max/max, min/max at Z 0. Polygons spanning X 0 to 10 and Y 2 to 8
                           // give (0,2), (10,2), (10,8), (0,8).
                           factlPoly.Add(new PolyPointW(maxX, minY, 0));
                           factlPoly.Add(new PolyPointW(maxX, maxY, 0));
                           factlPoly.Add(new PolyPointW(minX, maxY, 0));

                           // Insert at the beginning of List
                           polyPts.Insert(0, factlPoly);


                           // polyPts now holds the bounding box at index 0, followed by the
                           // measured polygons in the order they were found. A reference line that
                           // TreeHelper reports as hip to verge gets neither a row nor dormer
                           // rows.
                           foreach (intObj refLineID in refLineIDs)
                           {
                              bool isHipToGableRefLine = theHelp.IsPartialHipToVerge(refLineID.mVal, mTreeMan);

                              if (!isHipToGableRefLine)
                              {
                                 // The row fill receives the whole polyPts list. false marks a
                                 // reference-line row, while dormer side areas pass true.
                                 FillRoofPartsRow(theHelp, ref theTable, rPara, ref polyByTriangle, storeyID, buildID, strName, strText, refLineID.mVal, cnt, false, polyPts);
                                 cnt++;

                                 #region Dormers
                                 // Making the reference line current lets NODE_ClientGetID(1) read
                                 // its client. The 80201 roof parts below that client are then
                                 // searched for dormers. If the line cannot be made current, its
                                 // dormers are skipped.
                                 if (theTree.NODE_SetAsCurrent(refLineID.mVal))
                                 {
                                    int clientPartialID = theTree.NODE_ClientGetID(1);
                                    longArrayW roofParts = theTree.BOUGH_GetTreeIDArray(clientPartialID, 80201, 80201);
                                    if (roofParts != null && roofParts.Count >= 1)
                                    {
                                       foreach (intObj rPart in new intCollection(roofParts))
                                       {
                                          // Children in the machine range 80110 to 80119 of each
                                          // roof part are treated as dormers.
                                          intCollection dormers = new intCollection(theTree.BOUGH_GetTreeIDArray(rPart.mVal, 80110, 80119));
                                          //inner Dormers:
                                          if (dormers != null)
                                          {
                                             // factlUnifiedDormerID holds the first 80121 child of
                                             // a dormer and carries it to later dormers of the
                                             // same roof part. It is reset to -1 once side-area
                                             // processing reaches a count of 2, and the next
                                             // dormer then picks its own.
                                             int factlUnifiedDormerID = -1;
                                             foreach (intObj dormer in dormers)
                                             {
                                                // parentTri is the nearest 80101 ancestor of the
                                                // dormer. It is looked up before the dormer becomes
                                                // current and is passed with each of the dormer's
                                                // side-area rows.
                                                int parentTri = theTree.NODE_FindParent(dormer.mVal, 80101);
                                                bool isDragon = false;
                                                if (theTree.NODE_SetAsCurrent(dormer.mVal))
                                                {
                                                   // A dormer with machine number 80114 can still
                                                   // supply the unified ID below, but it produces no
                                                   // side-area rows.
                                                   if (theTree.NODE_GetMachineNumber() == 80114)
                                                   {
                                                      isDragon = true;
                                                   }
                                                   if (factlUnifiedDormerID < 0)
                                                   {
                                                      longArrayW dormerChildrenIDs = theTree.BOUGH_GetTreeIDArray(dormer.mVal, 80121, 80121);
                                                      if (dormerChildrenIDs != null && dormerChildrenIDs.Count > 0)
                                                      {
                                                         factlUnifiedDormerID = dormerChildrenIDs.ItemVal(0);
                                                      }
                                                   }
                                                   if (!isDragon)
                                                   {
                                                      // Side areas are the dormer's 80121 children, the
                                                      // same array the unified ID is taken from. For a
                                                      // dormer that picks a fresh unified ID, that ID is
                                                      // therefore its own first side area.
                                                      intCollection dormerSideAreas = new intCollection(theTree.BOUGH_GetTreeIDArray(dormer.mVal, 80121, 80121));
                                                      if (dormerSideAreas != null)
                                                      {
                                                         int child = 1;
                                                         int factlSideAreaCount = 0;
                                                         foreach (intObj dormerSideArea in dormerSideAreas)
                                                         {
                                                            // Side-area details are added only when
                                                            // FillRoofPartsRow actually appended a row, judged
                                                            // by the row count growing. child still advances for
                                                            // skipped areas, so with area 2 of three skipped,
                                                            // the rows carry numbers 1 and 3.
                                                            int cntOld = theTable.Rows.Count;
                                                            FillRoofPartsRow(theHelp, ref theTable, rPara, ref polyByTriangle, storeyID, buildID, strName, strText, dormerSideArea.mVal, child, true, polyPts);
                                                            if (theTable.Rows.Count > cntOld)
                                                               FillRoofPartsRowDormerSideArea(ref theTable, factlUnifiedDormerID, dormerSideArea.mVal, parentTri, theHelp.CreaseIDsFromRefLine(refLineID.mVal), theHelp, ref factlSideAreaCount);

                                                            // factlSideAreaCount is updated by reference inside
                                                            // the side-area fill. Once it reaches 2, later side
                                                            // areas of this dormer pass -1, and the next dormer
                                                            // picks a new unified ID.
                                                            if (factlSideAreaCount >= 2)
                                                            {
                                                               // fertig mit unifiedDormer, wich ID relevant über alle drei Dormers
                                                               factlUnifiedDormerID = -1;
                                                            }
                                                            child++;
                                                         }
                                                      }
                                                   }
                                                }
                                             }
                                          }
                                       }
                                    }
                                 }
                                 #endregion
                              }
                           }
                        }
                     }
                  }
               }
            }
            // An empty selection, or buildings without partials, give an empty table rather than
            // null.
            return theTable;
         }
         catch (Exception exc)
         {
            ListError.AddErrorToList(exc);
            // The guard clauses return null, but a thrown exception is logged and yields an empty
            // table, so callers can see either result for "no data".
            return new Timbers.RoofPartsDataTable();
         }
      }

      /// <summary>
      /// Collects wall-component rows either by layer number or per selected building, and applies
      /// the view filter when it is switched on.
      /// </summary>
      public Timbers.WallCompDataTable FillWallComp87()
      {
         Timbers.WallCompDataTable theTable;
         try
         {
            theTable = new Timbers.WallCompDataTable();
                     MCppLink.NCTreeStructW theTree = mProject.TheTree;
            BeaverLists.CommonList.TreeHelper src = new BeaverLists.CommonList.TreeHelper(theTree);
            MCppLink.longArrayW theIDs = null;
            // All eight machine numbers go into one tree query, so a node matching any of them is
            // taken.
            MCppLink.longArrayW mach = new MCppLink.longArrayW();
            mach.Add(10121);
            mach.Add(10122);
            mach.Add(10123);
            mach.Add(10133);
            mach.Add(10124);
            mach.Add(10125);
            mach.Add(10130);
            mach.Add(10131);

            // In layer mode the whole tree from root 0 is searched once, and the selected IDs act
            // as layer numbers. A component joins the table for each selected ID that equals its
            // layer number. No matching component returns the empty table before the selection is
            // read.
            if (mProject.ProjectInfo.mbLayer)
            {
               int layerID = -1;
               theIDs = theTree.BOUGH_GetTreeIDArray(0, mach);
               if (theIDs == null || theIDs.Count < 1)
                  return theTable;

               foreach (BeaverDll.Common.intObj Uid in mProject.ProjectInfo.UserSel_BuildIDs)
               {
                  for (int wc = 0; wc < theIDs.Count; wc++)
                  {
                     layerID = theIDs.ItemVal(wc);
                     // With mbVisibleFromView off every component passes. With it on, only
                     // components that mHIsActiv reports pass.
                     if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(layerID))
                     {
                        // NODE_GetLayerNumber reads the current node, so it is only reached after
                        // NODE_SetAsCurrent has succeeded.
                        if (theTree.NODE_SetAsCurrent(layerID) && Uid.mVal == theTree.NODE_GetLayerNumber())
                        {
                           // A null parameter object means no row for that component.
                           WallCompParam rP = mTreeMan.CreateWallCompPara(layerID);
                           if (rP != null)
                           {
                              theTable.NewWallCompRow().BeginEdit();
                              AddRowToWallCompTable(theTable, rP, src, layerID, wc + 1);
                           }
                        }
                     }
                  }
               }
            }
            else
            {
               foreach (BeaverDll.Common.intObj Uid in mProject.ProjectInfo.UserSel_BuildIDs)
               {
                  // Outside layer mode, each selected ID is used as a subtree root, and the
                  // components below it are collected.
                  theIDs = theTree.BOUGH_GetTreeIDArray(Uid.mVal, mach);
                  if (theIDs != null && theIDs.Count >= 1)
                  {
                     for (int wc = 0; wc < theIDs.Count; wc++)
                     {
                        int wallCompID = theIDs.ItemVal(wc);

                        if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(wallCompID))
                        {
                           WallCompParam rP = mTreeMan.CreateWallCompPara(theIDs.ItemVal(wc));
                           if (rP != null)
                           {
                              Timbers.WallCompRow tRow = theTable.NewWallCompRow();
                              tRow.BeginEdit();
                              // An exception thrown from the row fill is caught per component, so
                              // the remaining components are still processed.
                              try
                              {
                                 AddRowToWallCompTable(theTable, rP, src, theIDs.ItemVal(wc), wc + 1);
                              }
                              catch
                              {
                                 tRow.EndEdit();
                              }
                           }
                        }
                     }
                  }
               }
            }
            return theTable;
         }
         catch (Exception exc)
         {
            // Any exception, including one raised by a null project inside the try, is logged
            // through Globals, and the method then returns null instead of a table.
            Globals.AddError(exc);
         }

         return null;
      }

      /// <summary>
      /// Builds shifter rows for machine numbers 10007 and 10011 in the same layer and per-building
      /// modes as the wall components, with one row per cut. A missing manager, project or project
      /// info gives an empty table, as does a logged exception.
      /// </summary>
      public Timbers.ShiftersDataTable FillShifters87()
      {
         if(mTreeMan == null || mProject == null || mProject.ProjectInfo == null)
            return new Timbers.ShiftersDataTable();


         try
         {
            Timbers.ShiftersDataTable theTable = new Timbers.ShiftersDataTable();
            MCppLink.NCTreeStructW theTree = mProject.TheTree;
            BeaverLists.CommonList.TreeHelper src = new BeaverLists.CommonList.TreeHelper(theTree);
            MCppLink.longArrayW theIDs = null;
            MCppLink.longArrayW machNums = new MCppLink.longArrayW();
            machNums.Add(10007);
            machNums.Add(10011);

            if (mProject.ProjectInfo.mbLayer)
            {
               int layerID = -1;
               theIDs = theTree.BOUGH_GetTreeIDArray(0, machNums);
               if (theIDs == null || theIDs.Count < 1)
                  return theTable;

               foreach (BeaverDll.Common.intObj Uid in mProject.ProjectInfo.UserSel_BuildIDs)
               {
                  for (int i = 0; i < theIDs.Count; i++)
                  {
                     layerID = theIDs.ItemVal(i);
                     // Here the layer check comes before the visibility check, the reverse order
                     // of the wall-component loop, and both must pass.
                     if (theTree.NODE_SetAsCurrent(layerID) && Uid.mVal == theTree.NODE_GetLayerNumber())
                     {
                        if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(layerID))
                        {
                           ShifterParam rP = mTreeMan.CreateShifterPara(layerID);
                           if (rP != null)
                           {
                              theTable.NewShiftersRow().BeginEdit();
                              // A shifter with two cuts gets two calls on the same parameter
                              // object. The helper clears one cut flag per call, so when both
                              // flags were set, the first row is the eave cut and the second the
                              // ridge cut. For the shifter at index 3 the rows get Cnt 4 and 5.
                              int cuts = 1;
                              if (rP.HasTwoCuts)
                                 cuts = 2;
                              for (int j = 0; j < cuts; j++)
                                 AddRowToShifterTable(theTable, rP, src, layerID, i + j + 1);
                           }
                        }
                     }
                  }
               }
            }
            else
            {
               int shifterID = -1;
               foreach (BeaverDll.Common.intObj Uid in mProject.ProjectInfo.UserSel_BuildIDs)
               {
                  theIDs = theTree.BOUGH_GetTreeIDArray(Uid.mVal, machNums);
                  if (theIDs != null && theIDs.Count >= 1)
                  {
                     for (int i = 0; i < theIDs.Count; i++)
                     {
                        shifterID = theIDs.ItemVal(i);
                        ShifterParam rP = mTreeMan.CreateShifterPara(shifterID);
                        if (rP != null)
                        {
                           Timbers.ShiftersRow tRow = theTable.NewShiftersRow();
                           tRow.BeginEdit();
                           try
                           {
                              int cuts = 1;
                              if (rP.HasTwoCuts)
                                 cuts = 2;
                              for (int j = 0; j < cuts; j++)
                              {
                                 // In this mode the visibility check runs per cut, so a hidden
                                 // shifter still has its parameter object built but gets no rows.
                                 if (!mProject.ProjectInfo.mbVisibleFromView || mProject.mHIsActiv(shifterID))
                                    AddRowToShifterTable(theTable, rP, src, shifterID, i + j + 1);
                              }
                           }
                           catch
                           {
                              tRow.EndEdit();
                           }
                        }
                     }
                  }
               }
            }
            return theTable;
         }
         catch (Exception exc)
         {
            ListError.AddErrorToList(exc);
            return new Timbers.ShiftersDataTable();
         }
      }
      #region Row functions

      /// <summary>
      /// Writes one shifter row for the next pending cut and clears that cut's flag on sPara, so
      /// each call consumes one cut. Returns false without a row when neither flag is set, true
      /// after adding a row, and the error logger's result after an exception.
      /// </summary>
      private bool AddRowToShifterTable(Timbers.ShiftersDataTable tab, ShifterParam sPara, TreeHelper help, int shifterID, int shifterCnt)
      {
         if (!sPara.mbCutAtEave && !sPara.mbCutAtRidge)
            return false;

         Timbers.ShiftersRow row = tab.NewShiftersRow();
         row.BeginEdit();
         try
         {
            BeaverDll.Common.VecXY factlOffset = sPara.mOffSetEave,
                                   factlScetchAngle = sPara.mScetchAngleEave,
                                   factlMashineAngle = sPara.mMachAngleEave;

            // Eave values are the default. Ridge values are used only when the eave flag is off
            // and the ridge flag is on. With both flags set, the first call keeps the eave values
            // and clears mbCutAtEave. The second call sees only the ridge flag, switches to the
            // ridge values and clears that flag.
            bool isEave = true;
            if (!sPara.mbCutAtEave && sPara.mbCutAtRidge)
            {
               factlOffset = sPara.mOffSetRidge;
               factlScetchAngle = sPara.mScetchAngleRidge;
               factlMashineAngle = sPara.mMachAngleRidge;
               sPara.mbCutAtRidge = false;
               isEave = false;
            }
            else if (sPara.mbCutAtEave)
               sPara.mbCutAtEave = false;


            string strText = "";

            // The X of each vector goes to the top or horizontal column, and Y goes to the side or
            // pitch column.
            row.LengthL       = sPara.mdPartLenTopL;
            row.LengthR       = sPara.mdPartLenTopR;
            row.MachAngleSide = factlMashineAngle.Y;
            row.MachAngleTop  = factlMashineAngle.X;
            row.OffSetHoriz   = factlOffset.X;
            row.OffSetPitch   = factlOffset.Y;
            row.ScetchAngleSide = factlScetchAngle.Y;
            row.ScetchAngleTop = factlScetchAngle.X;
            row.TreeID = shifterID;
            row._CNC_Nr = mTreeMan.GetPosNum(shifterID, "CNC_Pos");
            // A negative SLI_POS attribute falls back to the project's position lookup for the
            // part.
            int pos = mTreeMan.GetPosNum(shifterID, "SLI_POS");
            if (pos < 0)
            {
               pos = mProject.Get_SLI_POS_FromPartID(shifterID);
            }
            row.Pos = pos;

            int parentID = help.GetParentByMachine(shifterID, ref strText, 80001);
            // The text is cleared when no ancestor is found, so the storey column cannot keep a
            // value left in strText by another lookup.
            if (parentID < 0) strText = "";
            row.StryID = parentID;
            row.Storey = strText;

            parentID = help.GetParentByMachine(shifterID, ref strText, 80002);
            if (parentID < 0) strText = "";
            row.BSecID = parentID;
            row.BuildSec = strText;

            row.Cnt = shifterCnt;

            // The suffix text is looked up by key in the string manager, so the row name reads
            // "<node name> (<Eaves text>)" or "<node name> (<Ridge text>)".
            string nameAdd = mProject.StringMan.FindStringByKey("Eaves");
            if (!isEave)
               nameAdd = mProject.StringMan.FindStringByKey("Ridge");
            nameAdd = " (" + nameAdd + ")";
            row.Name = sPara.msNodeName + nameAdd;

            // The roof part name comes from the nearest ancestor in the 80110 to 80119 range of
            // the original tree, not the helper's tree, and it is empty when that ancestor cannot
            // be made current. This lookup moves the original tree's current node.
            parentID = mTreeMan.NC_OriginalTree.NODE_FindParent(shifterID, 80110, 80119);
            if (!mTreeMan.NC_OriginalTree.NODE_SetAsCurrent(parentID))
               strText = "";
            else
               strText = mTreeMan.NC_OriginalTree.NODE_GetName();
            row.RoofPartName = strText;

            row.Layer = sPara.mLayer;

            row.EndEdit();
            tab.Rows.Add(row);

            return true;

         }
         catch (Exception ex)
         {
            return BeaverLists.CommonList.ListError.AddErrorToList(ex);
         }
         finally
         {
            row.EndEdit();
         }
      }


      /// <summary>
      /// Writes one wall-component row and clears a cut flag on sPara by the same rule as the
      /// shifter helper. Unlike that helper, it writes a row even when neither cut flag is set.
      /// </summary>
      private bool AddRowToWallCompTable(Timbers.WallCompDataTable tab, WallCompParam sPara, TreeHelper help, int wallCompID, int wallCompCnt)
      {
         Timbers.WallCompRow row = tab.NewWallCompRow();
         row.BeginEdit();
         try
         {
            BeaverDll.Common.VecXY factlMashineAngle = sPara.mMachAngleEave;

            bool isEave = true;
            if (!sPara.mbCutAtEave && sPara.mbCutAtRidge)
            {
               factlMashineAngle = sPara.mMachAngleRidge;
               sPara.mbCutAtRidge = false;
               isEave = false;
            }
            else if (sPara.mbCutAtEave)
               sPara.mbCutAtEave = false;


            string strText = "";

            // The left and right lengths are taken crosswise: LengthL gets the right top length,
            // and LengthR gets the left one.
            row.LengthL = sPara.mdPartLenTopR;
            row.LengthR = sPara.mdPartLenTopL;
            row.MachAngleBottom = factlMashineAngle.Y;
            row.MachAngleTop = factlMashineAngle.X;

            // These lines replace the machine angles set above. Each top and bottom angle becomes
            // the distance of the sketch angle from 90, and a result of exactly 90 is turned into
            // 0. A sketch angle of 75 gives 15, while 0 or 180 gives 90 and so 0. The machine and
            // sketch columns share the result.
            row.MachAngleBottom = row.ScetchAngleBottom = Math.Abs(90 - sPara.mScetchAngleEave);
            if (row.MachAngleBottom == 90)
               row.MachAngleBottom = row.ScetchAngleBottom = 0;

            row.MachAngleTop = row.ScetchAngleTop = Math.Abs(90 - sPara.mScetchAngleRidge);
            if (row.MachAngleTop == 90)
               row.MachAngleTop = row.ScetchAngleTop = 0;

            row.TreeID = wallCompID;
            row._CNC_Nr = mTreeMan.GetPosNum(wallCompID, "CNC_Pos");
            int pos = mTreeMan.GetPosNum(wallCompID, "SLI_POS");
            if (pos < 0)
            {
               pos = mProject.Get_SLI_POS_FromPartID(wallCompID);
            }
            row.Pos = pos;

            int parentID = help.GetParentByMachine(wallCompID, ref strText, 80001);
            if (parentID < 0) strText = "";
            row.StryID = parentID;
            row.Storey = strText;

            parentID = help.GetParentByMachine(wallCompID, ref strText, 80002);
            if (parentID < 0) strText = "";
            row.BSecID = parentID;
            row.BuildSec = strText;

            // Every wall-component row gets a count of 1.
            row.Cnt = 1;

            string nameAdd = mProject.StringMan.FindStringByKey("Eaves");
            if (!isEave)
               nameAdd = mProject.StringMan.FindStringByKey("Ridge");
            nameAdd = " (" + nameAdd + ")";
            row.Name = sPara.msNodeName;

            #region Layer ID and Name
            // The layer is the nearest ancestor in the 40000 to 40009 range, and its name is kept
            // in strText for the combined name below.
            int layerID = mTreeMan.NC_OriginalTree.NODE_FindParent(wallCompID, 40000, 40009);
            row.WallLayerID = layerID;
            if (!mTreeMan.NC_OriginalTree.NODE_SetAsCurrent(layerID))
            {
               strText = "";
            }
            else
            {
               strText = mTreeMan.NC_OriginalTree.NODE_GetName();
            }

            #endregion Layer ID and Name
            #region Wall Name
            // The combined name is "<wall> (<layer>)" when the 41010 wall ancestor can be made
            // current, and just the layer name otherwise. A missing layer with a found wall gives
            // "<wall> ()".
            int wallParentID = mTreeMan.NC_OriginalTree.NODE_FindParent(wallCompID, 41010, 41010);
            row.WallID = wallParentID;
            if (!mTreeMan.NC_OriginalTree.NODE_SetAsCurrent(wallParentID))
               strText = strText ?? "";
            else
               strText = mTreeMan.NC_OriginalTree.NODE_GetName() + " (" + strText + ")";

            row.WallAndLayerName = strText;
            #endregion Wall Name
            row.EndEdit();
            tab.Rows.Add(row);

            return true;

         }
         catch (Exception ex)
         {
            return BeaverLists.CommonList.ListError.AddErrorToList(ex);
         }
         finally
         {
            row.EndEdit();
         }
      }

      #endregion rows

      #region Sum Table Wall Area and Length

      /// <summary>
      /// Produces one row per selected ID, holding its ground area and outer-wall perimeter, read
      /// from the original tree. Returns null when the manager, tree, project or selection is
      /// missing, and an empty table after a logged exception.
      /// </summary>
      public Timbers.DoublesDataTable FillSumTableWallAreaAndLength87()
      {
         try
         {
            if (mTreeMan == null || mTreeMan.NC_OriginalTree == null)
               return null;
            if (mProject == null || mProject.ProjectInfo == null || mProject.ProjectInfo.UserSel_BuildIDs == null)
               return null;


            MCppLink.NCTreeStructW theTree = mTreeMan.NC_OriginalTree;

            Timbers.DoublesDataTable theTable = new Timbers.DoublesDataTable();

            double val1 = 0, val2 = 0;
            int parentID = -1;
            string sBuild = "",
                   sStorey = "",
                   sName = "";

            foreach (intObj bUID in mProject.ProjectInfo.UserSel_BuildIDs)
            {
               val1 = mTreeMan.GetGroundAreaFromBuilding(bUID.mVal);

               val2 = mTreeMan.ComputePerimeterOfOutWallsFromBuilding(bUID.mVal);

               // The selected node's name becomes BuildSec. Its parent supplies both Name and
               // Storey because the parent stays current while both are read. StryID holds the
               // parent ID and BSecID the selected ID, and a row is added only when both nodes can
               // be made current.
               if (theTree.NODE_SetAsCurrent(bUID.mVal))
               {
                  sName = theTree.NODE_GetName();
                  parentID = theTree.NODE_GetParentID();
                  if (theTree.NODE_SetAsCurrent(parentID))
                  {
                     sBuild = theTree.NODE_GetName();

                     Timbers.DoublesRow tRow = theTable.NewDoublesRow();
                     tRow.BeginEdit();
                     tRow.Name = sBuild;
                     tRow.Storey = sStorey = theTree.NODE_GetName();
                     tRow.StryID = parentID;
                     tRow.BSecID = bUID.mVal;
                     tRow.BuildSec = sName;
                     tRow.VAL = val1;
                     tRow.Extra = val2;

                     tRow.TreeID = bUID.mVal;
                     tRow.EndEdit();
                     theTable.Rows.Add(tRow);
                  }
               }
            }

            return theTable;
         }
         catch (Exception exc)
         {
            BeaverLists.CommonList.ListError.AddErrorToList(exc);
            return new Timbers.DoublesDataTable();
         }
      }

      #endregion Sum Table Wall Area and Length





      #region Fill Wall/Element-Tables

      /// <summary>
      /// Builds one row per visible 41010 wall under the user selection, with its sizes, window,
      /// door and opening areas, insulation and wall number. Walls with negative sizes or area, or
      /// without storey and building ancestors, are skipped. Returns null for a missing manager or
      /// tree or after a logged exception, and an empty table when no walls are found.
      /// </summary>
      public Timbers.ApetureDataTable FillWallsTable87()
      {
         try
         {
            if (mTreeMan == null)
               return null;

            Timbers.ApetureDataTable walls = new Timbers.ApetureDataTable();

            MCppLink.NCTreeStructW theTree = mProject.TheTree;
            if (theTree == null)
               return null;

            BeaverLists.CommonList.TreeHelper tHelp = new BeaverLists.CommonList.TreeHelper(theTree);

            MCppLink.longArrayW theIDs = new MCppLink.longArrayW();
            theIDs.Add(41010);
            MCppLink.longArrayW allWalls = tHelp.PartIDs_ByUserSelection(mProject.ProjectInfo.UserSel_BuildIDs, theIDs);
            if (allWalls == null || allWalls.Count < 1)
               return walls;

            string strName = "",
                   strText = "",
                   strBuild = "";
            string s = string.Empty;
            double len = 0, wid = 0, hei = 0, wallArea = 0,
               winArea = 0, winFlash = 0,
               doorArea = 0, doorFlash = 0, openArea = 0,
               freeOpenArea = 0, substractArea = 0,
               insSqmWall = 0,
               insVolWall = 0;

            int cnt = 0;
            bool bOutSide = true;
            int wallID = -1;
            for (int i = 0; i < allWalls.Count; i++)
            {
               wallID = allWalls.ItemVal(i);

               if (theTree.NODE_SetAsCurrent(wallID))
               {
                  // The visibility check runs after the wall is made current, and a wall that
                  // cannot be made current is skipped as well.
                  if (mProject.ProjectInfo.mbVisibleFromView && !mProject.mHIsActiv(wallID))
                     continue;
                  strName = theTree.NODE_GetName();
                  len = mTreeMan.GetNodeLength(wallID);
                  wid = mTreeMan.GetNodeWidth(wallID);
                  hei = mTreeMan.GetNodeHeight(wallID);
                  bOutSide = mTreeMan.GetAttBool(wallID, "AussenWand");
                  wallArea = mTreeMan.ComputeSingleWallArea(wallID);
                  if (hei < 0 || wid < 0 || hei < 0 || wallArea < 0)
                     continue;

                  int storeyParentID = tHelp.GetParentByMachine(wallID, ref strText, 80001);
                  int buildParentID = tHelp.GetParentByMachine(wallID, ref strBuild, 80002);
                  if (storeyParentID < 0 || buildParentID < 0)
                     continue;

                  // substractArea is reset for each wall and then passed by reference to the
                  // window, door and free-opening calls, and its final value is subtracted from
                  // the wall area. If it ends at 3.5 for a wall area of 12, AreaWall is 8.5.
                  winArea = winFlash = doorArea = doorFlash = openArea = freeOpenArea = substractArea = 0;
                  intCollection apertures = mTreeMan.FindApertureIDsFromWall(wallID);
                  if (apertures != null)
                  {
                     winArea = mTreeMan.GetAreasFromApertures(BeaverLists.CommonList.eApertTyp.win, apertures, ref winFlash, ref substractArea);
                     doorArea = mTreeMan.GetAreasFromApertures(BeaverLists.CommonList.eApertTyp.door, apertures, ref doorFlash,
                                                                   ref substractArea);
                  }

                  // Free openings are the wall's 4005 children, kept apart from the apertures.
                  // freeOpenArea is the return value and openArea the ref output, and only
                  // freeOpenArea is written to the row.
                  theIDs = new MCppLink.longArrayW();
                  theIDs.Add(4005);

                  intCollection helpColl1 = new intCollection(theTree.BOUGH_GetTreeIDArray(wallID, theIDs));
                  if (helpColl1 != null)
                  {
                     freeOpenArea = mTreeMan.GetAreasFromApertures(BeaverLists.CommonList.eApertTyp.open, helpColl1, ref openArea,
                                                                  ref substractArea);
                  }

                  // The insulation call receives the aperture list and the raw wall area before
                  // the subtraction. It returns the insulated area and passes the volume back
                  // through insVolWall, and a negative area is stored as 0.
                  insSqmWall = mTreeMan.ComputeInsulationAndVolumeFromWall(wallID, ref insVolWall, apertures, wallArea);
                  if(insSqmWall < 0.0)
                     insSqmWall = 0.0;

                  // A negative index means the name held no number, and the wall number defaults
                  // to 1. Otherwise the name part is kept, and a numeric WandNr attribute
                  // replaces the number.
                  int helpNumIndex = BeaverLists.CommonList.Listhelper.SplitWallNameAndNumber(strName, ref s);

                  string str = mTreeMan.GetAttString(wallID, "WandNr");
                  if (helpNumIndex < 0)
                  { helpNumIndex = 1; }
                  else
                  {
                     strName = s;
                     if (str != null && str.Length > 0)
                     {
                        str = str.Trim();
                        // A WandNr that is not numeric keeps the number taken from the name.
                        int wandNr;
                        if (int.TryParse(str, out wandNr))
                           helpNumIndex = wandNr;
                     }
                  }

                  // TreeID and WallID both hold the wall's node ID.
                  Timbers.ApetureRow row = walls.NewApetureRow();
                  row.BeginEdit();
                  row.PosNum = cnt + 1;
                  row.Name = strName;
                  row.WallNum = helpNumIndex;
                  row.TreeID = wallID;
                  row.Storey = strText;
                  row.BuildSec = strBuild;
                  row.WallID = wallID;
                  row.Length = len;
                  row.Width = wid;
                  row.Height = hei;
                  row.AreaWall = wallArea - substractArea;
                  row.WinArea = winArea;
                  row.WinFlash = winFlash;
                  row.DoorArea = doorArea;
                  row.DoorFlash = doorFlash;
                  row.FreeOpenArea = freeOpenArea;
                  row.SubstractArea = substractArea;
                  row.InsSqmWall = insSqmWall;
                  row.InsVolWall = insVolWall;
                  row.BSecID = buildParentID;
                  row.StryID = storeyParentID;
                  row.Storey = strText;
                  row.BuildSec = strBuild;
                  row.Outside = bOutSide;
                  row.EndEdit();
                  walls.AddApetureRow(row);
               }
            }

            return walls;
         }
         catch (Exception exc)
         {
            BeaverLists.CommonList.ListError.AddErrorToList(exc);
            return null;
         }
      }

      /// <summary>
      /// Collects every aperture of the selected walls, paired with its wall's outside flag, and
      /// hands the pairs to FillWinDoorTable. Returns null when the manager or tree is missing,
      /// when no walls are found or when no rows result, and an empty table after a logged
      /// exception.
      /// </summary>
      public Timbers.WinDoorElemDataTable FillElementsTable87()
      {
         try
         {
            if (mTreeMan == null)
               return null;

            MCppLink.NCTreeStructW theTree = mProject.TheTree;
            if (theTree == null)
               return null;

            BeaverLists.CommonList.TreeHelper tHelp = new BeaverLists.CommonList.TreeHelper(theTree);
            MCppLink.longArrayW theIDs = new MCppLink.longArrayW();
            theIDs.Add(41010);
            MCppLink.longArrayW allWalls = tHelp.PartIDs_ByUserSelection(mProject.ProjectInfo.UserSel_BuildIDs, theIDs);
            if (allWalls == null || allWalls.Count < 1)
               return null;


            BeaverDll.Common.TwoObjsCollection apIDs = new TwoObjsCollection();
            bool outSide = true;
            for (int i = 0; i < allWalls.Count; i++)
            {
               if (theTree.NODE_SetAsCurrent(allWalls.ItemVal(i)))
               {
                  // The outside flag is read once per wall, so all apertures of that wall share
                  // it.
                  outSide = mTreeMan.GetAttBool(allWalls.ItemVal(i), "AussenWand");
                  intCollection helpColl = mTreeMan.FindApertureIDsFromWall(allWalls.ItemVal(i));
                  if (helpColl != null && helpColl.Count >= 1)
                  {
                     foreach (intObj apID in helpColl)
                     {
                        if (theTree.NODE_SetAsCurrent(apID.mVal))
                        {
                           // Apertures hidden in the view are dropped before pairing, as are
                           // apertures that cannot be made current.
                           if (mProject.ProjectInfo.mbVisibleFromView && !mProject.mHIsActiv(apID.mVal))
                              continue;
                           apIDs.Add(new BeaverDll.Common.KeyValuePair_(apID.mVal, outSide));
                        }
                     }
                  }
               }
            }


            if (apIDs == null)
               return null;


            Timbers.WinDoorElemDataTable elements = new Timbers.WinDoorElemDataTable();
            // elements is filled in place from the pairs, and an empty result is reported as null
            // rather than as an empty table.
            FillWinDoorTable(elements, apIDs);

            if (elements.Rows.Count < 1)
               return null;

            return elements;
         }
         catch (Exception exc)
         {
            BeaverLists.CommonList.ListError.AddErrorToList(exc);
            return new Timbers.WinDoorElemDataTable();
         }
      }

      #endregion Fill Wall/Element-Tables

   }
}

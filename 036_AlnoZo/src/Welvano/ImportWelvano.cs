/*
 * Imports a project from an XML file the user picks into the host's current building. LoadImport
 * deserializes the file into ProjectType and hands it to ReadProject, which creates one storey per
 * story and then fills that storey's first build section with ceilings, walls, chimneys and roofs,
 * in that order. On roof sides that are not gables, each height/slope entry becomes a crease, with
 * purlins, roof lights and dormers derived from it. Lengths handed to the host are scaled by 0.1,
 * while the polygons used for containment and overlap tests stay in file coordinates. Every method
 * except the constructor catches its own exceptions and logs them through Globals.AddError, so a
 * failure ends only the step it occurs in.
 */
using BeaverDll.Common;
using VelveRix;
using VelveRix.IRoof;
using IHrbWall = VelveRix.IHrbWall;
using IRoof = VelveRix.IRoof;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using AlnoZo;


namespace Welvano
{
    /// <summary>
    /// Keeps the plugin and the host handles taken at construction. Each LoadImport call fetches
    /// the host's current building again and adds new storeys to it.
    /// </summary>
    public class ImportWelvano
    {
        /// <summary>
        /// Hosting plugin; its Raltalia host and HRB wall factory are reached through it on every
        /// call.
        /// </summary>
        Plugin mPlug;
        /// <summary>
        /// Host captured once in the constructor; SetCeiling switches the placing type through it,
        /// while the other methods reach the host through mPlug.Raltalia each time.
        /// </summary>
        IPluginHost mRaltalia;
        /// <summary>
        /// Build section current at construction; ReadProject instead passes each newly created
        /// storey's section to the builders.
        /// </summary>
        IBulidSection mBuildSec;

        CultureInfo mCi = new System.Globalization.CultureInfo("de-DE");

        /// <summary>
        /// Runs outside any try block, so a plugin whose Raltalia is null throws here on the
        /// getCurrentBulidSection read.
        /// </summary>
        public ImportWelvano(Plugin plug)
        {
            mPlug = plug;
            mRaltalia = mPlug.Raltalia;
            mBuildSec = plug.Raltalia.getCurrentBulidSection;
        }

        /// <summary>
        /// Returns without changing anything when the dialog is cancelled, when the chosen path
        /// does not exist, or when deserialization fails; the last case is logged first.
        /// </summary>
        public void LoadImport()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.ShowHelp = true;
                ofd.Filter = "(*.xml)|*.xml";
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;

                ProjectType proj = null;
                try
                {
                    // XmlSerializer maps the whole document onto ProjectType; a file whose root
                    // does not match makes Deserialize throw InvalidOperationException, which the
                    // inner catch logs while proj stays null.
                    XmlSerializer serializer = new XmlSerializer(typeof(ProjectType));
                    if (File.Exists(ofd.FileName))
                    {
                        // The using block closes the stream before ReadProject starts changing the
                        // building.
                        using (FileStream fs = new FileStream(ofd.FileName, FileMode.Open))
                        {
                            proj = (ProjectType)serializer.Deserialize(fs);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                }

                // Null covers both a missing file and a failed parse; the building has not been
                // touched yet.
                if (proj == null)
                    return;

                ReadProject(proj);

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Walks buildings and then stories in file order. A story's elements are placed only when
        /// CreateNewStorey reports success; otherwise that story is skipped without a log entry.
        /// </summary>
        private void ReadProject(ProjectType project)
        {
            try
            {

                IBuilding bui = mPlug.Raltalia.getCurrentBuilding;
                foreach (BuildingType bt in project.Building)
                {
                    foreach (StoryType st in bt.Story)
                    {

                        // Storey height is NiveauHeight minus FloorHeight, and the floor height is
                        // passed separately, both scaled; NiveauHeight 3000 and FloorHeight 250
                        // give 275 and 25.
                        if (bui.CreateNewStorey(st.Name, (st.NiveauHeight - st.FloorHeight) * 0.1, false, st.FloorHeight * 0.1))
                        {

                            // The last storey in the array is taken as the one just created, and
                            // its first build section receives every element of this story.
                            IStoreyArray storeyArray = bui.GetStoreys();
                            IBulidSection buildSec = storeyArray.Item(storeyArray.Count - 1).GetBuildSections().Item(0);
                            // Decken einlesen
                            SetCeiling(st, buildSec);

                            // Waende einlesen
                            SetWalls(st, buildSec);

                            // Schornsteine einlesen
                            SetChimney(buildSec, st);

                            // Dach einlesen
                            SetRoof(buildSec, st);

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
        /// Builds one HRB wall per imported wall with a single construction layer, attaches its
        /// windows and doors, and then hands the whole story's list to the HRB in one call.
        /// </summary>
        private void SetWalls(StoryType storey, IBulidSection buildSec)
        {
            try
            {
                List<IHrbWall.IHrbWall> outWalls = new List<IHrbWall.IHrbWall>();
                foreach (WallType wall in storey.Wall)
                {
                    IHrbWall.IHrbWall hrbWall = mPlug.HRB.NewWall();
                    IHrbWall.ILayerParamObj layerParam = hrbWall.NewLayerParam();
                    layerParam.LayerTyp = IHrbWall.eILayerTypes.ILTConstr;
                    // Wall width and layer thickness are equal, so the single layer spans the full
                    // wall.
                    hrbWall.WallWidth = wall.Width * 0.1;
                    layerParam.LayerThick = wall.Width * 0.1;
                    // Every wall of the story gets the story's ConstructionalHeight, whatever the
                    // wall data holds.
                    hrbWall.WallHight = storey.ConstructionalHeight * 0.1;


                    hrbWall.layers.AddLpObj(layerParam);
                    // Turns the direction from the first point to the second point, (dx, dy), into
                    // (dy, -dx), a normal to the wall line; a wall from (0,0) to (1000,0) gives
                    // (0,-1000).
                    VecXY npVec = new VecXY(wall.Point2D[1].Y - wall.Point2D[0].Y, -(wall.Point2D[1].X - wall.Point2D[0].X));
                    npVec.Normalize();
                    // The normal is sized to half the wall width, so the line passed to the host
                    // is the file's line shifted by width/2; width 300 moves both ends by 150
                    // along the normal before the 0.1 scaling.
                    npVec *= wall.Width * 0.5;
                    // Unshifted start point; opening positions are measured from it.
                    VecXY refp = new VecXY(wall.Point2D[0].X, wall.Point2D[0].Y);
                    // Both ends lie at z 0; the vertical extent comes from WallHight.
                    hrbWall.NewStartAndEndPoint((wall.Point2D[0].X + npVec.X) * 0.1, (wall.Point2D[0].Y + npVec.Y) * 0.1, 0, (wall.Point2D[1].X + npVec.X) * 0.1, (wall.Point2D[1].Y + npVec.Y) * 0.1, 0);

                    // The window and door collections must exist before AddAperture is called on
                    // them below.
                    hrbWall.NewWindowCollection();
                    hrbWall.NewDoorCollection();
                    // Openings whose type is neither window nor door are skipped.
                    foreach (OpeningType op in wall.Opening)
                    {
                        IHrbWall.IAperture aper;
                        if (op.Type == OpeningTypeName.Window)
                            aper = hrbWall.NewWindow();
                        else if (op.Type == OpeningTypeName.Door)
                            aper = hrbWall.NewDoor();
                        else
                            continue;
                        // Sill height made relative to the storey floor by subtracting
                        // NiveauHeight minus FloorHeight; sill 3900, niveau 3000 and floor 250
                        // give 1150, stored as 115.
                        aper.Parapet = (op.SillHeight - storey.NiveauHeight + storey.FloorHeight) * 0.1;
                        aper.Height = op.Height * 0.1;
                        aper.Width = op.Width * 0.1;
                        // The opening point is treated as the opening's centre, so half its width
                        // is subtracted to get its start edge; a distance of 2000 with a width of
                        // 1000 gives 200 - 50 = 150.
                        double pos = refp.GetDistanceTo(new VecXY(op.Point2D.X, op.Point2D.Y));
                        aper.PositionInWall = pos * 0.1 - aper.Width * 0.5;
                        // The type is checked again because aper is the shared aperture interface
                        // and each kind belongs in its own collection.
                        if (op.Type == OpeningTypeName.Window)
                            hrbWall.windows.AddAperture(aper);
                        else if (op.Type == OpeningTypeName.Door)
                            hrbWall.doors.AddAperture(aper);
                    }

                    outWalls.Add(hrbWall);

                }


                // A story without walls makes no HRB call.
                if (outWalls != null && outWalls.Count > 0)
                {
                    mPlug.HRB.SetWallsIntoRaltalia(outWalls, null, false, false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Creates one base plate per ceiling outline. Each plate of the story gets the same set of
        /// story-wide ceiling holes.
        /// </summary>
        private void SetCeiling(StoryType storey, IBulidSection buildSec)
        {
            try
            {
                foreach (CeilingType cei in storey.Ceiling)
                {
                    List<VecXYZ> pts = new List<VecXYZ>();
                    foreach (Point2DType pt2 in cei.Point2D)
                        pts.Add(new VecXYZ(pt2.X * 0.1, pt2.Y * 0.1, 0));
                    // Ceilings without points produce no plate.
                    if (pts.Count == 0)
                        continue;

                    // Stays null when the story has no holes, so CreateBasePlate receives null
                    // rather than an empty list.
                    List<List<VecXYZ>> ceiHoles = null;
                    if (storey.CeilingHole != null && storey.CeilingHole.Count > 0)
                    {
                        ceiHoles = new List<List<VecXYZ>>();
                        foreach (CeilingHoleType cei2 in storey.CeilingHole)
                        {
                            List<VecXYZ> cei2pts = new List<VecXYZ>();
                            foreach (Point2DType pt2 in cei2.Point2D)
                                cei2pts.Add(new VecXYZ(pt2.X * 0.1, pt2.Y * 0.1, 0));
                            ceiHoles.Add(cei2pts);
                        }
                    }

                    // Placing type is turned off only around the plate creation; if
                    // CreateBasePlate throws, control goes to the catch before it is turned back
                    // on.
                    mRaltalia.getNCTreeStruct.SetPlacingTyp(false);
                    // Arguments are thickness and the top height, bottom plus thickness;
                    // BottomHeight 2750 with thickness 200 gives 20 and 295.
                    buildSec.CreateBasePlate(cei.Description, cei.FloorThickness * 0.1, (cei.BottomHeight + cei.FloorThickness) * 0.1, pts, ceiHoles);
                    mRaltalia.getNCTreeStruct.SetPlacingTyp(true);

                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Builds a flat polygon from the first 3D point of each roof edge, dropping Z and leaving
        /// the coordinates unscaled. Returns null for null input or after a logged exception.
        /// </summary>
        private MCppLink.PolygonW GetRoofPolygon(RoofPolygonType roofPoly)
        {
            try
            {
                if (roofPoly == null)
                    return null;
                MCppLink.PolygonW pw = new MCppLink.PolygonW();
                foreach (RoofEdgeType re in roofPoly.RoofEdge)
                    pw.Add(new MCppLink.PolyPointW(re.Point3D[0].X, re.Point3D[0].Y, 0));
                return pw;

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }
        /// <summary>
        /// Builds a dormer footprint from the first point of each dormer roof side, unscaled, in
        /// the same coordinates as GetRoofPolygon's output, which SetDormers intersects it with.
        /// </summary>
        private MCppLink.PolygonW GetReflinesPolygon(List<RoofSideType> sides)
        {
            try
            {
                if (sides == null)
                    return null;

                MCppLink.PolygonW pw = new MCppLink.PolygonW();
                foreach (RoofSideType rs in sides)
                    pw.Add(new MCppLink.PolyPointW(rs.Point2D[0].X, rs.Point2D[0].Y, 0));
                return pw;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

            return null;
        }

        /// <summary>
        /// Creates one chimney per chimney entry; every chimney uses the EPP_IN_INNER_WALL_FIRST
        /// placing mode.
        /// </summary>
        private void SetChimney(IBulidSection buildSec, StoryType st)
        {
            try
            {
                foreach (ChimneySupportType cs in st.Chimney)
                {
                    IChimney chimney = buildSec.NewChimney();
                    chimney.ChimneyPlacePos = VelveRix.eChimneyPlacePosition.EPP_IN_INNER_WALL_FIRST;
                    chimney.ChimneyWidth = cs.Width * 0.1;
                    chimney.ChimneyLengthens = cs.Height * 0.1;
                    // The file orientation is passed with its sign flipped, so 30 becomes -30.
                    chimney.ChimneyAngle = -cs.Orientation;
                    // The file's Y coordinate becomes BasicDimension and its X coordinate becomes
                    // DistanceToCorner.
                    chimney.BasicDimension = cs.Point2D.Y * 0.1;
                    chimney.DistanceToCorner = cs.Point2D.X * 0.1;
                    buildSec.CreateChimney(chimney);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Builds one roof style per roof of the story. Giebel sides become verges; every other
        /// side becomes a hip partial with one crease per height/slope entry, and dormers are added
        /// to its left section once all its creases exist. The style is created and the section
        /// rebuilt once per roof.
        /// </summary>
        private void SetRoof(IBulidSection buildSec, StoryType st)
        {
            try
            {
                if (st.Roof == null || st.Roof.Count == 0)
                    return;

                foreach (RoofType rt in st.Roof)
                {
                    IRoof.IStyle roofStyle = buildSec.NewRoofStyle();

                    for (int i = 0; i < rt.Geometry.RoofSides.Count; i++)
                    {
                        RoofSideType rs = rt.Geometry.RoofSides[i];
                        // The ray starts at the side's first point, and its direction is the
                        // unnormalized vector to the second point, scaled by 0.1.
                        IXYZ pt = mPlug.Raltalia.newXYZ(rs.Point2D[0].X * 0.1, rs.Point2D[0].Y * 0.1, 0);
                        IXYZ npt = mPlug.Raltalia.newXYZ((rs.Point2D[1].X - rs.Point2D[0].X) * 0.1, (rs.Point2D[1].Y - rs.Point2D[0].Y) * 0.1, 0);
                        IRay refRay = mPlug.Raltalia.newRay(pt, npt);
                        // The same side line as an EqRay, scaled; roof lights and dormers measure
                        // their positions against it.
                        EqRay refLine = new EqRay(true, rs.Point2D[0].X * 0.1, rs.Point2D[0].Y * 0.1, 0, rs.Point2D[1].X * 0.1, rs.Point2D[1].Y * 0.1, 0);
                        if (rs.Type == RoofSideEnumType.Giebel)
                        {
                            // A gable side gets only a verge with the side's overhang; no creases
                            // or dormers are built for it.
                            roofStyle.CreatePartialVerge(refRay, rs.Overhang * 0.1, 0);
                        }
                        else
                        {
                            // Dachflächen erzeugen
                            bool isFirst = true;
                            IRoof.IPartial partialHip = roofStyle.CreatePartialHip(refRay);
                            // Accumulated horizontal run of the lower creases: each later entry
                            // adds its rise over the previous entry divided by the tangent of the
                            // previous pitch; at pitch 45, heights 2000 then 3000 add 1000.
                            double addOn = 0;
                            double oldHeight = 0;
                            ICrease refCrease = null;
                            // cnt pairs the n-th height/slope entry with the n-th roof polygon; a
                            // non-empty polygon list shorter than RoofPartHS throws on indexing,
                            // and the outer catch then ends this roof and the story's remaining
                            // roofs.
                            int cnt = -1;
                            foreach (RoofHeightSlopeType rhst in rs.RoofPartHS)
                            {
                                cnt++;
                                ICrease cr = null;
                                if (isFirst)
                                {
                                    // The first entry reuses the section's existing crease 0 and
                                    // carries the eaves overhang; each later entry gets a new
                                    // crease with zero projection.
                                    cr = partialHip.sectionLeft.GetCrease(0);
                                    cr.EavesProjection = rs.Overhang * 0.1;
                                }
                                else
                                {
                                    cr = partialHip.sectionLeft.CreateCrease();
                                    cr.EavesProjection = 0;
                                }
                                cr.Pitch = rhst.Slope;
                                // With several Sparren cross sections, the last one decides the
                                // rafter settings.
                                SetRafterInfo(cr, rt.Timber.CrossSections);
                                if (!isFirst)
                                {
                                    // refCrease is set at the end of the first pass, so it is
                                    // never null once isFirst is false.
                                    addOn += (rhst.Height - oldHeight) / Math.Tan(refCrease.Pitch / 180 * Math.PI);
                                }
                                oldHeight = rhst.Height;
                                
                                if (!isFirst)
                                {
                                    // Kink between the previous crease and this one, in degrees:
                                    // curSlope is the previous crease's angle from vertical, and
                                    // deltaSlope is the offset from it to the bisector of both
                                    // slopes. A previous pitch of 60 and a new pitch of 30 give
                                    // curSlope 30 and deltaSlope (30+120)/2 - 30 = 45.
                                    double curSlope = (90 - refCrease.Pitch);
                                    double deltaSlope = ((90 - refCrease.Pitch + 90 + cr.Pitch) / 2.0 - curSlope);
                                    double sRad = refCrease.Pitch / 180 * Math.PI;
                                    // Vertical thickness of covering plus outer construction on
                                    // the previous slope, in file units; a thickness of 100 at
                                    // pitch 60 gives 200.
                                    double nDist = ((rt.RoofOptions.RoofCoveringThickness + rt.RoofOptions.OuterConstructionThickness) / Math.Cos(sRad));
                                    // Law of sines, hp = nDist * sin(curSlope) / sin(180 -
                                    // deltaSlope - curSlope); the example gives 200 * 0.5 / sin
                                    // 105, about 103.5, and lp and hh are both about 73.2.
                                    double hp = nDist / Math.Sin((180 - deltaSlope - curSlope) / 180.0 * Math.PI) * Math.Sin(curSlope / 180.0 * Math.PI);
                                    double lp = Math.Cos(deltaSlope / 180.0 * Math.PI) * hp;
                                    double hh = Math.Sin(deltaSlope / 180.0 * Math.PI) * hp;
                                    // Eaves level of the new crease: entry height plus floor
                                    // height minus lp; height 3000, floor 250 and lp 73.2 give
                                    // about 317.7.
                                    cr.EavesNiveau = (rhst.Height + st.FloorHeight - lp) * 0.1;

                                    // The previous crease's first purlin becomes the mansard
                                    // purlin at the kink. Its basic size is the accumulated run
                                    // plus hh, and its height is the entry height minus the upwood
                                    // measured vertically, minus lp and minus its own section
                                    // height.
                                    IPurlinTemplate pt2 = refCrease.Purlins.Item(0);
                                    cr.CreateInfPurlin.flangesupport = rs.WallPlateDef.Upwood * 0.1;
                                    pt2.IsMansard = true;
                                    pt2.basicSize = (addOn + hh) * 0.1;
                                    nDist = (rs.WallPlateDef.Upwood / Math.Cos(sRad));
                                    // crossSectionHeight is already in host scale, so it is
                                    // subtracted after the 0.1 scaling.
                                    pt2.positionHeigth = (rhst.Height - nDist - lp) * 0.1 - pt2.crossSectionHeight;
                                    pt2.flangesupport = rs.WallPlateDef.Upwood * 0.1;
                                    pt2.toCreate = true;
                                }
                                else
                                {
                                    // Only the first entry reaches here, so isMansard is false and
                                    // the purlin is the crease's eaves purlin; the overhang is
                                    // passed unscaled and SetInfPurlin scales it.
                                    SetInfPurlin(cr, rs.WallPlateDef, (rt.RoofOptions.RoofCoveringThickness + rt.RoofOptions.OuterConstructionThickness) * 0.1, st.FloorHeight * 0.1, rhst, !isFirst, rs.Overhang);
                                }

                                isFirst = false;
                                refCrease = cr;

                                // Roof lights are set only for polygons with more than two points,
                                // which enclose an area.
                                if (rs.RoofPolygon != null && rs.RoofPolygon.Count > 0)
                                {
                                    PolygonW roofPoly = GetRoofPolygon(rs.RoofPolygon[cnt]);
                                    if (roofPoly != null && roofPoly.Count > 2)
                                        SetRoofLight(cr, refLine, roofPoly, rt);
                                }

                            }
                            // Dormers are placed against the hip partial's left section and this
                            // side's full polygon list.
                            SetDormers(partialHip.sectionLeft, refLine, rt.Geometry.RoofSides[i], rt.Dormer, (rt.RoofOptions.RoofCoveringThickness + rt.RoofOptions.OuterConstructionThickness) * 0.1, st.FloorHeight * 0.1);
                        }
                    }

                    // Finish
                    buildSec.CreateRoofStyle(roofStyle);
                    buildSec.Rebuild();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Places the dormers that lie on this roof side. A dormer counts when the overlap between
        /// its footprint and the side's roof outline covers at least half the footprint's area;
        /// with several roof polygons their union is used as the outline.
        /// </summary>
        private void SetDormers(ISection section, EqRay refLine, RoofSideType roofSide, List<DormerType> dormers, double roofThick, double ffb)
        {
            try
            {
                if (section == null || roofSide == null || dormers == null || dormers.Count == 0)
                    return;

                if (roofSide.RoofPolygon == null || roofSide.RoofPolygon.Count == 0)
                    return;
                MCppLink.PolygonW bigRoofPoly;
                if (roofSide.RoofPolygon.Count > 1)
                {
                    MCppLink.PolygonArrayW roofPolyArray = new PolygonArrayW();
                    foreach (RoofPolygonType rp in roofSide.RoofPolygon)
                    {
                        PolygonW roofPoly = GetRoofPolygon(rp);
                        if (roofPoly != null)
                            roofPolyArray.Add(roofPoly);
                    }
                    // Only the first polygon of the union result is kept; if the union returns
                    // nothing, the first input polygon is used instead.
                    PolygonArrayW uni = PolygonW.BoolUnion(roofPolyArray, 1);
                    if (uni == null || uni.Count == 0)
                        bigRoofPoly = roofPolyArray.Item(0);
                    else
                        bigRoofPoly = uni.Item(0);

                }
                else
                    bigRoofPoly = GetRoofPolygon(roofSide.RoofPolygon[0]);

                if (bigRoofPoly== null)
                    return;
                foreach (DormerType dor in dormers)
                {
                    MCppLink.PolygonW pw = GetReflinesPolygon(dor.Geometry.RoofSides);
                    if (pw != null)
                    {
                        MCppLink.PolygonArrayW inter = MCppLink.PolygonW.BoolIntersection(bigRoofPoly, pw, 1);
                        if (inter != null && inter.Count > 0)
                        {
                            // Only the first intersection piece is compared; a footprint of area 4
                            // overlapping by 1.5 falls below 2 and is skipped on this side.
                            if (inter.Item(0).ComputeArea() < pw.ComputeArea() * 0.5)
                                continue;
                            // Dormer kinds without a case here place nothing.
                            switch (dor.DormerOptions.Type)
                            {
                                case DormerKindType.Sattel:
                                    SetSaddleDormer(section, refLine, dor, ffb, roofThick);
                                    break;
                                case DormerKindType.Walm:
                                    SetHipDormer(section, refLine, dor, ffb, roofThick);
                                    break;
                                case DormerKindType.Schlepp:
                                    SetShedDormer(section, refLine, dor, ffb, roofThick);
                                    break;
                                case DormerKindType.Trapez:
                                    SetTrapezDormer(section, refLine, dor, ffb, roofThick);
                                    break;
                                case DormerKindType.Tonne:
                                    SetArcDormer(section, refLine, dor, ffb, roofThick);
                                    break;
                                case DormerKindType.Fledermaus:
                                    SetBatDormer(section, refLine, dor, ffb, roofThick);
                                    break;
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
        /// Left and right creases both get the dormer inclination and OverlapLR as eaves
        /// projection. Their eaves purlins come from the dormer side found as left and from the
        /// side two places after it, and OverlapFront becomes the gable verge projection.
        /// </summary>
        private void SetSaddleDormer(ISection section, EqRay parentRefLine, DormerType dormer, double ffb, double roofThick)
        {
            try
            {
                IRoof.IDormerGable gable = section.NewDormerGable(dormer.DormerOptions.Width * 0.1);
                ICrease cr = gable.SectionLeft.GetCrease(0);
                cr.Pitch = dormer.DormerOptions.Inclination;
                cr.EavesProjection = dormer.DormerOptions.OverlapLR * 0.1;
                int i = GetDormerRoofSideLeft(parentRefLine, dormer.Geometry.RoofSides);
                SetInfPurlin(cr, dormer.Geometry.RoofSides[i].WallPlateDef, roofThick, ffb, dormer.Geometry.RoofSides[i].RoofPartHS[0], false, dormer.Geometry.RoofSides[i].Overhang);
                cr = gable.SectionRight.GetCrease(0);
                cr.Pitch = dormer.DormerOptions.Inclination;
                cr.EavesProjection = dormer.DormerOptions.OverlapLR * 0.1;
                // The index wraps over four sides: a left side of 1 gives 3, and a left side of 3
                // gives 1.
                int j = i + 2;
                if (j > 3)
                    j -= 4;
                SetInfPurlin(cr, dormer.Geometry.RoofSides[j].WallPlateDef, roofThick, ffb, dormer.Geometry.RoofSides[j].RoofPartHS[0], false, dormer.Geometry.RoofSides[j].Overhang);
                gable.Verge.dVergeProjection = dormer.DormerOptions.OverlapFront * 0.1;
                gable.Verge.dVergeProjection2 = 0;
                gable.bSetEavesBreak = dormer.DormerOptions.GutterBreak;
                double lengthX;
                double groundY;
                ComputePlacePoint(parentRefLine, dormer.Geometry.RoofSides, out lengthX, out groundY);
                section.AddDormer(lengthX, groundY, gable);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Like the saddle dormer, but the sides use InclinationLR and a third, hip crease gets
        /// Inclination, OverlapFront and the purlin of the side after the left one.
        /// </summary>
        private void SetHipDormer(ISection section, EqRay parentRefLine, DormerType dormer, double ffb, double roofThick)
        {
            try
            {
                IRoof.IDormerHip hip = section.NewDormerHip(dormer.DormerOptions.Width * 0.1);
                hip.bSetEavesBreak = dormer.DormerOptions.GutterBreak;
                ICrease cr = hip.SectionLeft.GetCrease(0);
                cr.Pitch = dormer.DormerOptions.InclinationLR;
                cr.EavesProjection = dormer.DormerOptions.OverlapLR * 0.1;
                int i = GetDormerRoofSideLeft(parentRefLine, dormer.Geometry.RoofSides);
                SetInfPurlin(cr, dormer.Geometry.RoofSides[i].WallPlateDef, roofThick, ffb, dormer.Geometry.RoofSides[i].RoofPartHS[0], false, dormer.Geometry.RoofSides[i].Overhang);

                cr = hip.SectionRight.GetCrease(0);
                cr.Pitch = dormer.DormerOptions.InclinationLR;
                cr.EavesProjection = dormer.DormerOptions.OverlapLR * 0.1;
                int j = i + 2;
                if (j > 3)
                    j -= 4;
                SetInfPurlin(cr, dormer.Geometry.RoofSides[j].WallPlateDef, roofThick, ffb, dormer.Geometry.RoofSides[j].RoofPartHS[0], false, dormer.Geometry.RoofSides[j].Overhang);

                cr = hip.SectionHip.GetCrease(0);
                cr.Pitch = dormer.DormerOptions.Inclination;
                cr.EavesProjection = dormer.DormerOptions.OverlapFront * 0.1;
                // The side after the left one feeds the hip crease; a left side of 3 wraps to 0.
                j = i + 1;
                if (j > 3)
                    j -= 4;
                SetInfPurlin(cr, dormer.Geometry.RoofSides[j].WallPlateDef, roofThick, ffb, dormer.Geometry.RoofSides[j].RoofPartHS[0], false, dormer.Geometry.RoofSides[j].Overhang);

                double lengthX;
                double groundY;
                ComputePlacePoint(parentRefLine, dormer.Geometry.RoofSides, out lengthX, out groundY);
                section.AddDormer(lengthX, groundY, hip);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// The single shed crease takes its purlin from the side after the left one, wrapped over
        /// four sides; the left and right verges each get their own overlap.
        /// </summary>
        private void SetShedDormer(ISection section, EqRay parentRefLine, DormerType dormer, double ffb, double roofThick)
        {
            try
            {
                IRoof.IDormerShed shed = section.NewDormerShed(dormer.DormerOptions.Width * 0.1);
                shed.bSetEavesBreak = dormer.DormerOptions.GutterBreak;
                shed.VergeLeft.dVergeProjection = dormer.DormerOptions.OverlapLeft * 0.1;
                shed.VergeLeft.dVergeProjection2 = 0;
                shed.VergeRight.dVergeProjection = dormer.DormerOptions.OverlapRight * 0.1;
                shed.VergeRight.dVergeProjection2 = 0;
                int i = GetDormerRoofSideLeft(parentRefLine, dormer.Geometry.RoofSides) + 1;
                if (i > 3)
                    i -= 4;
                ICrease cr = shed.SectionShed.GetCrease(0);
                cr.Pitch = dormer.DormerOptions.Inclination;
                cr.EavesProjection = dormer.DormerOptions.OverlapFront * 0.1;
                SetInfPurlin(cr, dormer.Geometry.RoofSides[i].WallPlateDef, roofThick, ffb, dormer.Geometry.RoofSides[i].RoofPartHS[0], false, dormer.Geometry.RoofSides[i].Overhang);

                double lengthX;
                double groundY;
                ComputePlacePoint(parentRefLine, dormer.Geometry.RoofSides, out lengthX, out groundY);
                section.AddDormer(lengthX, groundY, shed);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        private void SetTrapezDormer(ISection section, EqRay parentRefLine, DormerType dormer, double ffb, double roofThick)
        {
            try
            {
                // Horizontal wing length is the dormer height divided by the tangent of the wing
                // inclination; height 1000 at 45 gives 100, so a 3000-wide dormer keeps a core of
                // 300 - 200 = 100.
                double wLength = (double)dormer.DormerOptions.Height / Math.Tan(dormer.DormerOptions.WingInclination / 180 * Math.PI) * 0.1;
                IRoof.IDormerTrapezoid trape = section.NewDormerTrapezoid(dormer.DormerOptions.Width * 0.1 - wLength * 2);
                trape.bSetEavesBreak = dormer.DormerOptions.GutterBreak;

                int i = GetDormerRoofSideLeft(parentRefLine, dormer.Geometry.RoofSides) + 1;
                if (i > 3)
                    i -= 4;
                ICrease cr = trape.Section.GetCrease(0);
                cr.Pitch = dormer.DormerOptions.Inclination;
                cr.EavesProjection = dormer.DormerOptions.Overlap * 0.1;
                SetInfPurlin(cr, dormer.Geometry.RoofSides[i].WallPlateDef, roofThick, ffb, dormer.Geometry.RoofSides[i].RoofPartHS[0], false, dormer.Geometry.RoofSides[i].Overhang);

                trape.dWingsPitch = dormer.DormerOptions.WingInclination;
                double lengthX;
                double groundY;
                ComputePlacePoint(parentRefLine, dormer.Geometry.RoofSides, out lengthX, out groundY);
                // Placement is shifted by one wing length, so the core starts after the left wing.
                section.AddDormer(lengthX + wLength, groundY, trape);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// The arc's rise is the Z span of the left side's roof polygons minus the roof thickness,
        /// and its eaves height is the lowest Z above the dormer base; maxZ 4000, minZ 3200,
        /// thickness 20 and base 2800 give a rise of 60 and an eaves height of 40.
        /// </summary>
        private void SetArcDormer(ISection section, EqRay parentRefLine, DormerType dormer, double ffb, double roofThick)
        {
            try
            {
                IRoof.IDormerArc arc = section.NewDormerArc(dormer.DormerOptions.Width * 0.1);
                arc.bSetEavesBreak = dormer.DormerOptions.GutterBreak;
                int i = GetDormerRoofSideLeft(parentRefLine, dormer.Geometry.RoofSides);
                arc.Verge.dVergeProjection = dormer.DormerOptions.OverlapFront * 0.1;
                arc.dArcEavesProjection = dormer.DormerOptions.OverlapLeft * 0.1;
                double maxZ = GetMaxZFromPolygons(dormer.Geometry.RoofSides[i].RoofPolygon);
                double minZ = GetMinZFromPolygons(dormer.Geometry.RoofSides[i].RoofPolygon);
                arc.dArcPrick = (maxZ - minZ) * 0.1 - roofThick;
                arc.dArcEavesHeight = (minZ - dormer.Geometry.BaseHeight) * 0.1;

                double lengthX;
                double groundY;
                ComputePlacePoint(parentRefLine, dormer.Geometry.RoofSides, out lengthX, out groundY);
                section.AddDormer(lengthX, groundY, arc);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Created with width 0.1; the real extent comes from two wings, each half the scaled
        /// dormer width, and placement is shifted by one wing width.
        /// </summary>
        private void SetBatDormer(ISection section, EqRay parentRefLine, DormerType dormer, double ffb, double roofThick)
        {
            try
            {
                IRoof.IDormerBat bat = section.NewDormerBat(0.1);
                bat.bSetEavesBreak = dormer.DormerOptions.GutterBreak;
                int i = GetDormerRoofSideLeft(parentRefLine, dormer.Geometry.RoofSides);
                ICrease cr = bat.Section.GetCrease(0);
                cr.Pitch = 0.1;
                // EavesProjection is set again below from OverlapFront, and that second value is
                // the one that remains.
                cr.EavesProjection = dormer.DormerOptions.Overlap * 0.1;
                double maxZ = GetMaxZFromPolygons(dormer.Geometry.RoofSides[i].RoofPolygon);
                // Highest polygon Z above the dormer base, minus roof thickness; maxZ 4000, base
                // 2800 and thickness 20 give 100.
                cr.EavesNiveau = (maxZ - dormer.Geometry.BaseHeight) * 0.1 - roofThick;
                cr.EavesProjection = dormer.DormerOptions.OverlapFront * 0.1;
                bat.dBatWingWidth = dormer.DormerOptions.Width * 0.05;

                double lengthX;
                double groundY;
                ComputePlacePoint(parentRefLine, dormer.Geometry.RoofSides, out lengthX, out groundY);
                section.AddDormer(lengthX + bat.dBatWingWidth, groundY, bat);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Seeds the maximum with the first edge point of the first polygon and checks only the
        /// first 3D point of each edge. An empty or null list returns 0, and a first polygon
        /// without edges throws and is logged before 0 is returned.
        /// </summary>
        private double GetMaxZFromPolygons(List<RoofPolygonType> sides)
        {
            try
            {
                if (sides == null || sides.Count == 0)
                    return 0;

                double maxZ = sides[0].RoofEdge[0].Point3D[0].Z;
                foreach (RoofPolygonType rp in sides)
                {
                    foreach (RoofEdgeType re in rp.RoofEdge)
                    {
                        maxZ = Math.Max(re.Point3D[0].Z, maxZ);
                    }
                }
                return maxZ;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }
        /// <summary>
        /// Mirror of GetMaxZFromPolygons, using Math.Min with the same seed and the same fallback
        /// to 0.
        /// </summary>
        private double GetMinZFromPolygons(List<RoofPolygonType> sides)
        {
            try
            {
                if (sides == null || sides.Count == 0)
                    return 0;

                double minZ = sides[0].RoofEdge[0].Point3D[0].Z;
                foreach (RoofPolygonType rp in sides)
                {
                    foreach (RoofEdgeType re in rp.RoofEdge)
                    {
                        minZ = Math.Min(re.Point3D[0].Z, minZ);
                    }
                }
                return minZ;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }


        /// <summary>
        /// Returns the first side whose line meets the parent reference line closer to its NewP2
        /// than to its Org. Returns 0 when no side qualifies or after a logged error.
        /// </summary>
        private int GetDormerRoofSideLeft(EqRay parentRefline, List<RoofSideType> sides)
        {
            try
            {
                for (int i = 0; i < sides.Count; i++)
                {
                    EqRay refLineSide = new EqRay(true, sides[i].Point2D[0].X * 0.1, sides[i].Point2D[0].Y * 0.1, 0, sides[i].Point2D[1].X * 0.1, sides[i].Point2D[1].Y * 0.1, 0);

                    VecXYZ interSection = EqRay.InterSectionTwoRays(parentRefline, refLineSide);
                    if (interSection != null && interSection.GetDistanceTo(refLineSide.Org) > interSection.GetDistanceTo(refLineSide.NewP2))
                    {
                        return i;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return 0;
        }
        /// <summary>
        /// For each side's start point, takes the point EqRay.SounderPoint gives on the reference
        /// line. lengthX is the smallest distance from Org to such a point and groundY the smallest
        /// distance from a start point to its line point; the two minima can come from different
        /// sides, and both stay 0 for an empty list or after an error.
        /// </summary>
        private void ComputePlacePoint(EqRay refline, List<RoofSideType> sides, out double lengthX, out double groundY)
        {
            lengthX = 0;
            groundY = 0;
            try
            {
                for (int i = 0; i < sides.Count; i++)
                {
                    VecXYZ rep = new VecXYZ(sides[i].Point2D[0].X * 0.1, sides[i].Point2D[0].Y * 0.1, 0);
                    VecXYZ sec = EqRay.SounderPoint(refline, rep);
                    if (i == 0)
                    {
                        lengthX = sec.GetDistanceTo(refline.Org);
                        groundY = sec.GetDistanceTo(rep);
                    }
                    else
                    {
                        lengthX = Math.Min(lengthX, sec.GetDistanceTo(refline.Org));
                        groundY = Math.Min(groundY, sec.GetDistanceTo(rep));
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// One roof light object is created before the loop and reused. Each window whose file
        /// point lies inside the crease's unscaled outline overwrites its fields, and AddRoofLight
        /// is then called on the crease.
        /// </summary>
        private void SetRoofLight(ICrease crease, EqRay refline, PolygonW roofPoly, RoofType roof)
        {
            try
            {
                if (roof.RoofWindow == null)
                    return;

                IRoofLight rl = crease.NewRoofLight();
                foreach (RoofWindowType rw in roof.RoofWindow)
                {
                    if (roofPoly.IsPointInside(rw.Point2D.X, rw.Point2D.Y, 1))
                    {
                        rl.WindowLengthens = rw.Height * 0.1;
                        rl.WindowWidth = rw.Width * 0.1;
                        rl.SetDistanceToBatten = false;
                        VecXYZ rwp = new VecXYZ(rw.Point2D.X * 0.1, rw.Point2D.Y * 0.1, 0);
                        VecXYZ b = EqRay.SounderPoint(refline, rwp);
                        // BasicDimension is the distance from the window point to its point on the
                        // reference line, and DistanceToCorner is the distance from that line
                        // point to the line's Org.
                        rl.BasicDimension = rwp.GetDistanceTo(b);
                        rl.DistanceToCorner = b.GetDistanceTo(refline.Org);
                        crease.AddRoofLight();
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Sets purlin size and height from the wall plate definition, then computes the horizontal
        /// run from the purlin's top to the point where the covering reaches the entry height. A
        /// run larger than the overhang lifts the purlin instead; otherwise the negative run
        /// becomes the basic size. roofThick arrives scaled, and eavesOverhang is scaled here.
        /// </summary>
        private void SetInfPurlin(ICrease crease, WallPlateDefType purlinDef, double roofThick, double ffb, RoofHeightSlopeType rhst, bool isMansard, double eavesOverhang)
        {
            try
            {
                if (purlinDef == null)
                    return;
                IPurlinTemplate p = null;
                if (!isMansard)
                    p = crease.CreateInfPurlin;
                else
                    p = crease.CreatePurlin();
                p.crossSectionHeight = purlinDef.Thickness * 0.1;
                p.crossSectionWidth = purlinDef.Width * 0.1;
                p.positionHeigth = purlinDef.Height * 0.1;
                p.flangesupport = purlinDef.Upwood * 0.1;
                p.toCreate = true;
                double ang = crease.Pitch / 180 * Math.PI;

                // Vertical thickness of upwood plus roof build-up at this pitch; a thickness of 7
                // at 45 gives about 9.9.
                double h1 = (p.flangesupport + roofThick) / Math.Cos(ang);
                // With height 300, position 20, section 16 and h1 9.9 at 45, the run is 254.1,
                // which beats an overhang of 50.
                double length = (rhst.Height * 0.1 - p.positionHeigth - p.crossSectionHeight - h1) / Math.Tan(ang);
                if (length > eavesOverhang * 0.1)
                {
                    // hh equals the numerator above, so the purlin ends at entry height minus
                    // section height minus h1, 274.1 in the example.
                    double hh = Math.Tan(ang) * length;
                    p.positionHeigth += hh;
                    p.basicSize = 0;
                }
                else
                    p.basicSize = -length;
            }

            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Applies each Sparren cross section to the crease; with several such entries, the last
        /// one wins.
        /// </summary>
        private void SetRafterInfo(ICrease cr, List<CrossSectionElemType> crossSec)
        {
            try
            {
                foreach (CrossSectionElemType cse in crossSec)
                {
                    if (cse.Kind == TimberKindType.Sparren)
                    {
                        cr.RafterWidth = cse.Width * 0.1;
                        cr.RafterHeight = cse.Strength * 0.1;
                        if (cse.TraufArt == TraufArtType.tapered)
                        {
                            cr.RafterHeadTyp = eRafterHeadTyp.ERHT_SCARFED;
                            // A second cut is added only when both Length and Depth exceed 1;
                            // Depth 50, Length 50 and Strength 200 give a 45 degree angle and a
                            // cut length of 15.
                            if (cse.Length > 1 && cse.Depth > 1)
                            {
                                cr.RafterCutLen = (cse.Strength - cse.Depth) * 0.1;
                                cr.RafterCutAngle2 = Math.Atan(cse.Depth / cse.Length) * 180 / Math.PI;
                                cr.IsRafterWithSecCut = true;
                                cr.RafterSecendHeadTyp = eRafterHeadTyp.ERHT_CUTAWAY_SHORT;
                            }
                        }
                        else if (cse.TraufArt == TraufArtType.vertical)
                        {
                            cr.RafterHeadTyp = eRafterHeadTyp.ERHT_VERTICAL;
                        }
                        else
                        {
                            // Any TraufArt other than tapered or vertical gets the eave-plumb head
                            // type.
                            cr.RafterHeadTyp = eRafterHeadTyp.ERHT_VERTICAL_ON_EVE_PLUMB;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }


        }
    }
}

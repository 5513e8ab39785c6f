/*
 * Turns the roof description of one source storey into roof objects in the host building model.
 * StartImport is the entry point: it pairs purlin faces that share a ridge point, builds each pair
 * as a two-sided main partial, builds each lone purlin or bearing face as a hip partial and each
 * verge face as a verge partial, then registers and rebuilds every style. For each section, the
 * first crease gets pitch and eaves data first, because the roof light, eaves point, purlin and
 * dormer steps read those values back. Child faces of a dormer of type NOTHING go back through the
 * same dispatch in CreateEx. Every source length is multiplied by mFactor. Each method catches its
 * own exceptions and passes them to Globals.AddError, so a failing face is dropped while the rest
 * continues.
 */
using BeaverDll.Common;
using VelveRix;
using MCppLink;
using System;
using System.Collections.Generic;

namespace AlnoZo
{
    /// <summary>
    /// An instance is bound to one storey and one scale factor. Construct it, then call
    /// StartImport; every other member is private and reached from there.
    /// </summary>
    class ImportRoof
    {
        #region Attributes
        /// <summary>
        /// Multiplier applied to each source coordinate and length before it is handed to the
        /// building API; for example, 2.5 source units with a factor of 100 become 250. The fixed
        /// numbers below (rafter width 10, the ridge offset 3 and the wing rafter distance 75) are
        /// passed without it.
        /// </summary>
        private double mFactor;
        /// <summary>
        /// Its Raltalia member supplies the current building and the newXYZ and newRay factories
        /// used for every ray built here.
        /// </summary>
        private Plugin mPlugin;
        /// <summary>
        /// Source data: mRoofs drives StartImport, and mNiveau is the reference height subtracted
        /// from purlin heights in CreatePurlins.
        /// </summary>
        private Storey mStorey;

        #endregion
        #region Constructor
        /// <summary>
        /// Only stores the arguments. A null storey is caught by StartImport; a null plugin makes
        /// StartImport throw, and that exception is caught and logged there.
        /// </summary>
        internal ImportRoof(Plugin plug, Storey st, double factor)
        {
            mPlugin = plug;
            mStorey = st;
            mFactor = factor;
        }

        #endregion
        #region internal Methods

        /// <summary>
        /// Returns false when the storey or current building is missing, or when an exception
        /// reaches this method. Because the Create helpers catch their own exceptions, a failure
        /// inside one face is only logged and still ends in true.
        /// </summary>
        internal bool StartImport()
        {
            try
            {
                if (mStorey == null)
                    return false;
                IBuilding build = mPlugin.Raltalia.getCurrentBuilding;
                if (build == null)
                    return false;

                IStoreyArray stealist = build.GetStoreys();
                // Every roof style is placed in the first build section of the last storey
                // returned by GetStoreys, whatever storey the source data came from.
                IBulidSection buildsection = stealist.Item(stealist.Count - 1).GetBuildSections().Item(0);
                foreach (RoofStyle strItem in mStorey.mRoofs)
                {
                    // A new empty style for each source roof. The faces below fill it, and it is
                    // registered with the section only after all its faces are processed.
                    IRoof.IStyle style = buildsection.NewRoofStyle();

                    // Pairs have to be set before the loop, because the loop branches on
                    // mNeighbourFace.
                    CheckForNeighbour(strItem.mRoofFace);
                    for (int i = 0; i < strItem.mRoofFace.Count; i++) 
                    {
                        RoofFace face = strItem.mRoofFace[i];
                        if (face.mNeighbourFace != -1) 
                        {
                            // Pairing is symmetric, so the pair is built only from its lower
                            // index. For example, if faces 0 and 1 are paired, i=0 calls
                            // CreateMain(face0, face1) and i=1 is skipped; the lower-index face
                            // becomes the left section. Unpaired faces with other profile types
                            // are ignored.
                            if (face.mNeighbourFace >= i)
                                CreateMain(style, face, strItem.mRoofFace[face.mNeighbourFace], true);
                        }
                        else if (face.roofProfile.mType == eProfileType.PURLIN ||
                                 face.roofProfile.mType == eProfileType.BEARING)
                        {
                            CreateHip(style, face);
                        }
                        else if (face.roofProfile.mType == eProfileType.VERGE)
                        {
                            CreateVerge(style, face);
                        }
                    }
                    // The style is registered and the section rebuilt once per source roof, inside
                    // the loop.
                    buildsection.CreateRoofStyle(style);
                    buildsection.Rebuild();
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception here, for example from an empty storey or section list, is logged
                // and turns into false.
                Globals.AddError(e);
                return false;
            }

        }

        #endregion
        #region Create ViAkD2012

        /// <summary>
        /// The ray starts at the scaled first building-edge point, and its direction is the
        /// unnormalised scaled edge vector. An edge from (0,0,0) to (10,0,0) with factor 100 gives
        /// origin (0,0,0) and direction (1000,0,0). A verge gets only its eaves projection; the
        /// second value is passed as 0.0, and no crease, purlins or dormers are set.
        /// </summary>
        private void CreateVerge(IRoof.IStyle style, RoofFace face) 
        {
            try {
                if (style == null || face == null)
                    return;

                IXYZ start = mPlugin.Raltalia.newXYZ(face.roofFaceBuildingEdge[0].x * mFactor,
                                                   face.roofFaceBuildingEdge[0].y * mFactor,
                                                   face.roofFaceBuildingEdge[0].z * mFactor);
                IXYZ back = mPlugin.Raltalia.newXYZ((face.roofFaceBuildingEdge[1].x - face.roofFaceBuildingEdge[0].x) * mFactor,
                                                  (face.roofFaceBuildingEdge[1].y - face.roofFaceBuildingEdge[0].y) * mFactor,
                                                  (face.roofFaceBuildingEdge[1].z - face.roofFaceBuildingEdge[0].z) * mFactor);
                IRay ray = mPlugin.Raltalia.newRay(start, back);
                style.CreatePartialVerge(ray, face.roofProfile.roofProfileParam.eaves * mFactor, 0.0);
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Same ray as CreateVerge. Only the left section of the hip partial is filled.
        /// SetCreaseData must run first, because CreatePurlins and CreateDormers read the crease's
        /// pitch, eaves projection and eaves niveau.
        /// </summary>
        private void CreateHip(IRoof.IStyle style, RoofFace face) {
            try {
                if (style == null || face == null)
                    return;

                IXYZ start = mPlugin.Raltalia.newXYZ(face.roofFaceBuildingEdge[0].x * mFactor,
                                                    face.roofFaceBuildingEdge[0].y * mFactor,
                                                    face.roofFaceBuildingEdge[0].z * mFactor);
                IXYZ back = mPlugin.Raltalia.newXYZ((face.roofFaceBuildingEdge[1].x - face.roofFaceBuildingEdge[0].x) * mFactor,
                                                   (face.roofFaceBuildingEdge[1].y - face.roofFaceBuildingEdge[0].y) * mFactor,
                                                   (face.roofFaceBuildingEdge[1].z - face.roofFaceBuildingEdge[0].z) * mFactor);
                IRay ray = mPlugin.Raltalia.newRay(start, back);
                IRoof.IPartial partial = style.CreatePartialHip(ray);
                IRoof.ISection section = partial.sectionLeft;
                IRoof.ICrease cr = section.GetCrease(0);
                SetCreaseData(cr, face);
                CreateRooflight(face, cr);
                AddEavespoints(face, cr);
                CreatePurlins(section, face);
                CreateDormers(style, section, face);
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// With main true (from StartImport) a main partial is created; with false (from CreateEx
        /// for dormer child faces) an Ex partial is created. face1 fills the left section and face2
        /// the right, each in the same step order as CreateHip.
        /// </summary>
        private void CreateMain(IRoof.IStyle style, RoofFace face1, RoofFace face2, bool main) 
        {
            try {
                if (style == null || face1 == null || face2 == null)
                    return;

                IXYZ start1 = mPlugin.Raltalia.newXYZ(face1.roofFaceBuildingEdge[0].x * mFactor,
                                                    face1.roofFaceBuildingEdge[0].y * mFactor,
                                                    face1.roofFaceBuildingEdge[0].z * mFactor);
                IXYZ back1 = mPlugin.Raltalia.newXYZ((face1.roofFaceBuildingEdge[1].x - face1.roofFaceBuildingEdge[0].x) * mFactor,
                                                   (face1.roofFaceBuildingEdge[1].y - face1.roofFaceBuildingEdge[0].y) * mFactor,
                                                   (face1.roofFaceBuildingEdge[1].z - face1.roofFaceBuildingEdge[0].z) * mFactor);
                IXYZ start2 = mPlugin.Raltalia.newXYZ(face2.roofFaceBuildingEdge[0].x * mFactor,
                                                    face2.roofFaceBuildingEdge[0].y * mFactor,
                                                    face2.roofFaceBuildingEdge[0].z * mFactor);
                IXYZ back2 = mPlugin.Raltalia.newXYZ((face2.roofFaceBuildingEdge[1].x - face2.roofFaceBuildingEdge[0].x) * mFactor,
                                                   (face2.roofFaceBuildingEdge[1].y - face2.roofFaceBuildingEdge[0].y) * mFactor,
                                                   (face2.roofFaceBuildingEdge[1].z - face2.roofFaceBuildingEdge[0].z) * mFactor);
                IRay ray1 = mPlugin.Raltalia.newRay(start1, back1);
                IRay ray2 = mPlugin.Raltalia.newRay(start2, back2);
                // If the create call yields null, the sectionLeft access below throws and the
                // exception is logged by the catch.
                IRoof.IPartial partial = null;
                if (main)
                    partial = style.CreatePartialMain(ray1, ray2);
                else
                    partial = style.CreatePartialEx(ray1, ray2);


                IRoof.ISection section = partial.sectionLeft;
                IRoof.ICrease cr = section.GetCrease(0);
                SetCreaseData(cr, face1);
                CreateRooflight(face1, cr);
                AddEavespoints(face1, cr);
                CreatePurlins(section, face1);
                CreateDormers(style, section, face1);

                section = partial.sectionRight;
                cr = section.GetCrease(0);
                SetCreaseData(cr, face2);
                CreateRooflight(face2, cr);
                AddEavespoints(face2, cr);
                CreatePurlins(section, face2);
                CreateDormers(style, section, face2);
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Pitch arrives in radians and is stored in degrees. Example: pitch π/4, rafter thickness
        /// 0.2, eaves 0.5, flap tile height 3, factor 100 gives RafterHeight 20, nexLeft 14.14,
        /// EavesProjection 64.14, Pitch 45 and EavesNiveau 300 − 64.14 = 235.86.
        /// </summary>
        private void SetCreaseData(IRoof.ICrease cr, RoofFace face) {
            try {
                cr.RafterHeight = face.roofProfile.roofLayerComposition.rafterThickness * mFactor;
                cr.RafterWidth = 10;
                RoofProfileParam p = face.roofProfile.roofProfileParam;
                // Reads back the RafterHeight just assigned, so the two assignments must stay in
                // this order.
                double nexLeft = (Math.Sin(p.pitch)) * cr.RafterHeight;
                double projectionVI = (p.eaves * mFactor) + nexLeft;
                double flapTileHeight = (p.flapTileHeight * mFactor);
                cr.Pitch = p.pitch * 180 / Math.PI;
                cr.EavesProjection = projectionVI;
                // Drop of the roof line over the whole eaves projection; subtracting it from the
                // scaled flap tile height gives the eaves level.
                double sub = Math.Tan(p.pitch) * projectionVI;
                cr.EavesNiveau = flapTileHeight - sub;
                cr.IsEavesNiveauFix = true;
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// For each source purlin, derives its horizontal distance from the section's reference
        /// line and writes height and support values into the purlin templates of the section's
        /// first crease. It relies on SetCreaseData having run for that crease.
        /// </summary>
        private void CreatePurlins(IRoof.ISection sec, RoofFace face) 
        {
            try
            {
                IRay ray = sec.RefLine.Ray;
                // The reference line is flattened to z=0, so the intersection with each purlin ray
                // is found in plan.
                EqRay cRay = new EqRay(true, ray.Org.X, ray.Org.Y, 0, ray.Dir.X, ray.Dir.Y, 0);
                double refHeight = mStorey.mNiveau * mFactor;

                IRoof.ICrease cr = sec.GetCrease(0);


                int purlinCnt = 0;
                foreach (purlin purl in face.purlins)
                {
                    // Starts at the purlin's first point, with the purlin edge rotated 90° in plan
                    // as (−dy, dx). An edge along (1,0) gives direction (0,1), so the ray runs
                    // across the purlin towards the reference line.
                    EqRay palyRay = new EqRay(purl.purlinBuildingEdge[0].x * mFactor,
                                              purl.purlinBuildingEdge[0].y * mFactor,
                                              0.0,
                                             -(purl.purlinBuildingEdge[1].y - purl.purlinBuildingEdge[0].y) * mFactor,
                                              (purl.purlinBuildingEdge[1].x - purl.purlinBuildingEdge[0].x) * mFactor,
                                              0.0);
                    EqRay cutRay = EqRay.InterSectionTwoRays(cRay, palyRay);
                    // The distance GetDistanceTo reports between the intersection and the purlin
                    // start; it serves as the horizontal run from the reference line to the
                    // purlin.
                    double hypo = cutRay.GetDistanceTo(palyRay.Org);

                    double pitch = cr.Pitch;
                    double len = cr.EavesProjection + hypo;
                    double eavesHeight = cr.EavesNiveau;
                    // Rise of the rafter over the eaves projection plus that run. The crease
                    // stores degrees, so the pitch is turned back into radians here.
                    double left = Math.Tan(pitch * (Math.PI / 180.0)) * len;

                    // Example: pitch 45, EavesProjection 64.14 and hypo 300 give len 364.14 and
                    // left 364.14. With EavesNiveau 235.86, purlin z 5, purlin height 0.16, factor
                    // 100 and storey level 0: positionHeigth = 500 − 0 − 16 = 484, right = 600 −
                    // 484 − 16 = 100 and flangesupport = 70.71.
                    if (purl.mType == ePurlinType.INF)
                    {
                        double posHeight = purl.purlinBuildingEdge[0].z * mFactor;
                        IRoof.IPurlinTemplate p = cr.CreateInfPurlin;
                        p.toCreate = true;
                        p.basicSize = hypo;
                        p.crossSectionHeight = purl.mHeight * mFactor;
                        p.crossSectionWidth = purl.mWidth * mFactor; //Breite hat in der VI bei inf kein Einfluss Pfetten
                        // Purlin point height relative to the storey level, less the section
                        // height.
                        p.positionHeigth = posHeight - refHeight - (purl.mHeight * mFactor);
                        double right = eavesHeight + left - p.positionHeigth - p.crossSectionHeight;
                        // right is the vertical gap between the rafter line and the top of the
                        // purlin; multiplying by the cosine of the pitch turns it into the gap
                        // measured square to the slope.
                        double diagonalSup = Math.Cos(pitch * (Math.PI / 180.0)) * right;
                        p.flangesupport = diagonalSup;
                    }
                    else if (purl.mType == ePurlinType.MIDDLE)
                    {
                        double posHeight = purl.purlinBuildingEdge[0].z * mFactor;
                        IRoof.IPurlinTemplate p;
                        // The first middle purlin reuses the crease's existing template at
                        // Item(0), and later ones get new templates. The counter is local, so each
                        // call starts again at Item(0). Unlike INF, basicSize is not set here.
                        if (purlinCnt == 0)
                            p = cr.Purlins.Item(0);
                        else
                            p = cr.CreatePurlin();
                        purlinCnt++;
                        p.toCreate = true;
                        p.crossSectionHeight = purl.mHeight * mFactor;
                        p.crossSectionWidth = purl.mWidth * mFactor;
                        p.positionHeigth = posHeight - refHeight - (purl.mHeight * mFactor);
                        double right = eavesHeight + left - p.positionHeigth - p.crossSectionHeight;
                        double diagonalSup = Math.Cos(pitch * (Math.PI / 180.0)) * right;
                        p.flangesupport = diagonalSup;
                    }
                    else if (purl.mType == ePurlinType.RIDGE)
                    {
                        // Ridge purlins need no position. Their support is the scaled rafter
                        // thickness minus a fixed, unscaled 3; purlins of any other type are
                        // skipped.
                        IRoof.IPurlinTemplate p = cr.CreateRidgePurlin;
                        p.toCreate = true;
                        p.crossSectionHeight = purl.mHeight * mFactor;
                        p.crossSectionWidth = purl.mWidth * mFactor;
                        p.flangesupport = (face.roofProfile.roofLayerComposition.rafterThickness * mFactor) - 3;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }


        /// <summary>
        /// For each child of the face, measures where the dormer sits along the slope, builds a
        /// dormer object matching its type and attaches it to the section. NOTHING children are
        /// instead built as partial roofs in the same style.
        /// </summary>
        private void CreateDormers(IRoof.IStyle style, IRoof.ISection section, RoofFace face) 
        {
            try
            {
                foreach (RoofChild child in face.mRoofChild)
                {
                    IRay ray = section.RefLine.Ray;
                    // Rebuilt for each child from the same reference line, flattened to plan like
                    // in CreatePurlins.
                    EqRay cRay = new EqRay(true, ray.Org.X, ray.Org.Y, 0, ray.Dir.X, ray.Dir.Y, 0);
                    // Passes through the dormer point, perpendicular in plan to the reference line
                    // direction, so the intersection gives its run from that line.
                    EqRay dRay = new EqRay(child.dormer.mPoint.x * mFactor,
                                           child.dormer.mPoint.y * mFactor,
                                           0.0,
                                           -cRay.Dir.Y,
                                           cRay.Dir.X,
                                           0.0);

                    EqRay cutRay = EqRay.InterSectionTwoRays(cRay, dRay);
                    double hypo = cutRay.GetDistanceTo(dRay.Org); //additional field pos

                    IRoof.ICrease cr = section.GetCrease(0);

                    double breast = child.dormer.breast * mFactor;
                    // With the crease set by SetCreaseData from the same face, this equals the
                    // scaled flap tile height: 64.14 + 235.86 = 300 in the SetCreaseData example.
                    double projHeight = (Math.Tan(face.roofProfile.roofProfileParam.pitch) * cr.EavesProjection) + cr.EavesNiveau;

                    double height = 0.0;
                    // Horizontal run matching the difference between the breast and that level.
                    // With breast 400, level 300 and pitch 45 it gives 100; within 0.001 it stays
                    // 0.
                    if (!Plugin.IsEqual(breast, projHeight, 0.001))
                    {
                        height = (breast - projHeight) / Math.Tan(face.roofProfile.roofProfileParam.pitch);
                    }
                    IRoof.IDormer dormer = null;
                    switch (child.dormer.mType)
                    {
                        case eDormerType.GABLE:
                            dormer = GetDormerGable(child, section);
                            break;
                        case eDormerType.HIP:
                        case eDormerType.PARTIALHIP:
                            dormer = GetDormerHip(child, section);
                            break;
                        case eDormerType.PENT:
                            dormer = GetDormerShed(child, section);
                            break;
                        case eDormerType.TRAPEZOID:
                            dormer = GetDormerTrapezoid(child, section);
                            break;
                        case eDormerType.PITCHED:
                            dormer = GetDormerTriangle(child, section);
                            break;
							// Builds the child's faces straight into the style. dormer stays null,
							// so nothing is added to the section; unlisted types also leave it
							// null.
							case eDormerType.NOTHING:
								CreateEx(child, style);
							break;
					}
                    // Null also comes back when a builder caught an exception, or when
                    // GetDormerTriangle found fewer than two purlin faces.
                    if (dormer != null)
                        section.AddDormer(hypo, height, dormer);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

		/// <summary>
		/// Applies the StartImport face dispatch to a child's faces, but pairs use CreatePartialEx.
		/// It does not create or register a style; the parent style is registered by StartImport.
		/// Since CreateHip and CreateMain call CreateDormers, nested NOTHING children come back
		/// here in turn.
		/// </summary>
		private void CreateEx(RoofChild rc, IRoof.IStyle style) {
			try {
				if (rc == null)
					return;

				CheckForNeighbour(rc.mRoofFace);
				for (int i = 0; i < rc.mRoofFace.Count; i++) {
					RoofFace face = rc.mRoofFace[i];
					if (face.mNeighbourFace != -1) {
						if (face.mNeighbourFace >= i)
							CreateMain(style, face, rc.mRoofFace[face.mNeighbourFace], false);
					} else if (face.roofProfile.mType == eProfileType.PURLIN ||
							 face.roofProfile.mType == eProfileType.BEARING) {
						CreateHip(style, face);
					} else if (face.roofProfile.mType == eProfileType.VERGE) {
						CreateVerge(style, face);
					}
				}
			} catch (Exception e) {
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Adds a light to the crease for each opening whose light is not TOP-aligned. Positions
		/// are measured in plan against the face's building edge, in source units, and scaled only
		/// when written.
		/// </summary>
		private void CreateRooflight(RoofFace face, IRoof.ICrease cr) 
        {
            try
            {
                if (face == null || face.mOpenings.Count < 1)
                    return;

                foreach (Opening op in face.mOpenings)
                {
                    if (op.mRoofLight.mAlignment != eAlignmentRoofLight.TOP)
                    {
                        // SounderPoint receives the light position, the edge start and the edge
                        // vector, all with z set to 0.
                        VecXYZ sp = VecXYZ.SounderPoint(new VecXYZ(op.mRoofLight.mPoint.x, op.mRoofLight.mPoint.y, 0.0),
                                                        new VecXYZ(face.roofFaceBuildingEdge[0].x, face.roofFaceBuildingEdge[0].y, 0.0),
                                                        new VecXYZ(face.roofFaceBuildingEdge[1].x - face.roofFaceBuildingEdge[0].x,
                                                                   face.roofFaceBuildingEdge[1].y - face.roofFaceBuildingEdge[0].y, 0.0));
                        // spDist is the plan distance from that point to the light, and dist is
                        // the distance to the edge start; they become BasicDimension and
                        // DistanceToCorner.
                        double spDist = VecXYZ.GetDistanceXY(sp, new VecXYZ(op.mRoofLight.mPoint.x, op.mRoofLight.mPoint.y, 0.0));
                        double dist = VecXYZ.GetDistanceXY(sp, new VecXYZ(face.roofFaceBuildingEdge[0].x, face.roofFaceBuildingEdge[0].y, 0.0));
                        // The light is requested, filled and then committed with AddRoofLight, in
                        // that order.
                        IRoof.IRoofLight li = cr.NewRoofLight();
                        li.BasicDimension = spDist * mFactor;
                        li.DistanceToCorner = dist * mFactor;
                        li.WindowLengthens = op.mRoofLight.mHeight * mFactor;
                        li.WindowWidth = op.mRoofLight.mWidth * mFactor;
                        li.SetDistanceToBatten = false;
                        cr.AddRoofLight();
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Merges the face polygon with each extension polygon and turns every vertex the union
        /// adds into an eaves point on the crease. Faces without extensions are left unchanged.
        /// </summary>
        private void AddEavespoints(RoofFace face, IRoof.ICrease cr) 
        {
            try
            {
                if (face == null || face.mExtensions.Count < 1)
                    return;
                PolygonW pol = new PolygonW();
                // Base outline from the face vertices, in plan and source units.
                foreach (roofFaceEdge roofEdge in face.roofFacePoly) //Main Polygon hinzufügen
                {
                    pol.Add(new PolyPointW(roofEdge.mPoint.x, roofEdge.mPoint.y, 0.0));
                }

                foreach (Extension ext in face.mExtensions) {
                    PolygonW cpy = new PolygonW();
                    foreach (point pot in ext.geometry.poly) {
                        cpy.Add(new PolyPointW(pot.x, pot.y, 0.0));
                    }
                    PolygonArrayW polygonW = new PolygonArrayW();
                    polygonW.Add(pol);
                    polygonW.Add(cpy);
                    // Each extension is merged into the running outline; only the first polygon of
                    // each union result is carried on. mFactor is passed to BoolUnion as given.
                    pol = PolygonW.BoolUnion(polygonW, mFactor).Item(0);
                }

                int cnt = pol.Count;
                int start = -1;
                // Finds the first union vertex that coincides, within 0.001, with an original face
                // vertex, so the walk below starts from a known corner.
                for (int i = 0; i < cnt; i++)
                {
                    if (IsPointInList(face.roofFacePoly, pol.Item(i).X, pol.Item(i).Y)) 
                    {
                        start = i;
                        break;
                    }
                }
                // If no union vertex matches the face, no eaves points are added.
                if (start == -1)
                    return;

                VecXYZ p1 = new VecXYZ(face.roofFaceBuildingEdge[0].x,
                                       face.roofFaceBuildingEdge[0].y,
                                       0.0);
                VecXYZ p2 = new VecXYZ(face.roofFaceBuildingEdge[1].x,
                                       face.roofFaceBuildingEdge[1].y,
                                       0.0);
                // Together with the next loop this walks the outline cyclically from start+1 round
                // to start−1; with 6 vertices and start 2 it visits 3,4,5,0,1. Only vertices
                // absent from the original face are passed on.
                for (int i = start + 1; i < cnt; i++) 
                {
                    if (!IsPointInList(face.roofFacePoly, pol.Item(i).X, pol.Item(i).Y))
                    {
                        SetEavesPoint(new VecXYZ(pol.Item(i)), p1, p2, cr);
                    }
                }
                for (int i = 0; i < start; i++)
                {
                    if (!IsPointInList(face.roofFacePoly, pol.Item(i).X, pol.Item(i).Y))
                    {
                        SetEavesPoint(new VecXYZ(pol.Item(i)), p1, p2, cr);
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Writes one eaves point as a projection along the building edge p1→p2 and an offset from
        /// it. Example: p1 (0,0), p2 (10,0); if sp comes out at (−2,0), projection is 2 and
        /// refProjection 12, so −2 is stored; at (13,0), refProjection is 3 and 13 stays positive.
        /// </summary>
        private void SetEavesPoint(VecXYZ ep, VecXYZ p1, VecXYZ p2, IRoof.ICrease cr) 
        {
            try {
                VecXYZ sp = VecXYZ.SounderPoint(ep,
                                                p1,
                                                p2 - p1);
                // Plan distance, so the offset is never negative; only the projection carries a
                // sign.
                double height = VecXYZ.GetDistanceXY(sp, ep);
                double projection = VecXYZ.GetDistanceXY(sp, p1);
                // A point off the p1–p2 segment lying nearer p1 is before the edge start and gets
                // a negative projection.
                if (!VecXYZ.IsIPointOnLine(sp, p1, p2, 0.001)) {
                    double refProjection = VecXYZ.GetDistanceXY(sp, p2);
                    if (projection < refProjection)
                        projection = -projection;
                }
                cr.AddNewEavesPoint(projection * mFactor, height * mFactor);
            }
            catch (Exception e) {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Gable dormer of the source width. The first purlin-profile face sets both sides with the
        /// same data, and the first verge-profile face sets the verge projection; later faces of
        /// either kind are ignored.
        /// </summary>
        private IRoof.IDormer GetDormerGable(RoofChild rc, IRoof.ISection parentSection) 
        {
            try
            {
                IRoof.IDormerGable gabel = parentSection.NewDormerGable(rc.dormer.width * mFactor);
                bool purlin = false;
                bool verge = false;

                foreach (RoofFace face in rc.mRoofFace)
                {
                    if (face.roofProfile.mType == eProfileType.PURLIN && !purlin)
                    {
                        IRoof.ISection lSec = gabel.SectionLeft;
                        IRoof.ICrease leftCrease = lSec.GetCrease(0);
                        SetCreaseData(leftCrease, face);
                        CreatePurlins(lSec, face);

                        IRoof.ISection rSec = gabel.SectionRight;
                        IRoof.ICrease rightCrease = rSec.GetCrease(0);
                        SetCreaseData(rightCrease, face);
                        CreatePurlins(rSec, face);
                        purlin = true;
                    }
                    else if (face.roofProfile.mType == eProfileType.VERGE && !verge ) 
                    {
                        IRoof.IVerge vergeIV = gabel.Verge;
                        // Only the first verge projection takes the scaled eaves; the second is
                        // set to 0.0.
                        vergeIV.dVergeProjection2 = 0.0;
                        vergeIV.dVergeProjection = face.roofProfile.roofProfileParam.eaves * mFactor;

                        verge = true;
                    }
                }

                return gabel;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

		/// <summary>
		/// Faces are sorted by whether their polygon has a ridge edge rather than by profile type.
		/// The first ridge face fills both side sections.
		/// </summary>
		private IRoof.IDormer GetDormerHip(RoofChild rc, IRoof.ISection parentSection) 
        {
            try
            {
                IRoof.IDormerHip hip = parentSection.NewDormerHip(rc.dormer.width * mFactor);
                bool purlin = false;
                bool verge = false;

                foreach (RoofFace face in rc.mRoofFace)
                {
                    bool hasRidge = HasEdgeType(face.roofFacePoly, eRoofEdgeType.RIDGE);
                    if (hasRidge && !purlin)
                    {
                        IRoof.ISection lSec = hip.SectionLeft;
                        IRoof.ICrease leftCrease = lSec.GetCrease(0);
                        SetCreaseData(leftCrease, face);
                        CreatePurlins(lSec, face);

                        IRoof.ISection rSec = hip.SectionRight;
                        IRoof.ICrease rightCrease = rSec.GetCrease(0);
                        SetCreaseData(rightCrease, face);
                        CreatePurlins(rSec, face);
                        purlin = true;

                    }
                    else if (hasRidge == false && !verge)
                    {
                        IRoof.ISection s = hip.SectionHip;
                        IRoof.ICrease cr = s.GetCrease(0);
                        SetCreaseData(cr, face);
                        CreatePurlins(s, face);
                    }
                }
                return hip;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// The first purlin-profile face fills the single shed section. The first verge-profile
        /// face gives the same scaled eaves projection to both verges.
        /// </summary>
        private IRoof.IDormer GetDormerShed(RoofChild rc, IRoof.ISection parentSection) 
        {
            try
            {
                IRoof.IDormerShed shed = parentSection.NewDormerShed(rc.dormer.width * mFactor);
                bool purlin = false;
                bool verge = false;

                foreach (RoofFace face in rc.mRoofFace)
                {
                    if (face.roofProfile.mType == eProfileType.PURLIN && !purlin)
                    {
                        IRoof.ISection sec = shed.SectionShed;
                        IRoof.ICrease sCrease = sec.GetCrease(0);
                        SetCreaseData(sCrease, face);
                        CreatePurlins(sec, face);
                        purlin = true;
                    }
                    else if (face.roofProfile.mType == eProfileType.VERGE && !verge)
                    {
                        IRoof.IVerge vergeIV = shed.VergeLeft;
                        vergeIV.dVergeProjection2 = 0.0;
                        vergeIV.dVergeProjection = face.roofProfile.roofProfileParam.eaves * mFactor;

                        IRoof.IVerge vergeIV2 = shed.VergeRight;
                        vergeIV2.dVergeProjection2 = 0.0;
                        vergeIV2.dVergeProjection = face.roofProfile.roofProfileParam.eaves * mFactor;

                        verge = true;
                    }
                }

                return shed;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// The dormer width is the plan length of the first EAVES edge in the first face that has
        /// one. Each polygon entry marks an edge starting at its point and ending at the next
        /// entry's point.
        /// </summary>
        private IRoof.IDormer GetDormerTrapezoid(RoofChild rc, IRoof.ISection parentSection) 
        {
            try
            {
                double eavesWidth = 0.0;
                foreach (RoofFace face in rc.mRoofFace) 
                {
                    if (HasEdgeType(face.roofFacePoly, eRoofEdgeType.EAVES))
                    {
                        for (int i = 0; i < face.roofFacePoly.Count; i++)
                        {
                            if ( face.roofFacePoly[i].mType == eRoofEdgeType.EAVES) 
                            {
                                // The last entry's edge closes back to entry 0.
                                int next = i + 1;
                                if (i == face.roofFacePoly.Count - 1)
                                    next = 0;
                                eavesWidth = face.roofFacePoly[i].mPoint.GetDistanceToXY(face.roofFacePoly[next].mPoint);
                                break;
                            }
                        }
                        // Stops after the first face with an eaves edge; if no face has one, the
                        // width stays 0.
                        break;
                    }
                }

                IRoof.IDormerTrapezoid trap = parentSection.NewDormerTrapezoid(eavesWidth * mFactor);
                bool eaves = false;
                bool verges = false;


                foreach (RoofFace face in rc.mRoofFace)
                {
                    if (HasEdgeType(face.roofFacePoly, eRoofEdgeType.EAVES) && !eaves)
                    {
                        IRoof.ISection dormWings = trap.Section;
                        IRoof.ICrease dormWingsCrease = dormWings.GetCrease(0);
                        SetCreaseData(dormWingsCrease, face);
                        CreatePurlins(dormWings, face);
                        eaves = true;
                    }
                    else if (HasEdgeType(face.roofFacePoly, eRoofEdgeType.VERGE) && !verges)
                    {
                        trap.dWingsRafterHeight = face.roofProfile.roofLayerComposition.rafterThickness * mFactor;
                        trap.dWingsRafterWidth = 10;

                        // Fixed, unscaled distance, and wing rafters are switched off.
                        trap.dWingsRafterDistance = 75.0;
                        trap.bWingsRafterCreate = false;
                        trap.dWingsPitch = face.roofProfile.roofProfileParam.pitch * 180 / Math.PI;

                        verges = true;
                    }

                }
                return trap;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// The dormer width is the plan distance between the lowest points of the first two
        /// purlin-profile faces.
        /// </summary>
        private IRoof.IDormer GetDormerTriangle(RoofChild rc, IRoof.ISection parentSection) 
        {
            try
            {
                double purlinDistanceToLeft = 0.0;
                point plp = null;
                point prp = null;
                foreach (RoofFace face in rc.mRoofFace)
                {
                    if (face.roofProfile.mType == eProfileType.PURLIN)
                    {
                        if (plp == null)
                        {
                            // With ties in height, GetMinZPoint keeps the earlier vertex.
                            plp = GetMinZPoint(face.roofFacePoly);
                        }
                        else if (prp == null)
                        {
                            prp = GetMinZPoint(face.roofFacePoly);
                            break;
                        }
                    }
                }
                if (plp != null && prp != null)
                {
                    purlinDistanceToLeft = plp.GetDistanceToXY(prp);
                }
                else
                {
                    // Fewer than two purlin faces gives no dormer.
                    return null;
                }

                IRoof.IDormerTriangle tri = parentSection.NewDormerTriangle(purlinDistanceToLeft * mFactor);
                bool purlin = false;
                bool verge = false;

                foreach (RoofFace face in rc.mRoofFace)
                {
                    if (face.roofProfile.mType == eProfileType.PURLIN && !purlin)
                    {
                        tri.bCreateWingsRafter = false;
                        // Both wings take the first purlin face's pitch in degrees, with rafter
                        // width 10 and the scaled rafter thickness.
                        tri.dWingPitchLeft = tri.dWingPitchRight = face.roofProfile.roofProfileParam.pitch * 180 / Math.PI;
                        tri.SetRafterMeasure(10.0, face.roofProfile.roofLayerComposition.rafterThickness * mFactor, 0.0);

                        purlin = true;
                    }
                    else if (face.roofProfile.mType == eProfileType.VERGE && !verge)
                    {
                        IRoof.IVerge vergeIV = tri.Verge;
                        vergeIV.dVergeProjection2 = 0.0;
                        vergeIV.dVergeProjection = face.roofProfile.roofProfileParam.eaves * mFactor;

                        verge = true;
                    }
                }

                return tri;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Per-axis tolerance of 0.001, so the match area is a square around each vertex;
        /// coordinates are compared in source units.
        /// </summary>
        private bool IsPointInList(List<roofFaceEdge> pts, double x, double y) 
        {
            try
            {
                if (pts == null)
                    return false;

                foreach (roofFaceEdge pot in pts) 
                {
                    if (Plugin.IsEqual(x, pot.mPoint.x, 0.001) &&
                        Plugin.IsEqual(y, pot.mPoint.y, 0.001))
                        return true;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Returns the vertex with the lowest z; ties keep the first. Null or empty input gives
        /// null.
        /// </summary>
        private point GetMinZPoint(List<roofFaceEdge> edges)
        {
            try
            {
                if (edges == null || edges.Count < 1)
                    return null;

                point p = edges[0].mPoint;
                for (int i = 1; i < edges.Count; i++)
                {
                    if (p.z > edges[i].mPoint.z)
                        p = edges[i].mPoint;
                }

                return p;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return null;
        }

        /// <summary>
        /// True as soon as one edge of the given type is found; a null list gives false.
        /// </summary>
        private bool HasEdgeType(List<roofFaceEdge> edges, eRoofEdgeType type)
        {
            try
            {
                if (edges == null)
                    return false;

                foreach (roofFaceEdge edge in edges)
                {
                    if (edge.mType == type)
                        return true;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Returns the first edge of the type, with p2 taken from the following entry and wrapping
        /// to entry 0. If none is found, both outputs stay null and the result is false; a null
        /// face is caught and also gives false.
        /// </summary>
        private bool GetEdge(RoofFace face, eRoofEdgeType type, out point p1, out point p2)
        {
            p1 = null;
            p2 = null;
            try
            {
                for (int i = 0; i < face.roofFacePoly.Count; i++)
                {
                    if (face.roofFacePoly[i].mType == type)
                    {
                        p1 = face.roofFacePoly[i].mPoint;
                        if (i < face.roofFacePoly.Count - 1)
                        {
                            p2 = face.roofFacePoly[i + 1].mPoint;
                        }
                        else
                        {
                            p2 = face.roofFacePoly[0].mPoint;
                        }
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            return false;
        }

        /// <summary>
        /// Pairs unpaired purlin faces whose ridge edges share an endpoint, storing list indices on
        /// the faces themselves. Pairing is greedy: if face 0's ridge touches faces 1 and 2, face 0
        /// pairs with 1 and face 2 stays at −1, to be built later as a hip.
        /// </summary>
        private void CheckForNeighbour(List<RoofFace> faces) 
        {
            try 
            {
                if (faces == null || faces.Count < 1)
                    return;

                for (int i = 0; i < faces.Count; i++) 
                {

                    point st;
                    point en;
                    if (faces[i].roofProfile.mType == eProfileType.PURLIN &&
                        faces[i].mNeighbourFace == -1 &&
                        GetEdge(faces[i], eRoofEdgeType.RIDGE, out st, out en)) 
                    {
                        for (int j = 0; j < faces.Count; j++) 
                        {
                            point ti;
                            point pe;
                            if (i != j &&
                                faces[j].roofProfile.mType == eProfileType.PURLIN &&
                                faces[j].mNeighbourFace == -1 &&
                                GetEdge(faces[j], eRoofEdgeType.RIDGE, out ti, out pe)) 
                            {
                                // Any endpoint of one ridge matching any endpoint of the other,
                                // within 0.001, is enough.
                                if (st.IsEqual(ti, 0.001) || en.IsEqual(pe, 0.001) ||
                                    st.IsEqual(pe, 0.001) || en.IsEqual(ti, 0.001))
                                {
                                    // Stored both ways, so both faces are skipped by later checks
                                    // and each face joins at most one pair.
                                    faces[i].mNeighbourFace = j;
                                    faces[j].mNeighbourFace = i;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e) 
            {
                Globals.AddError(e);
            }
        }
        #endregion
    }
}

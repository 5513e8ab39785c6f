/*
 * Computes the material areas for one roof-parts row and, optionally, preview pictures for it, all
 * taken from the crease nodes of a TreeHelper's node tree. For each crease ID it collects plate
 * polygons and sums surface areas for several groups of machine numbers. It also subtracts
 * openings, chimneys and tile cut-outs, and adds any strip along a side break. The raw sums are
 * scaled by 0.0001, adjusted by the user's percentages and reduced by the opening areas before
 * being written into the row. From the roof outline in polyRoof it sizes a small bitmap and draws
 * one picture per material group, filling material in light gray and openings in white. The row
 * stays in edit mode from BeginEdit until the finally block calls EndEdit.
 */
using System.Collections.Generic;

namespace BeaverLists.DataSets
{
	#region Zusammenfassung der Namensräume
	using System;
	using System.Windows.Forms;
	using BeaverDll.Common;
	using BeaverLists.CommonList;
	using BeaverLists.Starting;
	using static BeaverLists.DataSets.Timbers;
	using MCppLink;
	using MCppRoof;
	using System.Drawing;
	#endregion

	/// <summary>
	/// Zusammenfassende Beschreibung für TableManager.
	/// </summary>
	public partial class TableManager
	{
		/// <summary>
		/// Raumresultate berechnen
		/// </summary>
		/// <param name="row"></param>
		/// <param name="creaseIds"></param>
		/// <param name="userParam"></param>
		/// <param name="name"></param>
		/// <param name="help"></param>
		/// <returns></returns>
		private bool FillRoofPartsRowAreas(ref RoofPartsRow row, intCollection creaseIds, RoofPartsParam userParam, string name, int num, TreeHelper help, List<PolygonW> polyRoof)
		{
			// A null row returns false before BeginEdit, so EndEdit in the finally block is only
			// ever reached for a row that was opened for editing.
			if (row == null)
				return false;
			row.BeginEdit();
			// The row name is the given name plus a dot and the number, for example "Dach" and 3
			// give "Dach.3".
			row.Name = name + "." + num.ToString();
			try
			{
				// Falsche Berechnung erkennen, es wird eine 0 zurückgeliefert -> keine Polygone
				bool error = false;
				// Invalid input does not stop the method: it skips the tree walk, leaves every sum
				// at zero, still builds the pictures from polyRoof and writes the zeros into the
				// row, and then returns false.
				if (help == null || help.Tree == null || creaseIds == null || creaseIds.Count < 1 || userParam == null || !userParam.mbIsInit)
					error = true;

				// Gluglam
				NCTreeStructW t = null;
				// Area sums stay in the tree's raw area unit until the scaling block further down
				// multiplies them by 0.0001.
				double glulam = 0.0;

				// Schalung
				double rough = 0.0;

				// Dämmung Abzug konterlatte
				double sight = 0.0;

				// Dämmung
				double insul = 0.0;
				// Collects the result of GetAreaWithoutBeamFromSurfacePolygon on the same IDs that
				// feed sight.
				double insulWithOutBeam = 0.0;

				// Kehlbalkendämmung
				double insulCollars = 0.0;
				double insulCollarsWithOutBeam = 0.0;
				double sightCollars = 0.0;
				// Holds the raw area of every aperture plate with no threshold, plus, in the cases
				// handled later, the tile parts and the side-break strips. It is not reset per
				// crease, so each crease sees the running total of the earlier ones.
				double langGratAreaWithCollarArea = 0.0;

				// Dachfläche
				double tile = 0.0;
				double sightRoof = 0.0;

				// Scratch value reused for each single plate or chimney area before it is compared
				// with the user threshold.
				double tmpArea;

				// Opening sums hold only the pieces whose area reaches the user threshold; they
				// are subtracted from the matching material sums after scaling.
				double areaOpenRufe = 0.0;
				double areaOpenInsul = 0.0;
				double areaOpenTile = 0.0;
				double areaOpenAperture = 0.0;
				double areaOpenRoof = 0.0;

				// Chimney holes at or above the threshold, later subtracted from glulam.
				double areaChimneyRoof = 0.0; 

				// Current crease; its mVal is the tree node ID used for every query in the loop.
				BeaverDll.Common.intObj creaseId = null;

				int i;
				// Set per crease once a side-break strip has been computed; it decides whether
				// sightRoof is added to langGratAreaWithCollarArea.
				bool HasSidebreak = false;

				// Each polygon list gathers plates transformed by their crease matrix, so polygons
				// from different creases share one coordinate system for drawing.
				var polySchalung = new List<PolygonW>();

				var polyInsul = new List<PolygonW>();
				var polySight = new List<PolygonW>();
				var polyInsulWBeam = new List<PolygonW>();

				var polyInsulCollars = new List<PolygonW>();
				var polyInsulCollarsWoBeam = new List<PolygonW>();
				var polyOpenCollars = new List<PolygonW>();

				var polyTiles = new List<PolygonW>();
				var polyTilesTiles = new List<PolygonW>();

				var polyAperture = new List<PolygonW>();
				var polyApertureRoof = new List<PolygonW>();

				if (!error)
				{
					t = help.Tree;
					// Every crease contributes to the same running sums; the polygons and areas
					// below are all read from the subtree under creaseId.mVal.
					for (i = 0; i < creaseIds.Count; i++)
					{
						creaseId = creaseIds[i];

						// Transformation ermitteln
						Matrix43W trans = t.NODE_GetMatrix(creaseId.mVal);

						// Gluglam
						longArrayW iIDsGlulam = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80399, 80450);

						// Schalung
						longArrayW iIDsSchalung = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80460, 80460);

						// Each plate polygon is moved with the crease matrix before it is stored,
						// because the drawing code later scales and offsets them together with the
						// roof outline.
						for (int plates = 0; plates < iIDsSchalung.Count; plates++)
						{
							PolygonW poly = t.PLATE_GetPolygon(iIDsSchalung.ItemVal(plates));
							poly.Trans(trans);
							polySchalung.Add(poly);
						}

						// Dämmung
						longArrayW iIDsInsulate = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80463, 80463);
						for (int plates = 0; plates < iIDsInsulate.Count; plates++)
						{
							PolygonW poly = t.PLATE_GetPolygon(iIDsInsulate.ItemVal(plates));
							poly.Trans(trans);
							polyInsul.Add(poly);
						}

						// Dämmung ohne Balken
						longArrayW iIDsInsulateWithoutBeam = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80462, 80462);
						for (int plates = 0; plates < iIDsInsulateWithoutBeam.Count; plates++)
						{
							PolygonW poly = t.PLATE_GetPolygon(iIDsInsulateWithoutBeam.ItemVal(plates));
							poly.Trans(trans);
							polyInsulWBeam.Add(poly);
						}

						// Kehlbalkendämmung
						longArrayW iIDsInsulateCollars = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80464, 80464);
						for (int plates = 0; plates < iIDsInsulateCollars.Count; plates++)
						{
							PolygonW poly = t.PLATE_GetPolygon(iIDsInsulateCollars.ItemVal(plates));
							poly.Trans(trans);
							polyInsulCollars.Add(poly);
						}

						// Kehlbalkendämmung ohne Balken
						longArrayW iIDsInsulateCollarsWithoutBeam = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80461, 80461);
						for (int plates = 0; plates < iIDsInsulateCollarsWithoutBeam.Count; plates++)
						{
							PolygonW poly = t.PLATE_GetPolygon(iIDsInsulateCollarsWithoutBeam.ItemVal(plates));
							poly.Trans(trans);
							polyInsulCollarsWoBeam.Add(poly);
						}

						// Eindeckung nicht gedeckt
						longArrayW iIDsTilesNotCovered = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80469, 80469);
						for (int plates = 0; plates < iIDsTilesNotCovered.Count; plates++)
						{
							PolygonW poly = t.PLATE_GetPolygon(iIDsTilesNotCovered.ItemVal(plates));
							poly.Trans(trans);
							polyTilesTiles.Add(poly);
						}

						// The area sums are only updated when these ID arrays are non-null; the
						// opening, chimney and side-break handling lives inside the same block.
						if (iIDsGlulam != null && iIDsSchalung != null && iIDsInsulate != null && iIDsInsulateWithoutBeam != null && iIDsInsulateCollarsWithoutBeam != null)
						{
							glulam = glulam + help.GetAreaFromSurfacePolygon(iIDsGlulam, mProject.mHIsActiv);
							rough = rough + help.GetAreaFromSurfacePolygon(iIDsSchalung, mProject.mHIsActiv);
							insul = insul + help.GetAreaFromSurfacePolygon(iIDsInsulate, mProject.mHIsActiv);
							sight = sight + help.GetAreaFromSurfacePolygon(iIDsInsulateWithoutBeam, mProject.mHIsActiv);
							insulWithOutBeam = insulWithOutBeam + help.GetAreaWithoutBeamFromSurfacePolygon(iIDsInsulateWithoutBeam, mProject.mHIsActiv);

							// The collar area is computed once and passed on, so
							// GetAreaWithoutCollars can work from the full collar area.
							tmpArea = help.GetAreaFromSurfacePolygon(iIDsInsulateCollars, mProject.mHIsActiv);
							insulCollars = insulCollars + tmpArea;
							insulCollarsWithOutBeam = insulCollarsWithOutBeam + help.GetAreaWithoutCollars(iIDsInsulateCollars, mProject.mHIsActiv, tmpArea);
							sightCollars = sightCollars + help.GetAreaFromSurfacePolygon(iIDsInsulateCollarsWithoutBeam, mProject.mHIsActiv);
							tile = tile + help.GetAreaFromSurfacePolygon(iIDsTilesNotCovered, mProject.mHIsActiv);

							// Nicht verglaste Dachfläche               
							longArrayW iIDsOpenRufe = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80453, 80453);
							for (int k = 0; k < iIDsOpenRufe.Count; k++)
							{
								tmpArea = help.GetAreaFromSurfacePolygon(iIDsOpenRufe.ItemVal(k));

								PolygonW poly = t.PLATE_GetPolygon(iIDsOpenRufe.ItemVal(k));
								poly.Trans(trans);
								polyOpenCollars.Add(poly);

								// mdSubstractOpenSqm is in the unit of the scaled results, so
								// dividing by 0.0001 brings it to the raw unit: a threshold of 0.5
								// becomes 5000. Smaller openings are not subtracted, and an
								// opening exactly at the threshold is.
								if (tmpArea.CompareTo(userParam.mdSubstractOpenSqm / 0.0001) >= 0)
								{
									areaOpenRufe = areaOpenRufe + tmpArea;
								}
							}

							// Nicht verglaste Dachflaeche Schalung
							longArrayW iIDsOpenInsul = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80452, 80452);
							for (int k = 0; k < iIDsOpenInsul.Count; k++)
							{
								tmpArea = help.GetAreaFromSurfacePolygon(iIDsOpenInsul.ItemVal(k));

								PolygonW poly = t.PLATE_GetPolygon(iIDsOpenInsul.ItemVal(k));
								poly.Trans(trans);
								polySight.Add(poly);

								if (tmpArea.CompareTo(userParam.mdSubstractOpenSqm / 0.0001) >= 0)
								{
									areaOpenInsul = areaOpenInsul + tmpArea;
								}
							}

							// Nicht verglaste Dachflaeche Eindeckung
							longArrayW iIDsOpenTile = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80454, 80454);
							for (int k = 0; k < iIDsOpenTile.Count; k++)
							{
								tmpArea = help.GetAreaFromSurfacePolygon(iIDsOpenTile.ItemVal(k));

								PolygonW poly = t.PLATE_GetPolygon(iIDsOpenTile.ItemVal(k));
								poly.Trans(trans);
								polyTiles.Add(poly);

								if (tmpArea.CompareTo(userParam.mdSubstractOpenSqm / 0.0001) >= 0)
								{
									areaOpenTile = areaOpenTile + tmpArea;
								}
							}

							// Nicht verglaste Dachflaeche Deckung
							longArrayW iIDsOpenAperture = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80455, 80455);
							for (int k = 0; k < iIDsOpenAperture.Count; k++)
							{
								tmpArea = help.GetAreaFromSurfacePolygon(iIDsOpenAperture.ItemVal(k));

								PolygonW poly = t.PLATE_GetPolygon(iIDsOpenAperture.ItemVal(k));
								poly.Trans(trans);
								polyAperture.Add(poly);

								if (tmpArea.CompareTo(userParam.mdSubstractOpenSqm / 0.0001) >= 0)
								{
									areaOpenAperture = areaOpenAperture + tmpArea;
								}

								// Added for every aperture regardless of the threshold, so small
								// apertures that are not subtracted still count toward this total.
								langGratAreaWithCollarArea = langGratAreaWithCollarArea + tmpArea;
							}

							// Nicht verglaste Fenster nicht am Seitenbruch             
							HasSidebreak = false;
							// Reset for each crease, so only the side-break strips of the current
							// crease are added at the end of this iteration.
							sightRoof = 0.0;
							// The node two levels above the crease is searched for 80201 children,
							// and each of those for 80101 side plates whose eaves-break attribute
							// is read.
							int siblingid = t.NODE_GetParentID(creaseId.mVal, 2);
							longArrayW idstreeIDsSiblings = t.BOUGH_GetTreeIDArray(siblingid, 80201, 80201);
							for (int sib = 0; sib < idstreeIDsSiblings.Count; sib++)
							{
								longArrayW idstreeIDsSidePlates = t.BOUGH_GetTreeIDArray(idstreeIDsSiblings.ItemVal(sib), 80101, 80101);
								for (int j = 0; j < idstreeIDsSidePlates.Count; j++)
								{
									string isidebreak = t.NODE_AttribGet(RoofStyleW.SWithEavesBreak(), idstreeIDsSidePlates.ItemVal(j));
									// bool.Parse throws a FormatException for any text other than
									// true or false, ignoring case; the outer catch then ends the
									// whole method with the ListError result.
									if (isidebreak != null && bool.Parse(isidebreak))
									{
										longArrayW sidebreaks = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80400, 80400);
										for (int k = 0; k < sidebreaks.Count; k++)
										{
											// Positions-Grenzpolygon ermitteln
											PolygonW pSide = t.PLATE_GetPolygon(sidebreaks.ItemVal(k));
											PolyPointW sideMin = new PolyPointW();
											PolyPointW sideMax = new PolyPointW();
											if (pSide != null)
											{
												// GetBox fills the two points with the bounding box
												// of the side-break polygon.
												pSide.GetBox(sideMin, sideMax);

												// NODE_SetAsCurrent changes the tree's current node.
												// NODE_GetCurrentMatrix and the parameterless
												// NODE_AttribGet below read from that node, so these
												// calls must stay in this order.
												t.NODE_SetAsCurrent(t.NODE_FindParent(sidebreaks.ItemVal(k), 80121));

												Matrix43 tSide = new Matrix43(t.NODE_GetCurrentMatrix());
												// The inverse maps points from tree coordinates into
												// the local frame of the side-break polygon, which
												// is where pSide is tested.
												Matrix43 tSideInvert = Matrix43.Invert(tSide);

												double xSide = TreeManager.GetNodeParaDbl(t, sidebreaks.ItemVal(k), "LX");
												// Ray along the local X axis of the side-break
												// parent, with the length taken from its LX
												// parameter.
												EqRay raySide = tSide.GetXAxis(xSide);
												VecXYZ pointMinSide = new VecXYZ();
												VecXYZ pointMaxSide = new VecXYZ();

												longArrayW iIDsSidePlate = t.BOUGH_GetTreeIDArray(idstreeIDsSidePlates.ItemVal(j), 80121, 80121);
												for (int l = 0; l < iIDsSidePlate.Count; l++)
												{
													// Each 80121 plate under the side plate becomes
													// current in turn, so its own matrix and LX
													// attribute are read. If LX is missing, the ray
													// length stays 0.0.
													t.NODE_SetAsCurrent(iIDsSidePlate.ItemVal(l));
													Matrix43 tPlate = new Matrix43(t.NODE_GetCurrentMatrix());

													xSide = 0.0;
													AttributeW attrX = t.NODE_AttribGet("LX");
													if (attrX != null)
													{
														xSide = double.Parse(attrX.cVal);
													}

													EqRay rayPlate = tPlate.GetXAxis(xSide);


													// Only plates whose ray does not intersect the side
													// ray supply the end points. If several qualify, the
													// last one wins; if none does, both points stay at
													// the VecXYZ default.
													if (EqRay.InterSectionTwoRays(raySide, rayPlate) == null)
													{
														pointMinSide = tSideInvert.MultPoint(rayPlate.NewP1);
														pointMaxSide = tSideInvert.MultPoint(rayPlate.NewP2);
													}
												}

												// Grenzlinenpunkte suchen
												PolygonW lineP = new PolygonW();
												int l2 = 0;
												// Walks the polygon edges: at the edge holding the
												// min point it starts the line with that point, then
												// appends each following vertex until the edge
												// holding the max point, where the max point closes
												// the line. If the min point lies on no edge, lineP
												// stays empty.
												for (int m = 0; m < pSide.Count; m++)
												{
													if (pSide.IsPointonLine(pointMinSide.X, pointMinSide.Y, m))
													{
														lineP.Insert(l2, new PolyPointW(pointMinSide.X, pointMinSide.Y, 0.0));
														l2++;
													}
													else if (l2 != 0)
													{
														lineP.Insert(l2, new PolyPointW(pSide.Item(m).X, pSide.Item(m).Y, 0.0));
														l2++;
														if (pSide.IsPointonLine(pointMaxSide.X, pointMaxSide.Y, m))
														{
															lineP.Insert(l2, new PolyPointW(pointMaxSide.X, pointMaxSide.Y, 0.0));
															break;
														}
													}
												}

												// null Flächen entfernen
												PolygonArrayW lines = new PolygonArrayW();
												lines.Add(pSide);
												// The difference between the line polygon and pSide
												// is taken with tolerance 1.0. Any non-null result
												// counts as a side break, even if its area is zero.
												PolygonArrayW res = PolygonW.BoolDifference(lineP, lines, false, 1.0);
												if (res != null)
												{
													sightRoof = sightRoof + res.ComputeArea();
													HasSidebreak = true;
												}
											}
										}
									}
								}
							}

							// Nicht verglaste Dachflaeche Dachflaeche
							longArrayW iIDsOpenRoof = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80458, 80458);
							for (int k = 0; k < iIDsOpenRoof.Count; k++)
							{
								// Roof-light openings use GetAreaFromRoofLight instead of the
								// surface-polygon area, but the same threshold rule applies.
								tmpArea = help.GetAreaFromRoofLight(iIDsOpenRoof.ItemVal(k));

								PolygonW poly = t.PLATE_GetPolygon(iIDsOpenRoof.ItemVal(k));
								poly.Trans(trans);
								polyApertureRoof.Add(poly);


								if (tmpArea.CompareTo(userParam.mdSubstractOpenSqm / 0.0001) >= 0)
								{
									areaOpenRoof = areaOpenRoof + tmpArea;
								}
							}


							// Kamine abziehen
							longArrayW iIDsOpenChimney = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80456, 80456);
							// Three chimney kinds are merged into one list. Those from the 4000
							// and 83013 lists only reduce glulam, because only machine number
							// 80456 also adds to areaOpenRoof below.
							longArrayW iIDsClosedChimney = t.BOUGH_GetTreeIDArray(creaseId.mVal, 4000, 4000); // Blech
							longArrayW iIDsClosedChimneyFabric = t.BOUGH_GetTreeIDArray(creaseId.mVal, 83013, 83013); // Schiefer

							// ID der Kammine zusammenfuegen
							foreach (int chimneyId in iIDsClosedChimney.mArray)
							{
								iIDsOpenChimney.Add(chimneyId);
							}

							// add id of fabric chimney (Schiefer)
							foreach (int chimneyId in iIDsClosedChimneyFabric.mArray)
							{
								iIDsOpenChimney.Add(chimneyId);
							}

							FormularCut dachpalte = null;
							// The FormularCut is built only when there is at least one chimney,
							// since its XY plane is needed only for the chimney hole areas.
							if (iIDsOpenChimney.Count != 0)
							{
								dachpalte = new FormularCut(t, creaseId.mVal, ePageTypes.Top);
								if (dachpalte == null)
									continue;
							}

							for (int n = 0; n < iIDsOpenChimney.Count; n++)
							{
								// Chimneys whose joint cannot be made current are skipped
								// entirely: no area and no polygon.
								if (t.JOINT_SetAsCurrent(t.NODE_GetJointID(iIDsOpenChimney.ItemVal(n))))
								{
									// The hole area is taken from the joint's first node, the cut
									// plane at height 0.0 and the chimney's direct parent node.
									tmpArea = help.GetHoleAreaFromChimney(t.JOINT_GetNodeID(0), dachpalte.GetPlaneXY(0.0), t.NODE_GetParentID(iIDsOpenChimney.ItemVal(n), 1));

									PolygonW poly = t.PLATE_GetPolygon(iIDsOpenChimney.ItemVal(n));
									poly.Trans(trans);
									polyApertureRoof.Add(poly);

									if (tmpArea.CompareTo(userParam.mdSubstractOpenSqm / 0.0001) >= 0)
									{
										areaChimneyRoof = areaChimneyRoof + tmpArea;

										if (t.NODE_GetMachineNumber(iIDsOpenChimney.ItemVal(n)) == 80456)
										{
											areaOpenRoof = areaOpenRoof + tmpArea;
										}
									}
								}
							}

							// Wenn keine Dachfläche von der Sparrendammung ausgegeben werden kann,
							// dann Dachfläche von der Eindeckung nehmen
							bool dachEindeckung = false;
							// If no aperture area has been gathered up to this crease, including
							// earlier creases, the tile parts below become the source of this
							// total.
							if (langGratAreaWithCollarArea <= 0.0)
							{
								dachEindeckung = true;
							}

							// Teilstücke der Eindeckunben zusammenfügen
							longArrayW iIDsTilePart = t.BOUGH_GetTreeIDArray(creaseId.mVal, 80451, 80451);
							// Tile parts are the 80451 nodes plus the IDs from the 0 to 1 query
							// appended to the same array.
							iIDsTilePart.Add(t.BOUGH_GetTreeIDArray(creaseId.mVal, 0, 1));

							// ausschnitt eindeckung teile abziehen
							for (int k = 0; k < iIDsTilePart.Count; k++)
							{
								// Tile parts are measured with false instead of
								// mProject.mHIsActiv, unlike the other surface areas.
								tmpArea = help.GetAreaFromSurfacePolygon(iIDsTilePart.ItemVal(k), false);

								if (dachEindeckung)
								{
									langGratAreaWithCollarArea = langGratAreaWithCollarArea + tmpArea;
								}

								PolygonW poly = t.PLATE_GetPolygon(iIDsTilePart.ItemVal(k));
								poly.Trans(trans);
								polyApertureRoof.Add(poly);

								if (tmpArea.CompareTo(userParam.mdSubstractOpenSqm / 0.0001) >= 0)
								{
									areaOpenRoof = areaOpenRoof + tmpArea;
								}
							}

							if (HasSidebreak)
								langGratAreaWithCollarArea = langGratAreaWithCollarArea + sightRoof;
						}
					} // Alle Bäume drehen

				}

				// Every sum is scaled by the same factor: a raw sum of 250000 becomes 25.0. This
				// must happen before the opening areas, which are scaled too, are subtracted.
				glulam = glulam * 0.0001;
				insul = insul * 0.0001;
				rough = rough * 0.0001;
				sight = sight * 0.0001;
				insulWithOutBeam = insulWithOutBeam * 0.0001;

				insulCollars = insulCollars * 0.0001;
				insulCollarsWithOutBeam = insulCollarsWithOutBeam * 0.0001;
				sightCollars = sightCollars * 0.0001;
				langGratAreaWithCollarArea = langGratAreaWithCollarArea * 0.0001;

				tile = tile * 0.0001;

				areaOpenRufe = areaOpenRufe * 0.0001;
				areaOpenInsul = areaOpenInsul * 0.0001;
				areaOpenTile = areaOpenTile * 0.0001;
				areaOpenAperture = areaOpenAperture * 0.0001;
				areaOpenRoof = areaOpenRoof * 0.0001;

				areaChimneyRoof = areaChimneyRoof * 0.0001;

				// Vom Aufmaß abziehen bzw. dazu rechnen
				if (!error)
				{
					// Percentages are applied only for valid input. insul uses mdPercentSight
					// while insulWithOutBeam, sight and the collar sums use mdPercentInsul, and
					// rough uses mdPercentRough. glulam, sightCollars, langGratAreaWithCollarArea
					// and tile get no percentage.
					insul = help.CalculateAdditionalPercent(insul, userParam.mdPercentSight, true);
					insulWithOutBeam = help.CalculateAdditionalPercent(insulWithOutBeam, userParam.mdPercentInsul, true);
					sight = help.CalculateAdditionalPercent(sight, userParam.mdPercentInsul, true);

					insulCollars = help.CalculateAdditionalPercent(insulCollars, userParam.mdPercentInsul, true);
					insulCollarsWithOutBeam = help.CalculateAdditionalPercent(insulCollarsWithOutBeam, userParam.mdPercentInsul, true);

					rough = help.CalculateAdditionalPercent(rough, userParam.mdPercentRough, true);
				}

				// Openings are subtracted after the percentages, so they are not scaled by them.
				// sight and insulWithOutBeam both lose areaOpenTile, and the result can become
				// negative.
				rough = rough - areaOpenRufe;
				insul = insul - areaOpenInsul;
				sight = sight - areaOpenTile;
				insulWithOutBeam = insulWithOutBeam - areaOpenTile;
				sightCollars = sightCollars - areaOpenAperture;
				glulam = glulam - areaChimneyRoof;
				tile = tile - areaOpenRoof;

				System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Brushes.Black ,(float)0.1);
				System.Drawing.Brush bLightGray = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);
				System.Drawing.Brush bWhite = new System.Drawing.SolidBrush(System.Drawing.Color.White);

				double xOffset = 0.0;
				double yOffset = 0.0;

				// The first polyRoof polygon sets the picture size; polyRoof must hold at least
				// one polygon, otherwise the outer catch handles the resulting exception.
				double w = polyRoof[0].Get_Xmax() - polyRoof[0].Get_Xmin();
				double h = polyRoof[0].Get_Ymax() - polyRoof[0].Get_Ymin();

				// The smaller of the two factors is used, so the outline fits a 200 by 50 box with
				// 8 pixels added to each side length. For example, w=1000 and h=500 give px=0.2
				// and py=0.1; py is used, giving a bitmap of 108 by 58.
				double px = 200.0 / w;
				double py = 50.0 / h;

				Bitmap imageNew = null;

				if (px < py)
				{
					imageNew = new Bitmap((int)(w * px) + 8, (int)(h * px) + 8);
				}
				else
				{
					imageNew = new Bitmap((int)(w * py) + 8, (int)(h * py) + 8);
				}

				// DachPolygone auf 0 ausrichten
				PolygonW polyRoofNew = new PolygonW();
				for (int k = 0; k < polyRoof[0].Count; k++)
				{
					PolyPointW pPoint = polyRoof[0].Item(k);
					// Y is negated because bitmap Y grows downward; without it the roof would be
					// drawn upside down.
					polyRoofNew.Add(new PolyPointW(pPoint.X, -pPoint.Y, pPoint.Z));
				}

				// The minimum X and Y of the mirrored first polygon become the offsets, so after
				// translation that outline starts at 0 before the shift by 4.
				if (polyRoofNew.Get_Xmin() < 0.0 || polyRoofNew.Get_Xmin() > 0.0)
					xOffset = polyRoofNew.Get_Xmin();

				if (polyRoofNew.Get_Ymin() < 0.0 || polyRoofNew.Get_Ymin() > 0.0)
					yOffset = polyRoofNew.Get_Ymin();

				var dachAreaPolys = new List<PolygonW>();

				for (int k = 0; k < polyRoof.Count; k++)
				{
					PolygonW poly = polyRoof[k];
					PolygonW pCarvedPlate = new PolygonW();

					for (int l = 0; l < poly.Count; l++)
					{
						PolyPointW pPoint = poly.Item(l);
						pCarvedPlate.Add(new PolyPointW(pPoint.X, -pPoint.Y, pPoint.Z));
					}

					// The shift by 4 is in model units and is scaled with the polygon, so the
					// actual margin in pixels depends on the chosen factor.
					pCarvedPlate.Translate(-xOffset, -yOffset);
					pCarvedPlate.Translate(4, 4);

					using (System.Drawing.Graphics gInsulate = System.Drawing.Graphics.FromImage(imageNew))
					{
						PointF[] pfRect = new PointF[pCarvedPlate.Count];
						for (int l = 0; l < pCarvedPlate.Count; l++)
						{
							PolyPointW pPoint = pCarvedPlate.Item(l);

							if (px < py)
							{
								pfRect[l] = new PointF((float)(pPoint.X * px), (float)(pPoint.Y * px));
							}
							else
							{
								pfRect[l] = new PointF((float)(pPoint.X * py), (float)(pPoint.Y * py));
							}
						}

						// Only the polygons after the first are drawn as outlines on imageNew. The
						// first one is still kept in dachAreaPolys for creatRoofAreaPicture.
						if (k != 0)
							gInsulate.DrawPolygon(pen, pfRect);

						dachAreaPolys.Add(pCarvedPlate);
					}
				}

				// row befüllen
				row.Sum = glulam;
				// Row fields are filled from differently named sums: Sight gets insul, Insul gets
				// sight, Tile gets sightCollars, Aperture gets langGratAreaWithCollarArea and
				// sightRoof gets tile.
				row.Sight = insul;

				// Pictures are built only when their polygon list is non-empty and the project
				// option is on; otherwise that picture property of the row is not assigned here.
				if (polyInsul.Count > 0 && mProject.ProjectInfo.showImageRoofArea)
				{
					// Each picture starts from the roof areas on a white base, fills the material
					// in light gray and the openings in white, and then overlays the outline
					// bitmap imageNew so the edges stay visible.
					Bitmap image = creatRoofAreaPicture(imageNew.Width, imageNew.Height, dachAreaPolys, px, py, bWhite);

					List<PolygonW> gInsul = drawFillPolygons(image, polyInsul, xOffset, yOffset, px, py, bLightGray);
					List<PolygonW> gInsulOpen = drawFillPolygons(image, polySight, xOffset, yOffset, px, py, bWhite);

					using (Graphics g = System.Drawing.Graphics.FromImage(image))
					{
						g.DrawImage(imageNew, new PointF(0.0f, 0.0f));
					}
					// The Tag stores the roof polygons followed by the material polygons and the
					// opening polygons returned by drawFillPolygons, in that order.
					image.Tag = new List<List<PolygonW>>() { dachAreaPolys, gInsul, gInsulOpen };

					row.SightPicture = image;
				}

				row.Rough = rough;

				if (polySchalung.Count > 0 && mProject.ProjectInfo.showImageRoofArea)
				{
					Bitmap image = creatRoofAreaPicture(imageNew.Width, imageNew.Height, dachAreaPolys, px, py, bWhite);

					List<PolygonW> gInsul = drawFillPolygons(image, polySchalung, xOffset, yOffset, px, py, bLightGray);
					List<PolygonW> gInsulOpen = drawFillPolygons(image, polyOpenCollars, xOffset, yOffset, px, py, bWhite);

					using (Graphics g = System.Drawing.Graphics.FromImage(image))
					{
						g.DrawImage(imageNew, new PointF(0.0f, 0.0f));
					}
					image.Tag = new List<List<PolygonW>>() { dachAreaPolys, gInsul, gInsulOpen };

					row.RoughPicture = image;
				}

				row.Insul = sight;

				if (polyInsulWBeam.Count > 0 && mProject.ProjectInfo.showImageRoofArea)
				{
					Bitmap image = creatRoofAreaPicture(imageNew.Width, imageNew.Height, dachAreaPolys, px, py, bWhite);

					List<PolygonW> gInsul = drawFillPolygons(image, polyInsulWBeam, xOffset, yOffset, px, py, bLightGray);
					List<PolygonW> gInsulOpen = drawFillPolygons(image, polyTiles, xOffset, yOffset, px, py, bWhite);

					using (Graphics g = System.Drawing.Graphics.FromImage(image))
					{
						g.DrawImage(imageNew, new PointF(0.0f, 0.0f));
					}
					image.Tag = new List<List<PolygonW>>() { dachAreaPolys, gInsul, gInsulOpen };

					row.InsulPicture = image;
				}

				row.InsulWithoutBeam = insulWithOutBeam;
				row.InsulCollars = insulCollars;

				if (polyInsulCollars.Count > 0 && mProject.ProjectInfo.showImageRoofArea)
				{
					Bitmap image = creatRoofAreaPicture(imageNew.Width, imageNew.Height, dachAreaPolys, px, py, bWhite);

					for (int k = 0; k < polyInsulCollars.Count; k++)
					{
						// The collar polygons are rotated in place, so polyInsulCollars is changed
						// for any later use in this method.
						Matrix43 rot = Matrix43.RotationZ(0.0, -1.0);
						polyInsulCollars[k].Trans(rot.ConvertW());
					}

					// The shift moves the collar drawing away from the roof outline. With width
					// 400 and height 200, xShift=270 and yShift=170, so the shift is horizontal
					// only. With width 200 and height 400, yShift=370 and xShift=100+70+400=570.
					double xShift = (polyInsulCollars[0].Get_Xmax() - polyInsulCollars[0].Get_Xmin()) * 0.5 + 70.0;
					double yShift = (polyInsulCollars[0].Get_Ymax() - polyInsulCollars[0].Get_Ymin()) * 0.5 + 70.0;
					if (xShift > yShift)
					{
						yShift = 0.0;
					}
					else
					{
						yShift = (polyInsulCollars[0].Get_Ymax() - polyInsulCollars[0].Get_Ymin()) * 0.75 + 70.0;
						xShift = (polyInsulCollars[0].Get_Xmax() - polyInsulCollars[0].Get_Xmin()) * 0.5 + 70.0 + (polyInsulCollars[0].Get_Ymax() - polyInsulCollars[0].Get_Ymin());
					}

					// Subtracting the shift from the offsets moves the drawing by the shift. This
					// picture has no opening layer, so its Tag holds only two lists.
					List<PolygonW> gInsul = drawFillPolygons(image, polyInsulCollars, xOffset - xShift, yOffset - yShift, px, py, bLightGray);

					using (Graphics g = System.Drawing.Graphics.FromImage(image))
					{
						g.DrawImage(imageNew, new PointF(0.0f, 0.0f));
					}
					image.Tag = new List<List<PolygonW>>() { dachAreaPolys, gInsul };

					row.InsulCollarsPicture = image;
				}

				row.InsulCollarsWithoutBeam = insulCollarsWithOutBeam;
				row.Tile = sightCollars;

				if (polyInsulCollarsWoBeam.Count > 0 && mProject.ProjectInfo.showImageRoofArea)
				{
					Bitmap image = creatRoofAreaPicture(imageNew.Width, imageNew.Height, dachAreaPolys, px, py, bWhite);

					List<PolygonW> gInsul = drawFillPolygons(image, polyInsulCollarsWoBeam, xOffset, yOffset, px, py, bLightGray);
					List<PolygonW> gInsulOpen = drawFillPolygons(image, polyAperture, xOffset, yOffset, px, py, bWhite);

					using (Graphics g = System.Drawing.Graphics.FromImage(image))
					{
						g.DrawImage(imageNew, new PointF(0.0f, 0.0f));
					}
					image.Tag = new List<List<PolygonW>>() { dachAreaPolys, gInsul, gInsulOpen };

					row.TilePicture = image;
				}

				row.Aperture = langGratAreaWithCollarArea;
				row.sightRoof = tile;

				if (polyTilesTiles.Count > 0 && mProject.ProjectInfo.showImageRoofArea)
				{
					Bitmap image = creatRoofAreaPicture(imageNew.Width, imageNew.Height, dachAreaPolys, px, py, bWhite);


					List<PolygonW> gInsul = drawFillPolygons(image, polyTilesTiles, xOffset, yOffset, px, py, bLightGray);
					List<PolygonW> gInsulOpen = drawFillPolygons(image, polyApertureRoof, xOffset, yOffset, px, py, bWhite);

					using (Graphics g = System.Drawing.Graphics.FromImage(image))
					{
						g.DrawImage(imageNew, new PointF(0.0f, 0.0f));
					}
					image.Tag = new List<List<PolygonW>>() { dachAreaPolys, gInsul, gInsulOpen };

					row.sightRoofPicture = image;
				}

				// Das Dreh-ID  im Bild in einer List speichern
				List<int> CreaseIds = new List<int>();
				// The crease IDs are stored as plain ints so the row can refer back to the tree
				// nodes behind its pictures.
				for (i = 0; i < creaseIds.Count; i++)
				{
					CreaseIds.Add(creaseIds[i].mVal);
				}

				row.TreeID = CreaseIds;

				// The pen and brushes are only released on this success path, after every picture
				// has been drawn.
				pen.Dispose();
				bLightGray.Dispose();
				bWhite.Dispose();

				// Returns false when the input check failed, even though the row was filled with
				// zeros and pictures.
				return !error;
			}

			catch (Exception ex)
			{
				// Any exception, including parse errors and calls into the tree, is handed to
				// ListError, whose return value becomes the method's result.
				return ListError.AddErrorToList(ex);
			}

			finally
			{
				// Always closes the edit opened by BeginEdit, whether the method returned normally
				// or through the catch.
				row.EndEdit();
			}
		}
	}
}

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using MCppLink;
using System;
using System.Drawing;

namespace Beaver {
	/// <summary>
	/// Summary description for ChildSingleCompDrawing2D.
	/// </summary>
	public partial class ChildSingleCompDrawing2D : ChildView2D {
		//-----------------------------------------------------------------//
		// automatisches Bemaßen (Basic-Bemaßung)
		//-----------------------------------------------------------------//
		private void Measure_LineEndpoints(Obj2DMeasurementChain chain, AutoMeasure am) {
			// Errors are logged through Globals.AddError and never rethrown, so measure points
			// added before a failure stay on the chain.
			try {
				//Einfache globale Werte
				var defColor = Color.Blue;
				var redColor = Color.Brown;
				//--------------------------------------------------------------------------//
				//Farbe bestimmen
				var col = defColor;
				// Chains of the top view, the cross view's top and bottom edges and the top foot
				// get their text in Brown; all other chains use Blue.
				if (chain == am.mMeasureTopLeft || chain == am.mMeasureTopRight || chain == am.mMeasureCrossTop || chain == am.mMeasureCrossBottom || chain == am.mMeasureTopFoot) {
					col = redColor;
				}
				//Messpunkt AM links hinzufügen
				VecXY nullie = chain.getViewLine.mP1;
				// The left measure point starts at the first point of the matching original line,
				// not at the chain's own view line. Chains with no match here keep their view line
				// start.
				if (chain == am.mMeasureSideTop) {
					nullie = am.mSideTopOriginal.mP1;
				} else if (chain == am.mMeasureSideBottom) {
					nullie = am.mSideBottomOriginal.mP1;
				} else if (chain == am.mMeasureSideFoot) {
					nullie = am.mSideFootOriginal.mP1;
				} else if (chain == am.mMeasureTopLeft) {
					nullie = am.mTopLeftOriginal.mP1;
				} else if (chain == am.mMeasureTopRight) {
					nullie = am.mTopRightOriginal.mP1;
				} else if (chain == am.mMeasureTopFoot) {
					nullie = am.mTopFootOriginal.mP1;
				} else if (chain == am.mMeasureCrossLeft) {
					nullie = am.mCrossLeftOriginal.mP1;
				} else if (chain == am.mMeasureCrossRight) {
					nullie = am.mCrossRightOriginal.mP1;
				} else if (chain == am.mMeasureCrossTop) {
					nullie = am.mCrossTopOriginal.mP1;
				} else if (chain == am.mMeasureCrossBottom) {
					nullie = am.mCrossBottomOriginal.mP1;
				}
				//Messpunkt am linken Endpunkt der chain hinzufügen
				var mpLeft = new MeasurePointVertical(chain, nullie);
				mpLeft.mTextBrush = col;
				chain.AddMeasurePoint(mpLeft);
				//Messpunkt am rechten Endpunkt der chain hinzufügen
				var mpRight = new MeasurePointVertical(chain, chain.getViewLine.mP2);
				mpRight.mTextBrush = col;
				// With mChangeMeasureNullPoint the right endpoint becomes the extended null point
				// and the chain's values are inverted, so they count from the right end.
				if (mSettings.mChangeMeasureNullPoint) {
					chain.AddMeasurePointNullExt(mpRight);
					chain.mInvertMeasureValue = true;
				} else {
					chain.AddMeasurePoint(mpRight);
				}
			} catch (Exception fault) {
				Globals.AddError(fault);
			}
		}
		/// <summary>
		/// Elementares Bemaßen (für Seitenansicht)
		/// </summary>
		/// <param name="am">Das Objekt für das Bemaßung</param>
		private void Measure_BasicsOnSideView(AutoMeasure am) {
			// The side view is dimensioned along its top, bottom and foot chains, in that order.
			try {
				//Elementares Bemaßen
				Measure_LineEndpoints(am.mMeasureSideTop, am);
				Measure_LineEndpoints(am.mMeasureSideBottom, am);
				Measure_LineEndpoints(am.mMeasureSideFoot, am);
			} catch (Exception fault) {
				Globals.AddError(fault);
			}
		}
		/// <summary>
		/// Elementares Bemaßen (für Obenansicht)
		/// </summary>
		private void Measure_BasicsOnTopView(AutoMeasure am) {
			try {
				//Elementares Bemaßen
				Measure_LineEndpoints(am.mMeasureTopLeft, am);
				Measure_LineEndpoints(am.mMeasureTopRight, am);
				Measure_LineEndpoints(am.mMeasureTopFoot, am);
				//Schnittpunkte vom Abgratung und Aufsatschuabungslinie
				if (mHasAbgratung || mHasAuskehlung) {
					VecXYZ interPoint = mTopViewMatrix.MultPoint(mGratLineOK4.Org);
					MakeMP_InterPoint_OnTopView(eSides.foot, interPoint, "", am, null);
				}
			} catch (Exception fault) {
				Globals.AddError(fault);
			}
		}
		/// <summary>
		/// Elementares Bemaßen (für Querschnitt)
		/// </summary>
		private void Measure_BasicsOnCrossView(AutoMeasure am) {
			// The cross view is dimensioned along its left, right, top and bottom chains.
			try {
				//Elementares Bemaßen
				Measure_LineEndpoints(am.mMeasureCrossLeft, am);
				Measure_LineEndpoints(am.mMeasureCrossRight, am);
				Measure_LineEndpoints(am.mMeasureCrossTop, am);
				Measure_LineEndpoints(am.mMeasureCrossBottom, am);
			} catch (Exception fault) {
				Globals.AddError(fault);
			}
		}
		//-----------------------------------------------------------------//
		// automatisches Bemaßen (Individuelles Bemaßen)
		//-----------------------------------------------------------------//
		/// <summary>
		/// Messe alle Hexenschnitte.
		/// </summary>
		/// <param name="am">Das Objekt für das Bemaßung</param>
		private void Measure_SOLID_CNC_HEXENSCHNITT(AutoMeasure am) {
			// The Hexenschnitt is only dimensioned when the CNC node's reference page is 2; every
			// other page returns without drawing.
			try {
				//Hexenschnitt am Anfang (und Lochschnitt)
				//wenn der Hexenschnitt nicth zwischen 2 Punkten ist, dann brauchen wir es
				//nicht als Info wie 30° zweite Huelle (erste Zeichnung)
				if (mPartTree.NODE_CNC_GetReferencePage() != 2) {
					return;
				}
				//Farbe für alle Hexenschnittlinient und allen Verstich
				var sysLineColor = Color.Green;
				var sysLineBrush = new SolidBrush(sysLineColor);
				//Alle Ebenen
				var planeLeft = new EqPlane(am.plane2);       //au links
				var planeRight = new EqPlane(am.plane6);      //au rechts
				//Die Seite darstellen wo der Hexenschnitt ist
				var rl_right = (Int32)Common.TreeCNC.GetParameter(mPartTree, "RL");
				// With RL equal to 0 the two cut planes swap sides, so "left" and "right" below
				// always mean the side where the cut lies.
				if (rl_right == 0) {
					planeLeft = new EqPlane(am.plane6);
					planeRight = new EqPlane(am.plane2);
				}
				//suche die Schnittgrade in der Mitte
				var systemRay = new EqRay();
				// The line where the two cut planes meet gives the middle point, where it crosses
				// the horizontal plane through the upper grat line.
				systemRay = EqPlane.GetInterRay(planeLeft, planeRight);
				//Schnittpunkt der Geraden
				var abgrLine = new EqPlane(mGratLineOK4.Org, new VecXYZ(0, 0, 1));
				var mittePoint = systemRay.InterSection(abgrLine);
				//Schnittpunkte Abgr. mit hexenschnittlinien
				var interPointObenLeft = mGratLineOK4Left.InterSection(planeLeft);
				var interPointUntenLeft = mGratLineUK4Left.InterSection(planeLeft);
				var interPointObenRight = mGratLineOK4Right.InterSection(planeRight);
				var interPointUntenRight = mGratLineUK4Right.InterSection(planeRight);
				//Schnittpunkte der Geraden mit Träme in Mitte
				var count = am.mSystemLinePoints.Count;
				// The middle point is only stored when that line really crosses the plane. count
				// keeps the list size before the point is added.
				if (mittePoint != null) {
					am.mSystemLinePoints.Add(mittePoint);
				}
				//alle benötigten teilungen
				var t1 = mPartPitchRad;
				mSideViewMatrix.MultPoint(mittePoint);
				var v1 = mSideViewMatrix.MultPoint(interPointObenLeft);
				var v2 = mSideViewMatrix.MultPoint(interPointUntenLeft);
				var v3 = mSideViewMatrix.MultPoint(interPointObenRight);
				var v4 = mSideViewMatrix.MultPoint(interPointUntenRight);
				//Seitenansicht: Ist der Hexenschnitt oben oder unten?
				if ((v3 - v4).X > 0) {
					//Schnitt der Hexenschnitt mit Traufe links
					MakeMP_InterPoint_OnSideView(eSides.top, v1, "", am, sysLineBrush);
					//Schnitt der Hexenschnitt mit Traufe rechts
					MakeMP_InterPoint_OnSideView(eSides.top, v3, "", am, true, true, sysLineBrush);
				} else {
					//Schnitt der Hexenschnitt mit Traufe links
					MakeMP_InterPoint_OnSideView(eSides.bottom, v2, "", am, true, true, sysLineBrush);
					//Schnitt der Hexenschnitt mit Traufe rechts
					MakeMP_InterPoint_OnSideView(eSides.bottom, v4, "", am, sysLineBrush);
				}

				//Schmiegelotsegmenten links
				VecXY v1View = am.mPartSide.GetViewPoint(v1);
				// The left Schmiege segment and its pitch chain run between the upper and the
				// lower intersection points on the left plane.
				VecXY v2View = am.mPartSide.GetViewPoint(v2);
				MakeExtObj_SchmiegeOuter(v1View, v2View, sysLineColor, am.mPartSide);
				//eine Mimic-Pitch-DistanceChain (für Vermessung)
				MakeExtObj_Pitch(eView.side, v2View, v1View, false, sysLineBrush, am.mPartSide);

				//Schmiegelotsegmenten rechts
				v1View = am.mPartSide.GetViewPoint(v3);
				// On the right the segment is drawn in the reverse direction, from v4 to v3, which
				// mirrors the left side.
				v2View = am.mPartSide.GetViewPoint(v4);
				MakeExtObj_SchmiegeOuter(v2View, v1View, sysLineColor, am.mPartSide);
				//eine Mimic-Pitch-DistanceChain (für Vermessung)
				MakeExtObj_Pitch(eView.side, v1View, v2View, false, sysLineBrush, am.mPartSide);

				//Obenansicht
				//Messlien für v1..v4
				VecXYZ S1 = mTopViewMatrix.MultPoint(mittePoint);
				VecXYZ z1 = mTopViewMatrix.MultPoint(interPointObenLeft);
				VecXYZ z3 = mTopViewMatrix.MultPoint(interPointObenRight);
				VecXYZ z2 = mTopViewMatrix.MultPoint(interPointUntenLeft);
				VecXYZ z4 = mTopViewMatrix.MultPoint(interPointUntenRight);
				//Schmiegelotsegmenten
				v1View = am.mPartTop.GetViewPoint(z1);
				v2View = am.mPartTop.GetViewPoint(S1);
				// Inner and outer Schmiege segments are both drawn from the left upper point to
				// the middle point in the top view.
				MakeExtObj_SchmiegeInner(v1View, v2View, sysLineColor, am.mPartTop);
				MakeExtObj_SchmiegeOuter(v1View, v2View, sysLineColor, am.mPartTop);
				//zwischen Stuetzpunkt z1 und z2 ist der Abstand 10cm (wie bei der SwitchPath)
				//Winkel zwischen Schaltlinie und die Teilung (z1,z2)
				VecXYZ z12 = z1 - z2;
				// The angle is taken in the view's X/Z plane and converted to degrees. For z1 - z2
				// = (1, 0, 1), Atan2(1, 1) gives 45°.
				var hexAngl = Math.Atan2(z12.Z, z12.X) * 180 / Math.PI; //winkel z1 z2
				//Mimic-Pitch-DistanceChain (für maschinenwinkel Vermessung)
				double angleMaschTo = 0, angleMaschFrom = 0; //hier kommt der maschinenwinkel rein
				// MakeExtObj_Pitch writes the machine angles back through the ref arguments. Only
				// angleMaschTo is stored.
				MakeExtObj_Pitch(eView.top, v2View, v1View, new doubleObj(hexAngl), false, ref angleMaschFrom, ref angleMaschTo, sysLineBrush, am.mPartTop);
				//hier sammeln die maschinenwinkels
				if (rl_right == 1) {
					mMachAnglesOnEavesL.Add(new MachineAngle(0, hexAngl, angleMaschTo));
				} else {
					mMachAnglesOnRidgeL.Add(new MachineAngle(0, hexAngl, angleMaschTo));
				}
				//Hexenschnittdimensionen links (Traufe links)
				MakeMP_Verstich_OnTopView(eSides.left, t1, z1, S1, am, sysLineBrush);
				//Schmiegelotsegmenten
				v1View = am.mPartTop.GetViewPoint(z3);
				v2View = am.mPartTop.GetViewPoint(S1);
				MakeExtObj_SchmiegeInner(v1View, v2View, sysLineColor, am.mPartTop);
				MakeExtObj_SchmiegeOuter(v1View, v2View, sysLineColor, am.mPartTop);
				//zwischen Stuetzpunkt z3 und z4 ist der Abstand 10cm (wie bei der SwitchPath)
				//Winkel zwischen Schaltlinie und die Teilung (z3,z4)
				VecXYZ z34 = z3 - z4;
				var hexAngr = Math.Atan2(z34.Z, z34.X) * 180 / Math.PI; //winkel z3 z4
				double angleMaschToR = 0, angleMaschFromR = 0; //hier kommt der maschinenwinkel rein
				MakeExtObj_Pitch(eView.top, v2View, v1View, new doubleObj(hexAngr), false, ref angleMaschFromR, ref angleMaschToR, sysLineBrush, am.mPartTop);
				//hier sammeln die maschinenwinkels
				if (rl_right == 1) {
					mMachAnglesOnEavesR.Add(new MachineAngle(1, hexAngr, angleMaschToR));
				} else {
					mMachAnglesOnRidgeR.Add(new MachineAngle(1, hexAngr, angleMaschToR));
				}
				//Hexenschnittdimensionen rechts (Traufe rechts)
				MakeMP_Verstich_OnTopView(eSides.right, t1, z3, S1, am, sysLineBrush);

			} catch (Exception fault) {
				Globals.AddError(fault);
			}
		}
		/// <summary>
		/// Meßen von Hexenbezeichnung
		/// </summary>
		/// <param name="am">Objekt für das Autobemaßung</param>
		private void Measure_SOLID_CNC_MARKIERUNG(AutoMeasure am) {
			try {
				// The CNC node must be current before its reference page and client count are
				// read.
				mPartTree.NODE_SetCurrent(am.mCncID);
				int BEZUG_SEITE = mPartTree.NODE_CNC_GetReferencePage();
				//Rechts
				EqPlane objkt1 = new EqPlane(mGratLineOK4Left.Org, new VecXYZ(0, 1, 0));
				//Links
				EqPlane objkt2 = new EqPlane(mGratLineOK4Right.Org, new VecXYZ(0, -1, 0));
				//Aussen Gert OK El
				EqPlane objkt3 = new EqPlane(mGratLineOK4Left.Org, new VecXYZ(0, 0, 1));
				//Aussen Gert UK El
				EqPlane objkt4 = new EqPlane(mGratLineUK4Left.Org, new VecXYZ(0, 0, -1));
				//gibts es ein GEM_HEX?
				int gemHexCount = mPartTree.NODE_ClientGetCnt();
				// A missing client node means there is no gem marking, so nothing is drawn.
				if (gemHexCount < 1) {
					return;
				}
				//die Boxen für gem und hex Symbolen
				EqRay gemRay = null;
				EqRay hexRay = null;
				//die Waagerechte Hexen
				bool isHexenWaagerecht = Math.Abs(Common.TreeCNC.GetParameter(mPartTree, "Wi")) < 0.05;
				//gem
				int gem = mPartTree.NODE_ClientGetID(0);
				if (!mPartTree.NODE_SetAsCurrent(gem)) {
					return;
				}
				mPartTree.NODE_GetName();
				var gemMatrix = new Matrix43(mPartTree.NODE_GetCurrentMatrix());
				// A ray 2000 units long along the node's local X axis stands for the marking line.
				gemRay = new EqRay(true, gemMatrix.MultPoint(new VecXYZ(-1000, 0, 0)), gemMatrix.MultPoint(new VecXYZ(1000, 0, 0)));
				//erneut zurück
				if (!mPartTree.NODE_SetAsCurrent(am.mCncID)) {
					return;
				}
				//hex
				if (gemHexCount != 1) {
					var hex = mPartTree.NODE_ClientGetID(1);
					if (!mPartTree.NODE_SetAsCurrent(hex)) {
						return;
					}
					mPartTree.NODE_GetName();
					var hexMatrix = new Matrix43(mPartTree.NODE_GetCurrentMatrix());
					hexRay = new EqRay(true, hexMatrix.MultPoint(new VecXYZ(-1000, 0, 0)), hexMatrix.MultPoint(new VecXYZ(1000, 0, 0)));
					//erneut zurück
					if (!mPartTree.NODE_SetAsCurrent(am.mCncID)) {
						return;
					}
					// Tree coordinates are scaled by 0.01 into drawing units, for example 250
					// becomes 2.5.
					hexRay *= 0.01; //ToMeter
				}
				gemRay *= 0.01; //ToMeter
				//si stehenden bestimmen
				VecXYZ gemXinner = null;
				VecXYZ gemXouter = null;
				VecXYZ hexXinner = null;
				VecXYZ hexXouter = null;
				// Reference pages 1 and 3 cut the markings with the upper and lower planes and
				// draw them in the side view. Pages 2 and 4 use the left and right planes and the
				// top view.
				switch (BEZUG_SEITE) {
				case 1:
				case 3:
					gemXinner = gemRay.InterSection(objkt3);
					gemXouter = gemRay.InterSection(objkt4);
					if (hexRay != null) {
						hexXinner = hexRay.InterSection(objkt3);
						hexXouter = hexRay.InterSection(objkt4);
					}
					//di unter side drawer
					if (gemXinner != null && gemXouter != null) {
						//Matrix
						VecXYZ gemXinSide = mSideViewMatrix.MultPoint(gemXinner);
						VecXYZ gemXoutSide = mSideViewMatrix.MultPoint(gemXouter);
						//hex
						VecXYZ hexXinSide = null;
						VecXYZ hexXoutSide = null;
						//hex
						if (hexXinner != null && hexXouter != null) {
							//Matrix
							hexXinSide = mSideViewMatrix.MultPoint(hexXinner);
							hexXoutSide = mSideViewMatrix.MultPoint(hexXouter);
						}
						// Page 1 dimensions on the bottom edge and page 3 on the top edge, and the
						// segment direction flips to match.
						if (BEZUG_SEITE == 1) {
							MakeMP_InterPoint_OnSideView(eSides.bottom, gemXinSide, "", am, null);
							if (hexXinSide != null) {
								MakeMP_InterPoint_OnSideView(eSides.bottom, hexXinSide, "", am, null);
							}
							//Verstich Seitenansicht (gem)
							if (!isHexenWaagerecht) {
								VecXY from3, to3;
								// When a hex marking exists, its points replace the gem points for
								// the pitch segment.
								if (hexXinSide != null) {
									from3 = am.mPartSide.GetViewPoint(hexXoutSide);
									to3 = am.mPartSide.GetViewPoint(hexXinSide);
								} else {
									from3 = am.mPartSide.GetViewPoint(gemXoutSide);
									to3 = am.mPartSide.GetViewPoint(gemXinSide);
								}
								MakeExtObj_SchmiegeOuter(from3, to3, Color.Green, am.mPartSide);
								MakeExtObj_Pitch(eView.side, to3, from3, false, null, am.mPartSide);
							}
						} else {
							MakeMP_InterPoint_OnSideView(eSides.top, gemXinSide, "", am, null);
							if (hexXinSide != null) {
								MakeMP_InterPoint_OnSideView(eSides.top, hexXinSide, "", am, null);
							}
							//Verstich Seitenansicht (gem)
							if (!isHexenWaagerecht) {
								VecXY from3, to3;
								if (hexXinSide != null) {
									from3 = am.mPartSide.GetViewPoint(hexXinSide);
									to3 = am.mPartSide.GetViewPoint(hexXoutSide);
								} else {
									from3 = am.mPartSide.GetViewPoint(gemXinSide);
									to3 = am.mPartSide.GetViewPoint(gemXoutSide);
								}
								MakeExtObj_SchmiegeOuter(from3, to3, Color.Green, am.mPartSide);
								MakeExtObj_Pitch(eView.side, to3, from3, false, null, am.mPartSide);
							}
						}
					}
					break;
				case 2:
				case 4:
					gemXinner = gemRay.InterSection(objkt1);
					gemXouter = gemRay.InterSection(objkt2);
					if (hexRay != null) {
						hexXinner = hexRay.InterSection(objkt1);
						hexXouter = hexRay.InterSection(objkt2);
					}
					//di unter top drawer
					if (gemXinner != null && gemXouter != null) {
						//Matrix
						VecXYZ gemXinTop = mTopViewMatrix.MultPoint(gemXinner);
						VecXYZ gemXoutTop = mTopViewMatrix.MultPoint(gemXouter);
						//hex
						VecXYZ hexXinTop = null;
						VecXYZ hexXoutTop = null;
						//hex
						if (hexXinner != null && hexXouter != null) {
							//Matrix
							hexXinTop = mTopViewMatrix.MultPoint(hexXinner);
							hexXoutTop = mTopViewMatrix.MultPoint(hexXouter);
						}
						// Page 2 dimensions on the right side of the top view, page 4 on the left.
						if (BEZUG_SEITE == 2) {
							MakeMP_InterPoint_OnTopView(eSides.right, gemXinTop, "", am, null);
							if (hexXinTop != null) {
								MakeMP_InterPoint_OnTopView(eSides.right, hexXinTop, "", am, null);
							}
							//Verstich Draufsicht rechts
							if (!isHexenWaagerecht) {
								VecXY from1, to1;
								if (hexXoutTop != null) {
									from1 = am.mPartTop.GetViewPoint(hexXoutTop);
									to1 = am.mPartTop.GetViewPoint(hexXinTop);
								} else {
									from1 = am.mPartTop.GetViewPoint(gemXoutTop);
									to1 = am.mPartTop.GetViewPoint(gemXinTop);
								}
								MakeExtObj_SchmiegeOuter(from1, to1, Color.Green, am.mPartTop);
								MakeExtObj_Pitch(eView.top, to1, from1, false, null, am.mPartTop);
							}
						} else {
							MakeMP_InterPoint_OnTopView(eSides.left, gemXinTop, "", am, null);
							if (hexXinTop != null) {
								MakeMP_InterPoint_OnTopView(eSides.left, hexXinTop, "", am, null);
							}
							//Verstich Draufsicht links
							if (!isHexenWaagerecht) {
								VecXY from1, to1;
								if (hexXinTop != null) {
									from1 = am.mPartTop.GetViewPoint(hexXinTop);
									to1 = am.mPartTop.GetViewPoint(hexXoutTop);
								} else {
									from1 = am.mPartTop.GetViewPoint(gemXinTop);
									to1 = am.mPartTop.GetViewPoint(gemXoutTop);
								}
								MakeExtObj_SchmiegeOuter(from1, to1, Color.Green, am.mPartTop);
								MakeExtObj_Pitch(eView.top, to1, from1, false, null, am.mPartTop);
							}
						}
					}
					break;
				}
			} catch (Exception fault) {
				Globals.AddError(fault);
			}
		}
		/// <summary>
		/// Meßen von Kranlöchern
		/// </summary>
		/// <param name="am">Objekt für das Autobemaßung</param>
		/// <param name="borType">Der Typ des Kranlochs</param>
		private void Measure_SOLID_CNC_BOHRING(AutoMeasure am, eBoringType borType) {
			try {
				//excluded
				mOnlyTheBoringSymbol = false;
				NCTreeStructW partCNC = mPartTree;

				//Bezugsdaten
				int REFERENCE_PAGE = partCNC.NODE_CNC_GetReferencePage();

				//Punktkollektor
				VecXYZCollection collisionPoints = new VecXYZCollection();
				VecXYZCollection collisionPointsHouk = new VecXYZCollection();
				VecXYZCollection collisionPointsHor = new VecXYZCollection();

				//Typkollektor
				intCollection types = new intCollection();
				intCollection typesHouk = new intCollection();
				intCollection typesHor = new intCollection();

				// Boh is used as the diameter. The label shows it and the stored radius is half of
				// it, for example Boh 2.4 gives a radius of 1.2.
				double BohRadius = Common.TreeCNC.GetParameter(mPartTree, "Boh");
				String boringDiam = "Ø " + ProjectData.ConvertToText(BohRadius, false);
				mBoringRadius = BohRadius / 2;

				//Schnittstrahl und XI abfragen mit hilfe der Box vom Bohrung geneigt
				EqRay aRay = null;
				// A tilted boring takes its ray from the Z axis of client node 0 in both
				// directions. Normal and end-face borings use a ray from the solid's origin toward
				// -X. Every other type is not dimensioned.
				if (borType == eBoringType.geneigt) {
					int nodeID = mPartTree.NODE_ClientGetID(0);
					if (!mPartTree.NODE_SetAsCurrent(nodeID)) {
						return;
					}
					var objMatrix = new Matrix43(mPartTree.NODE_GetCurrentMatrix());
					aRay = new EqRay(	true, objMatrix.MultPoint(new VecXYZ(0, 0, -1000)), 
										objMatrix.MultPoint(new VecXYZ(0, 0, 1000)));
					//erneut zurück
					if (!mPartTree.NODE_SetAsCurrent(am.mCncID)) {
						return;
					}
				} else { //bei andere typen benutz die "LÄNGENSTRAHL"
					if (borType == eBoringType.normal || borType == eBoringType.stirnseitig) {
						var tmpmat = new Matrix43(partCNC.NODE_CNC_GetMatrixFromSolid(am.mCncID, 0));
						aRay = new EqRay(true, tmpmat.MultPoint(new VecXYZ(0, 0, 0)),
												tmpmat.MultPoint(new VecXYZ(-9000, 0, 0)));
					} else {
						return;
					}
				}
				//JETZT DEN BOHRINGSTUECK FINDEN
				//Bohrungsstrahl finden
				var aRayColl = new EqRayW(aRay.Org.X, aRay.Org.Y, aRay.Org.Z, aRay.Dir.X, aRay.Dir.Y, aRay.Dir.Z);
				//Die richtige Bohrungen finden
				var col = new NcCollisionCollectionW();
				// Every box hit by the ray gives an intersection point. Its lNodeID1 is kept as
				// the type that selects the view and side below.
				if (col.GetBoxPenetratesWithLine(partCNC, mTreeID, aRayColl, false)) {
					Int32 colcoll2Count = col.GetCount();
					for (Int32 inco2 = 0; inco2 < colcoll2Count; inco2++) {
						NcCollisionPairW colpai = col.Item(inco2);
						if (colpai == null) {
							continue;
						}
						VecXYZ vec = new VecXYZ(colpai.dInterPointX, colpai.dInterPointY, colpai.dInterPointZ);
						//Punktkollektor
						if (colpai.lNodeID1 == 3 || colpai.lNodeID1 == 4 || colpai.lNodeID1 == 5) {
							//hier kommen die horizontale Bohrungen
							collisionPointsHor.Add(vec);
							typesHor.Add(colpai.lNodeID1);
						} else {
							collisionPoints.Add(vec);
							types.Add(colpai.lNodeID1);
						}
					}
				}
				//und keine andere Bohrungen, raus im alle Fälle
				if (collisionPointsHor.Count <= 0 && collisionPoints.Count <= 0) {
					return;
				}
				//merge the two vectors
				for (Int32 inco2 = 0; inco2 < collisionPoints.Count; inco2++) {
					collisionPointsHouk.Add(collisionPoints[inco2]);
					typesHouk.Add(types[inco2]);
				}
				for (Int32 inco2 = 0; inco2 < collisionPointsHor.Count; inco2++) {
					collisionPointsHouk.Add(collisionPointsHor[inco2]);
					typesHouk.Add(typesHor[inco2]);
				}
				//alle bauen
				for (Int32 inco2 = 0; inco2 < collisionPointsHouk.Count; inco2++) {
					//VV2D umrechnen
					var point3D = collisionPointsHouk[inco2] * 0.01;
					//typ
					var type = typesHouk[inco2].mVal;
					//global Matrix
					var sidePoint = mSideViewMatrix.MultPoint(point3D);
					var sidePoint2D = am.mPartSide.GetViewPoint(sidePoint);
					//Seitenansicht oberseite
					if (type == 3) {
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							// Without mOnBoring the diameter is written on the measure point. With
							// both mOnBoring and mDisplayBoreDiameter it is written as a separate
							// green caption next to the symbol.
							if (!mSettings.mOnBoring) {
								MakeMP_InterPoint_OnSideView(eSides.top, sidePoint, boringDiam, am, null);
							} else {
								MakeMP_InterPoint_OnSideView(eSides.top, sidePoint, "", am, null);
							}
						}
						//schmiegeot segment einsetzen
						MakeExtObj_BoringQuadr13(mSideViewItem, sidePoint2D);
						//Durchmesser verwenden
						if (mSettings.mDisplayBoreDiameter && mSettings.mOnBoring) {
							//Bohrungsdurchmesser angeben
							var cpt = new Obj2DTextMM(boringDiam, mCaptionSettings.Index_MES_DEFAULT, eTextPlacePoint.BR, 
													new VecXYZ(sidePoint2D.X + 0.0005, sidePoint2D.Y, 0.0), 0, new SolidBrush(Color.Green));
							cpt.partialGraphics = am.mPartSide;
							mGraphics.theAutoMeasureObjs.Add(cpt);
						}
						//die Entfernung vom ok-Dach vom Mittelpunkt ist deswegen
						var distOK = new EqPlane(mGratLineOK4Right.Org, new VecXYZ(0, 0, 1)).DistanceToPointAbs(point3D) * 100;
						if (!mOnlyTheBoringSymbol) {
							MakeMP_BoringQ_OnSideView(eSides.top, distOK, sidePoint, am);
						}
					}
					//Seitenansicht unterseite
					if (type == 1) {
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							MakeMP_InterPoint_OnSideView(eSides.bottom, sidePoint, "", am, null);
						}
						//schmiegeot segment einsetzen
						MakeExtObj_BoringNoFill(mSideViewItem, sidePoint2D);
						//die Entfernung vom uk-Dach vom Mittelpunkt ist deswegen
						var distOK = new EqPlane(mGratLineUK4Right.Org, new VecXYZ(0, 0, -1)).DistanceToPointAbs(point3D) * 100;
						if (!mOnlyTheBoringSymbol) {
							MakeMP_BoringQ_OnSideView(eSides.bottom, distOK, sidePoint, am);
						}
					}
					//Draufsicht neue syst seite
					var topPoint = mTopViewMatrix.MultPoint(point3D);
					var topPoint2D = am.mPartTop.GetViewPoint(topPoint);
					//Draufsicht links
					if (type == 4) {
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							if (!mSettings.mOnBoring) {
								MakeMP_InterPoint_OnTopView(eSides.left, topPoint, boringDiam, am, null);
							} else {
								MakeMP_InterPoint_OnTopView(eSides.left, topPoint, "", am, null);
							}
						}
						//schmiegeot segment einsetzen
						MakeExtObj_BoringQuadr13(mTopViewItem, topPoint2D);
						//Durchmesser verwenden
						if (mSettings.mDisplayBoreDiameter && mSettings.mOnBoring) {
							//Bohrungsdurchmesser angeben
							var cpt = new Obj2DTextMM(boringDiam, mCaptionSettings.Index_MES_DEFAULT, eTextPlacePoint.BR,
													new VecXYZ(topPoint2D.X + 0.001, topPoint2D.Y, 0.0), 0, new SolidBrush(Color.Green));
							cpt.partialGraphics = am.mPartTop;
							mGraphics.theAutoMeasureObjs.Add(cpt);
						}
						//die Entfernung vom ok-Dach vom Mittelpunkt ist deswegen
						var distOK = new EqPlane(mGratLineOK4Left.Org, new VecXYZ(0, 1, 0)).DistanceToPointAbs(point3D) * 100;
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							MakeMP_BoringQ_OnTopView(eSides.left, distOK, topPoint, am);
						}
					}
					//Draufsicht rechts
					if (type == 2) {
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							MakeMP_InterPoint_OnTopView(eSides.right, topPoint, "", am, null);
						}
						//schmiegeot segment einsetzen
						MakeExtObj_BoringNoFill(mTopViewItem, topPoint2D);
						//die Entfernung vom ok-Dach vom Mittelpinkt ist deswegen
						var DistOKDach = new EqPlane(mGratLineOK4Right.Org, new VecXYZ(0, -1, 0)).DistanceToPointAbs(point3D) * 100;
						if (!mOnlyTheBoringSymbol) {
							MakeMP_BoringQ_OnTopView(eSides.right, DistOKDach, topPoint, am);
						}
					}
					//Querschnitt neue syst seite
					var crossPoint = mCrossViewMatrix.MultPoint(point3D);
					var crossPoint2D = am.mPartCross.GetViewPoint(crossPoint);
					//Querschnitt links
					if (type == 5) {
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							MakeMP_InterPoint_OnCrossView(eSides.left, crossPoint, "", am, null);
						}
						//Durchmesser verwenden
						if (mSettings.mDisplayBoreDiameter) {
							//Bohrungsdurchmesser angeben
							var cpt = new Obj2DTextMM(boringDiam, mCaptionSettings.Index_MES_DEFAULT, eTextPlacePoint.BR, 
													new VecXYZ(crossPoint2D.X + 0.001, crossPoint2D.Y, 0.0), 0, new SolidBrush(Color.Green));
							cpt.partialGraphics = am.mPartCross;
							mGraphics.theAutoMeasureObjs.Add(cpt);
						}
						//schmiegeot segment einsetzen
						MakeExtObj_BoringQuadr13(mCrossViewItem, crossPoint2D);
						//die Entfernung vom OK-Dach vom Mittelpunkt ist deswegen
						var DistOKDach = new EqPlane(mGratLineOK4Left.Org, new VecXYZ(0, 1, 0)).DistanceToPointAbs(point3D) * 100;
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							MakeMP_BoringQ_OnCrossView(eSides.left, DistOKDach, crossPoint, am);
						}
					}
					//Querschnitt rechts
					if (type == 6) {
						//schmiegeot messung
						if (!mOnlyTheBoringSymbol) {
							MakeMP_InterPoint_OnCrossView(eSides.right, crossPoint, "", am, null);
						}
						//schmiegeot segment einsetzen
						MakeExtObj_BoringNoFill(mCrossViewItem, crossPoint2D);
						//die Entfernung vom ok-Dach vom Mittelpinkt ist deswegen
						var DistOKDach = new EqPlane(mGratLineOK4Right.Org, new VecXYZ(0, -1, 0)).DistanceToPointAbs(point3D) * 100;
						if (!mOnlyTheBoringSymbol) {
							MakeMP_BoringQ_OnCrossView(eSides.right, DistOKDach, crossPoint, am);
						}
					}
				}
			} catch (Exception fault) {
				Globals.AddError(fault);
			}
		}
	}
}

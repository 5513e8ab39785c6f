/*
 * Derives dimension marks for four kinds of CNC machining on a single timber part. Each private
 * method reads the reference page from mPartTree, intersects planes carried by the AutoMeasure
 * argument with the part's grat lines and model box, and maps the 3D results through the top, side
 * or cross view matrix to 2D view points. Those points go to the layout-point helpers (MakeMP_...)
 * and to the bevel and pitch helpers (MakeExtObj_SchmiegeOuter/Inner, MakeExtObj_Pitch), which add
 * objects to the part views held in am. The methods share state only through class fields: they
 * read view matrices, grat lines and the model box, and write mMachineData titles and the
 * mMachAnglesOn... lists. Every method catches any exception, passes it to Globals.AddError and
 * returns, so whatever was drawn before the failure stays.
 */
using DevComponents.DotNetBar;
using System;

using BeaverDll.Common;
using BeaverRes;


using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar.Controls;

using MCppLink;

using BeaverExplorer;

namespace Beaver
{
	public partial class ChildSingleCompDrawing2D : ChildView2D
	{
        /// <summary>
        /// Builds two bevel hooks in the cross view, one from the left grat line and one from the
        /// right, and stores a title with their pitch angles. Works only for reference pages 2 and
        /// 4.
        /// </summary>
        private void Measure_SOLID_CNC_ABGRATUNG(AutoMeasure am)
        {
            try
            {
                // Any page other than 2 or 4 returns at once: nothing is drawn and no title is
                // written.
                int lReferencePage = mPartTree.NODE_CNC_GetReferencePage();

                // von oben 4 oder unten 2
                if (lReferencePage != 4 && lReferencePage != 2) return;

                // The localized base title gets a side suffix and ": " below; the pitch texts are
                // appended at the end.
                string lTitle = mStringMan.FindStringByKey("Abgratung");
                EqPlane lPlaneTop;
                EqPlane lPlaneBot;
                // Page 2 takes plane2 as the bottom plane and plane6 as the top plane; page 4
                // swaps these roles.
                if (lReferencePage == 2)
                {
                    lPlaneBot = EqPlane.Clone(am.plane2);
                    // Without plane6, both variables refer to the same plane object, so both hooks
                    // are cut from that one plane.
                    if(am.plane6 == null)  lPlaneTop = lPlaneBot;
                    else lPlaneTop = EqPlane.Clone(am.plane6);
                    // The localized "Unten" text marks the title as measured from below.
                    lTitle = lTitle + " " + mStringMan.FindStringByKey("Unten") + ": ";
                }
                else
                {
                    // von oben
                    lPlaneTop = EqPlane.Clone(am.plane2);
                    // Same single-plane fallback as on page 2, with plane2 taken as the top plane.
                    if (am.plane6 == null) lPlaneBot = lPlaneTop;
                    else lPlaneBot = EqPlane.Clone(am.plane6);
                    lTitle = lTitle + " " + mStringMan.FindStringByKey("Oben") + ": ";
                }

                // Each ray runs from the lower (UK) edge origin to the upper (OK) edge origin of
                // one side's grat line. The left one feeds the first hook and the right one feeds
                // the second.
                EqRay lTop = new EqRay(mGratLineUK4Left.Org, mGratLineOK4Left.Org);
                EqRay lRight = new EqRay(mGratLineUK4Right.Org, mGratLineOK4Right.Org);

                // The left edge is cut with the top plane and the right edge with the bottom
                // plane. These two points become the outer ends of the hooks.
                VecXYZ lInter4L = lTop.InterSection(lPlaneTop);
                VecXYZ lInter4R = lRight.InterSection(lPlaneBot);


                // die Schnittebenen mit einer Ebene schneiden
                EqPlane lTopEvesSchnLevel = new EqPlane(new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMax.Z), new VecXYZ(0.0, 0.0, 1.0));
                // Two horizontal planes through the model box corner at min X / max Y: one at max
                // Z facing up, one at min Z facing down. Page 2 uses the lower one and page 4 the
                // upper one.
                EqPlane lBotEvesSchnLevel = new EqPlane(new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMin.Z), new VecXYZ(0.0, 0.0, -1.0));

                // den Schnittpunkt der Ebene des GratlinieStrich-Links mit der Schnittebene berechnen
                EqPlane lRidgeLevel = new EqPlane(mGratLineOK4.Org, new VecXYZ(-1.0, 0.0, 0.0));

                // The pitches stay 0 when a hook is skipped. The formatting below drops any
                // magnitude under 0.1, so a skipped hook adds no text to the title.
                double lTopPitch = 0.0;
                double lBotPitch = 0.0;

                // --- berechnen des ersten Abgrathakens -----------------------
                EqPlane lUsePlaneL;
                // Both hooks use the same horizontal level. Only the plane being cut differs: top
                // for the first hook, bottom for the second.
                if (lReferencePage == 2) lUsePlaneL = lBotEvesSchnLevel; else lUsePlaneL = lTopEvesSchnLevel;
                // If no intersection ray comes back, the whole first hook is skipped and lTopPitch
                // keeps 0.
                EqRay lBlatLeftL = EqPlane.GetInterRay(lPlaneTop, lUsePlaneL);
                if (lBlatLeftL != null)
                {
                    // The ray is cut with the plane through the origin of mGratLineOK4 that has an
                    // X normal. This gives the inner end of the hook.
                    VecXYZ lSchnP_MitDachrand = lBlatLeftL.InterSection(lRidgeLevel);

                    // die Punkte in die Cross-Ebene transformieren
                    VecXYZ lSchnP_MitDachrand_T = mCrossViewMatrix.MultPoint(lSchnP_MitDachrand);
                    VecXYZ lInter4L_T = mCrossViewMatrix.MultPoint(lInter4L);

                    // aus dem Punkt des Abgratstriches der "Agratlinie links" muss ein Projektionspunkt erzeugt werden in die Cross-Ebene
                    VecXY lPoint0_InterGratAbgrat = am.mPartCross.GetViewPoint(lSchnP_MitDachrand_T);
                    // On page 2 the top-side layout point moves to the edge intersection. The view
                    // point used for drawing was already taken from the ridge-level point on the
                    // line above, so the hook lines still start there.
                    if (lReferencePage == 2)
                    {
                        lSchnP_MitDachrand_T = lInter4L_T;
                    }
                    // Registers two layout points in the cross view, one on the top side and one
                    // on the left side.
                    MakeMP_InterPoint_OnCrossView(eSides.top, lSchnP_MitDachrand_T, "", am, null);

                    MakeMP_InterPoint_OnCrossView(eSides.left, lInter4L_T, "", am, null);

                    // The same 3D point is converted to a 2D view point so that the bevel and
                    // pitch lines can be drawn between view coordinates.
                    VecXY lGratLineRand_T_Draw = am.mPartCross.GetViewPoint(lInter4L_T);
                    // The green outer bevel line runs from the edge point to the ridge-level
                    // point.
                    this.MakeExtObj_SchmiegeOuter(lGratLineRand_T_Draw, lPoint0_InterGratAbgrat, Color.Green, am.mPartCross);
                    // The pitch runs the opposite way, from the ridge-level point to the edge
                    // point, and returns its angle through the ref argument.
                    this.MakeExtObj_Pitch(eView.cross, lPoint0_InterGratAbgrat, lGratLineRand_T_Draw, false, ref lTopPitch, null, am.mPartCross);
                }
                // ---------------------------------------------------------------

                // --- berechnen des zweiten Abgrathakens
                EqPlane lUsePlaneR;
                // The second hook repeats the first, using the bottom plane, the right grat line,
                // eSides.right and lBotPitch.
                if (lReferencePage == 2) lUsePlaneR = lBotEvesSchnLevel; else lUsePlaneR = lTopEvesSchnLevel;
                // A null ray skips this hook and leaves lBotPitch at 0.
                EqRay lBlatLeftR = EqPlane.GetInterRay(lPlaneBot, lUsePlaneR);
                if (lBlatLeftR != null)
                {
                    // Meets the same ridge-level plane as the first hook.
                    VecXYZ lSchnP_MitDachrand = lBlatLeftR.InterSection(lRidgeLevel);

                    // die Punkte in die Cross-Ebene transformieren
                    VecXYZ lSchnP_MitDachrand_T = mCrossViewMatrix.MultPoint(lSchnP_MitDachrand);
                    VecXYZ lInter4R_T = mCrossViewMatrix.MultPoint(lInter4R);

                    // aus dem Punkt des Abgratstriches der "Agratlinie links" muss ein Projektionspunkt erzeugt werden in die Cross-Ebene
                    VecXY lPoint0_InterGratAbgrat = am.mPartCross.GetViewPoint(lSchnP_MitDachrand_T);
                    // On page 2 the top layout point again moves to the edge intersection, this
                    // time the right one. The drawing start point stays at the ridge-level point.
                    if (lReferencePage == 2)
                    {
                        lSchnP_MitDachrand_T = lInter4R_T;
                    }
                    MakeMP_InterPoint_OnCrossView(eSides.top, lSchnP_MitDachrand_T, "", am, null);

                    // The right-side layout point marks where the right grat edge meets the bottom
                    // plane.
                    MakeMP_InterPoint_OnCrossView(eSides.right, lInter4R_T, "", am, null);

                    VecXY lGratLineRand_T_Draw = am.mPartCross.GetViewPoint(lInter4R_T);
                    this.MakeExtObj_SchmiegeOuter(lGratLineRand_T_Draw, lPoint0_InterGratAbgrat, Color.Green, am.mPartCross);
                    // This writes the second angle, which later feeds lDrawPitch2.
                    this.MakeExtObj_Pitch(eView.cross, lPoint0_InterGratAbgrat, lGratLineRand_T_Draw, false, ref lBotPitch, null, am.mPartCross);
                }
                // ---------------------------------------------------------------


                string lDrawPitch1 = "";
                // Angles with a magnitude under 0.1 are left out. mDrawPC chooses between the
                // project's PC angle text and a plain number with two digits and a degree sign.
                if (Math.Abs(lTopPitch) >= 0.1)
                {
                    if (mDrawPC)
                    {
                        // umrechnen in die PCText für Abgratuntersparren
                        lDrawPitch1 = ProjectData.ConvertAngelToPCString(lTopPitch, true);
                    }
                    else
                    {
                        // Passes 2 as the digit count to ConvertToText, then appends the degree
                        // sign.
                        lDrawPitch1 = doubleObj.ConvertToText(lTopPitch, 2) + "°";
                    }
                }

                string lDrawPitch2 = "";
                // Example: top 0.05 and bottom 45 gives an empty first text and no separator, so
                // the title ends with the text for 45 alone.
                if (Math.Abs(lBotPitch) >= 0.1)
                {
                    if (mDrawPC)
                    {
                        // umrechnen in die PCText für Abgratuntersparren
                        lDrawPitch2 = ProjectData.ConvertAngelToPCString(lBotPitch, true);
                    }
                    else
                    {
                        lDrawPitch2 = doubleObj.ConvertToText(lBotPitch, 2) + "°";
                    }
                    // The separator is added only when both angle texts exist. It goes onto the
                    // first text, so the result reads first / second.
                    if (lDrawPitch1.Length > 0) lDrawPitch1 += " / ";
                }

                // The first call in which mAbgratTitle is not yet valid fills it. Any later call
                // writes mAbgratTitle2 instead, and each further call overwrites that second slot.
                if (!mMachineData.mAbgratTitle.valid)
                {
                    mMachineData.mAbgratTitle = new MachineValue(lTitle + lDrawPitch1 + lDrawPitch2);
                }
                else
                {
                    // The second slot is replaced, not added to, when this method runs a third
                    // time.
                    mMachineData.mAbgratTitle2 = new MachineValue(lTitle + lDrawPitch1 + lDrawPitch2);
                }

            }
            catch (Exception ex)
            {
                // The error is logged and the method returns. Lines and points added before the
                // exception stay in the views.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds a valley cut in the cross view. One inner point is shared by two bevel lines, one
        /// from each grat edge, and a title with both pitch angles is stored. Works only for
        /// reference pages 2 and 4.
        /// </summary>
        private void Measure_SOLID_CNC_AUSKEHLUNG(AutoMeasure am)
        {
            try
            {
                // The same page rule as the bevel hooks: other pages return with nothing drawn.
                int lReferencePage = mPartTree.NODE_CNC_GetReferencePage();

                // von oben 4 oder unten 2
                if (lReferencePage != 4 && lReferencePage != 2) return;
                
                string lTitle = mStringMan.FindStringByKey("Auskehlung");
                // By default plane2 is the top plane and plane6 the bottom plane. Page 2 swaps
                // them below, and each plane is cloned again for the swap.
                EqPlane lPlaneTop = EqPlane.Clone(am.plane2);
                EqPlane lPlaneBot = EqPlane.Clone(am.plane6);
                // Page 2 measures from below, so the planes trade roles and the title gets the
                // "Unten" suffix.
                if (lReferencePage == 2)
                {
                    // für unten
                    lPlaneTop = EqPlane.Clone(am.plane6);
                    lPlaneBot = EqPlane.Clone(am.plane2);

                    lTitle = lTitle + " " + mStringMan.FindStringByKey("Unten") + ": ";
                }
                else
                {
                    // für oben
                    lTitle = lTitle + " " + mStringMan.FindStringByKey("Oben") + ": ";
                }


                // The left edge ray is cut with the top plane and the right edge ray with the
                // bottom plane. These give the two outer ends of the valley.
                EqRay lTop = new EqRay(mGratLineUK4Left.Org, mGratLineOK4Left.Org);
                EqRay lRight = new EqRay(mGratLineUK4Right.Org, mGratLineOK4Right.Org);

                // Left edge ends on the top plane; the next line puts the right edge end on the
                // bottom plane.
                VecXYZ lInter4L = lTop.InterSection(lPlaneTop);
                VecXYZ lInter4R = lRight.InterSection(lPlaneBot);


                // die Schnittebenen mit einer Ebene schneiden
                EqPlane lTopEvesSchnLevel = new EqPlane(new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMax.Z), new VecXYZ(0.0, 0.0, 1.0));
                EqPlane lBotEvesSchnLevel = new EqPlane(new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMin.Z), new VecXYZ(0.0, 0.0, -1.0));


                // den Schnittpunkt der Ebene des GratlinieStrich-Links mit der Schnittebene berechnen
                EqPlane lRidgeLevel = new EqPlane(mGratLineOK4.Org, new VecXYZ(-1.0, 0.0, 0.0));

                // The inner point lies where the intersection line of the two roof planes meets
                // the plane through the origin of mGratLineOK4 that has an X normal. Any exception
                // in this chain lands in the catch block below, so no title is stored for the
                // call.
                VecXYZ lSchnP_MitDachrand = EqPlane.GetInterRay(lPlaneTop, lPlaneBot).InterSection(lRidgeLevel);

                // die Punkte in die Cross-Ebene transformieren
                VecXYZ lSchnP_MitDachrand_T = mCrossViewMatrix.MultPoint(lSchnP_MitDachrand);
                VecXYZ lInter4L_T = mCrossViewMatrix.MultPoint(lInter4L);
                VecXYZ lInter4R_T = mCrossViewMatrix.MultPoint(lInter4R);

                // aus dem Punkt des Abgratstriches der "Agratlinie links" muss ein Projektionspunkt erzeugt werden in die Cross-Ebene
                if (lReferencePage == 4)
                {
                    // Page 4 puts the inner layout point on the top side.
                    MakeMP_InterPoint_OnCrossView(eSides.top, lSchnP_MitDachrand_T, "", am, null);
                }
                else
                {
                    // Page 2 puts it on the bottom side.
                    MakeMP_InterPoint_OnCrossView(eSides.bottom, lSchnP_MitDachrand_T, "", am, null);
                }

                MakeMP_InterPoint_OnCrossView(eSides.left, lInter4L_T, "", am, null);

                // After the right edge point, the inner point is also registered on the right
                // side, whatever the page.
                MakeMP_InterPoint_OnCrossView(eSides.right, lInter4R_T, "", am, null);


                // Hilfspunkte unten mit OK24 schneiden
                MakeMP_InterPoint_OnCrossView(eSides.right, lSchnP_MitDachrand_T, "", am, null);


                // Erzeugt die Start und Endpunkte für die Linien "Schmiege Aussen" und "Verstich"
                VecXY lP0 = am.mPartCross.GetViewPoint(lSchnP_MitDachrand_T);   // ist der Schnittpunkt der oberen Sparrenunterkante = lInter4R
                // P0 is the shared inner point; P1 and P2 are the left and right outer ends.
                VecXY lP1 = am.mPartCross.GetViewPoint(lInter4L_T);
                VecXY lP2 = am.mPartCross.GetViewPoint(lInter4R_T);

                // die Startpunkte
                double lTopPitch = 0.0;
                double lBotPitch = 0.0;
                // Two green outer bevel lines, each from one outer end to the shared inner point.
                MakeExtObj_SchmiegeOuter(lP1, lP0, Color.Green, am.mPartCross);
                MakeExtObj_SchmiegeOuter( lP2, lP0, Color.Green, am.mPartCross);

                // den Verstich aussen
                // die Maßketten in das vorhandene Layout einfügen
                MakeExtObj_Pitch(eView.cross, lP0, lP1, false, ref lTopPitch, null, am.mPartCross);

                // den Verstich innen
                MakeExtObj_Pitch(eView.cross, lP0, lP2, false, ref lBotPitch, null, am.mPartCross);

                // The pitches come from the two MakeExtObj_Pitch calls, P0 to P1 and then P0 to
                // P2. They are formatted with the same 0.1 threshold and PC-or-degree choice as
                // the bevel-hook title.
                string lDrawPitch1 = "";
                if (Math.Abs(lTopPitch) >= 0.1)
                {
                    if (mDrawPC)
                    {
                        // umrechnen in die PCText für Abgratuntersparren
                        lDrawPitch1 = ProjectData.ConvertAngelToPCString(lTopPitch, true);
                    }
                    else
                    {
                        lDrawPitch1 = doubleObj.ConvertToText(lTopPitch, 2) + "°";
                    }
                }

                string lDrawPitch2 = "";
                // Only the second angle can add the " / " separator, and only when the first text
                // is not empty.
                if (Math.Abs(lBotPitch) >= 0.1)
                {
                    if (mDrawPC)
                    {
                        // umrechnen in die PCText für Abgratuntersparren
                        lDrawPitch2 = ProjectData.ConvertAngelToPCString(lBotPitch, true);
                    }
                    else
                    {
                        lDrawPitch2 = doubleObj.ConvertToText(lBotPitch, 2) + "°";
                    }
                    // Example: pitches 30 and 60 give the first text, then " / ", then the second
                    // text.
                    if (lDrawPitch1.Length > 0) lDrawPitch1 += " / ";
                }

                // The first call with mAuskehlTitle not yet valid fills it. Later calls overwrite
                // mAuskehlTitle2.
                if (!mMachineData.mAuskehlTitle.valid)
                {
                    mMachineData.mAuskehlTitle = new MachineValue(lTitle + lDrawPitch1 + lDrawPitch2);
                }
                else
                {
                    mMachineData.mAuskehlTitle2 = new MachineValue(lTitle + lDrawPitch1 + lDrawPitch2);
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and ends the call. Layout points already added stay in place.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Draws pitch and outer bevel pairs for the end line where two roof planes meet. Pages 2
        /// and 4 draw it in the top and cross views; pages 1 and 3 draw it in the side and cross
        /// views. Other pages draw nothing, and no title is stored.
        /// </summary>
        private void Measure_SOLID_CNC_BLATT(AutoMeasure am)
        {
            try
            {
                // The page picks both the pair of roof planes and the cutting planes used below.
                int lReferencePage = mPartTree.NODE_CNC_GetReferencePage();

                // die Schnittebenen bestimmen
		        // die seitliche Ebene mit der Grundlinie zu Schnitt bringen
                EqPlane lGratLevelRechts = new EqPlane(mGratLineOK4Right.Org, new VecXYZ(0.0, -1.0, 0.0));
                // Two vertical planes through the origins of the right and left OK4 grat lines,
                // with normals -Y and +Y. Pages 2 and 4 use them.
                EqPlane lGratLevelLinks  = new EqPlane(mGratLineOK4Left.Org, new VecXYZ(0.0, 1.0, 0.0));

                // Horizontal planes through the origins of the OK4 and UK4 grat lines, facing up
                // and down. Pages 1 and 3 use them.
                EqPlane lGratOben = new EqPlane(mGratLineOK4.Org, new VecXYZ(0.0, 0.0, 1.0));
                EqPlane lGratUnten = new EqPlane(mGratLineUK4.Org, new VecXYZ(0.0, 0.0, -1.0));

		        // plane1 is always the second plane. The first is plane2, or plane4 on page 4.
		        if(lReferencePage == 2 || lReferencePage == 4)
		        {
					// die untere Ebene bestimmt sich immer aus der Dachflächen_OK_24.cpp
					EqPlane lArtOben = new EqPlane(am.plane2);

					// für den Fall untere WS didie obere Dachflächenplane beachten
					EqPlane lArtUnten = new EqPlane(am.plane1);
					// On page 4 the first plane switches from plane2 to plane4.
					if(lReferencePage == 4)
					{
						// bei unteren WS umdrehen
						lArtOben = new EqPlane(am.plane4);
					}

					// die Schnittlinie bestimmen
					EqRay lSchnittLinie = EqPlane.GetInterRay(lArtOben, lArtUnten);

					// abbrechen wenn es KEIN LOT gibt
					if(lSchnittLinie == null) return;

					// The ray's Org and NewP2 serve as the two points that define the line for the
					// plane intersections below.
					VecXYZ lVecOrg = lSchnittLinie.NewP2;

					// The line is cut with the left and right vertical planes. If either result is
					// null, nothing is drawn for this branch.
					VecXYZ lIntLetzterTopZuschnitt_OK24 = lGratLevelLinks.Intersection(lSchnittLinie.Org, lVecOrg);
					VecXYZ lGratAbschluss_Rechts_OK24 = lGratLevelRechts.Intersection(lSchnittLinie.Org, lVecOrg);

					// die Strichlage vom oberen Abschluss vorbereiten

					if ((lIntLetzterTopZuschnitt_OK24 != null) && (lGratAbschluss_Rechts_OK24 != null))
					{
						// Both end points are mapped into the top view first, then into the cross
						// view below.
						VecXYZ lGratAret_Abschluss_T = mTopViewMatrix.MultPoint(lIntLetzterTopZuschnitt_OK24);
						VecXYZ lGratLinie_Rechts_T  = mTopViewMatrix.MultPoint(lGratAbschluss_Rechts_OK24);

						// The 2D view points decide the drawing direction through their
						// difference.
						VecXY lGratAret_Abschluss_V = am.mPartTop.GetViewPoint(lGratAret_Abschluss_T);
						VecXY lGratLinie_Rechts_V = am.mPartTop.GetViewPoint(lGratLinie_Rechts_T);

						// die Strichlage vom oberen Abschluss vorbereiten
						VecXY lDiff = lGratAret_Abschluss_V - lGratLinie_Rechts_V;

						// die Pitchstriche reintun
						if (Math.Abs(lGratAret_Abschluss_V.Y - lGratLinie_Rechts_V.Y) > 1e-06)
						{
							// Nothing is drawn when the points differ by 1e-6 or less in Y, or by
							// 1e-6 or less in X. Otherwise the pitch always runs from the
							// smaller-X point to the larger-X point, and the bevel runs the other
							// way. Example: A=(10,5), B=(30,20) gives diff=(-20,-15), so
							// Pitch(A,B) and SchmiegeOuter(B,A).
							if (lDiff.X < -1e-06)
							{
								// This pitch overload takes no angle output and no brush, so
								// nothing here reaches a title.
								this.MakeExtObj_Pitch(eView.top, lGratAret_Abschluss_V, lGratLinie_Rechts_V, false, null, am.mPartTop);
								this.MakeExtObj_SchmiegeOuter(lGratLinie_Rechts_V, lGratAret_Abschluss_V, Color.Green, am.mPartTop);
							}
							else if (lDiff.X > 1e-06)
							{
								this.MakeExtObj_Pitch(eView.top, lGratLinie_Rechts_V, lGratAret_Abschluss_V, false, null, am.mPartTop);
								this.MakeExtObj_SchmiegeOuter(lGratAret_Abschluss_V, lGratLinie_Rechts_V, Color.Green, am.mPartTop); 
							}
						}

						// die Pitchstriche reintun von der seitlichen Ansicht
		                VecXYZ lGratAret_Abschluss_T_Cross = mCrossViewMatrix.MultPoint(lIntLetzterTopZuschnitt_OK24);
		                // The same two 3D points are reused for the cross view. The view-point
		                // variables are overwritten because the top-view values are no longer
		                // needed.
		                VecXYZ lGratAbschluss_Rechts_OK24_Cross = mCrossViewMatrix.MultPoint(lGratAbschluss_Rechts_OK24);
		                
		                // These are now cross-view coordinates, so lDiff is recomputed from them.
		                lGratAret_Abschluss_V = am.mPartCross.GetViewPoint(lGratAret_Abschluss_T_Cross);
		                lGratLinie_Rechts_V = am.mPartCross.GetViewPoint(lGratAbschluss_Rechts_OK24_Cross);

						lDiff = lGratAret_Abschluss_V - lGratLinie_Rechts_V;

						// die Pitchstriche reintun
						if (Math.Abs(lGratAret_Abschluss_V.Y - lGratLinie_Rechts_V.Y) > 1e-06)
						{
							// The same direction rule as in the top view, applied to the cross
							// view.
							if (lDiff.X < -1e-06)
							{
								this.MakeExtObj_Pitch(eView.cross, lGratAret_Abschluss_V, lGratLinie_Rechts_V, false, null, am.mPartCross);
								this.MakeExtObj_SchmiegeOuter(lGratLinie_Rechts_V, lGratAret_Abschluss_V, Color.Green, am.mPartCross);
							}
							else if (lDiff.X > 1e-06)
							{
								this.MakeExtObj_Pitch(eView.cross, lGratLinie_Rechts_V, lGratAret_Abschluss_V, false, null, am.mPartCross);
								this.MakeExtObj_SchmiegeOuter(lGratAret_Abschluss_V, lGratLinie_Rechts_V, Color.Green, am.mPartCross);
							}
						}
					}
				}

                // die Pitchstriche SEITLICH reintun
                if (lReferencePage == 1 || lReferencePage == 3)
				{
					// die untere Ebene bestimmt sich immer aus der Dachflächen_OK_24.cpp
					EqPlane lArtOben = new EqPlane(am.plane2);

					// für den Fall untere WS die obere Dachflächenplane beachten
					EqPlane lArtUnten = new EqPlane(am.plane1);
					// On page 3 the first plane switches from plane2 to plane4, as page 4 does
					// above.
					if(lReferencePage == 3)
					{
						// bei unteren WS umdrehen
						lArtOben = new EqPlane(am.plane4);
					}

					// die Schnittlinie bestimmen
					EqRay lSchnittLinie = EqPlane.GetInterRay(lArtOben, lArtUnten);
					
					// abbrechen wenn es KEIN LOT gibt
					if(lSchnittLinie == null) return;
					
					// A null intersection ray returned just above ends the whole method.
					VecXYZ lVecOrg = lSchnittLinie.NewP2;

					// Here the line is cut with the upper and lower horizontal planes. The
					// variable names are reused from the page 2/4 branch but now hold the upper
					// and lower points.
					VecXYZ lIntLetzterTopZuschnitt_OK24 = lGratOben.Intersection(lSchnittLinie.Org, lVecOrg);
					VecXYZ lGratAbschluss_Rechts_OK24 = lGratUnten.Intersection(lSchnittLinie.Org, lVecOrg);

					// die Strichlage vom oberen Abschluss vorbereiten

					if ((lIntLetzterTopZuschnitt_OK24 != null) && (lGratAbschluss_Rechts_OK24 != null))
					{
						// The side view replaces the top view for pages 1 and 3.
						VecXYZ lGratAret_Abschluss_T = mSideViewMatrix.MultPoint(lIntLetzterTopZuschnitt_OK24);
						VecXYZ lGratLinie_Rechts_T  = mSideViewMatrix.MultPoint(lGratAbschluss_Rechts_OK24);

						VecXY lGratAret_Abschluss_V = am.mPartSide.GetViewPoint(lGratAret_Abschluss_T);
						VecXY lGratLinie_Rechts_V = am.mPartSide.GetViewPoint(lGratLinie_Rechts_T);

						// die Strichlage vom oberen Abschluss vorbereiten
						VecXY lDiff = lGratAret_Abschluss_V - lGratLinie_Rechts_V;

						// die Pitchstriche reintun
						if (Math.Abs(lGratAret_Abschluss_V.Y - lGratLinie_Rechts_V.Y) > 1e-06)
						{
							// The pitch runs from smaller to larger X in the side view. Points too
							// close in X or Y draw nothing.
							if (lDiff.X < -1e-06)
							{
								this.MakeExtObj_Pitch(eView.side, lGratAret_Abschluss_V, lGratLinie_Rechts_V, false, null, am.mPartSide);
								this.MakeExtObj_SchmiegeOuter(lGratLinie_Rechts_V, lGratAret_Abschluss_V, Color.Green, am.mPartSide); 
							}
							else if (lDiff.X > 1e-06)
							{
								this.MakeExtObj_Pitch(eView.side, lGratLinie_Rechts_V, lGratAret_Abschluss_V, false, null, am.mPartSide);
								this.MakeExtObj_SchmiegeOuter(lGratAret_Abschluss_V, lGratLinie_Rechts_V, Color.Green, am.mPartSide);
							}
						}

						// die Pitchstriche reintun von der seitlichen Ansicht
		                VecXYZ lGratAret_Abschluss_T_Cross = mCrossViewMatrix.MultPoint(lIntLetzterTopZuschnitt_OK24);
		                // The same points are mapped into the cross view as well.
		                VecXYZ lGratAbschluss_Rechts_OK24_Cross = mCrossViewMatrix.MultPoint(lGratAbschluss_Rechts_OK24);
		                
		                lGratAret_Abschluss_V = am.mPartCross.GetViewPoint(lGratAret_Abschluss_T_Cross);
		                lGratLinie_Rechts_V = am.mPartCross.GetViewPoint(lGratAbschluss_Rechts_OK24_Cross);

						lDiff = lGratAret_Abschluss_V - lGratLinie_Rechts_V;

						// die Pitchstriche reintun
						if (Math.Abs(lGratAret_Abschluss_V.Y - lGratLinie_Rechts_V.Y) > 1e-06)
						{
							// The same direction rule, applied to the cross-view coordinates.
							if (lDiff.X < -1e-06)
							{
								this.MakeExtObj_Pitch(eView.cross, lGratAret_Abschluss_V, lGratLinie_Rechts_V, false, null, am.mPartCross);  
								this.MakeExtObj_SchmiegeOuter(lGratLinie_Rechts_V, lGratAret_Abschluss_V, Color.Green, am.mPartCross);
							}
							else if (lDiff.X > 1e-06)
							{
								this.MakeExtObj_Pitch(eView.cross, lGratLinie_Rechts_V, lGratAret_Abschluss_V, false, null, am.mPartCross);
								this.MakeExtObj_SchmiegeOuter(lGratAret_Abschluss_V, lGratLinie_Rechts_V, Color.Green, am.mPartCross);
							}
						}
					}
				}

			}
            catch (Exception ex)
            {
                // The exception is logged; any page-branch drawing done before it stays.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Marks a saw cut given by plane1, for reference page 5 only. It places layout points in
        /// the side and top views and draws bevel and pitch lines there. When the roof pitch is not
        /// about 90°, it also records a machine angle in one of four lists.
        /// </summary>
        private void Measure_SOLID_CNC_SAEGESCHNITT_0(AutoMeasure am)
        {
            try
            {
                int lReferencePage = mPartTree.NODE_CNC_GetReferencePage();

                // Every other page returns with nothing drawn.
                if (lReferencePage != 5)
                    return; // nur von oben wird gemessen

                Color lColGreen = Color.Green;
                // One green brush is passed to every layout point and pitch drawn below.
                SolidBrush lSolidBrushGreen = new SolidBrush(lColGreen);

                // "Nei", "Win" and "RL" are read from the part tree. RL is cast to int, so any
                // fraction is cut off.
                double lEG_Dachneigung = Beaver.Common.TreeCNC.GetParameter(mPartTree, "Nei");
                double lEG_Winkel = Beaver.Common.TreeCNC.GetParameter(mPartTree, "Win");
                int lEG_ReLi = (int)Beaver.Common.TreeCNC.GetParameter(mPartTree, "RL");

                // wenn der Punkt InterGratLinieUK und OK24 gleich ist dann sind es die Grundbalken
                bool lHasNeigSchnittGrundbalken = (Math.Abs(90.0 - lEG_Dachneigung) < 0.05);  // INTERGRAT_UK24 == OK24
                // Each flag is set when its angle lies within 0.05 of 90. Example: 89.97 sets the
                // flag, 89.9 does not. The flags pick which layout points are made and whether the
                // top-view lines are drawn.
                bool lHasWinSchnittGrundbalken = (Math.Abs(90.0 - lEG_Winkel) < 0.05);  // INTERGRAT_UK24 == OK24

                // The field mPartPitchRad is handed to each MakeMP_Verstich_OnTopView call as its
                // height value.
                double lHochzugDraufsicht = mPartPitchRad;

                // The cut plane is built from plane1 and meets six grat lines: the center, left
                // and right lines, each at OK and UK.
                EqPlane lCutPlaneRay1 = new EqPlane(am.plane1);
                VecXYZ lPointOben_InterPlane1 = mGratLineOK4.InterSection(lCutPlaneRay1);
                VecXYZ lPointUnten_InterPlane1 = mGratLineUK4.InterSection(lCutPlaneRay1);
                VecXYZ lPoint_Left_InterPlane1 = mGratLineOK4Left.InterSection(lCutPlaneRay1);
                VecXYZ lPointLeftUnten_InterPlane1 = mGratLineUK4Left.InterSection(lCutPlaneRay1);
                VecXYZ lPoint_Right_InterPlane1 = mGratLineOK4Right.InterSection(lCutPlaneRay1);
                VecXYZ lPointRightUnten_InterPlane1 = mGratLineUK4Right.InterSection(lCutPlaneRay1);
                VecXYZ lDiffVec_Gratlinie_InterPlane1 = lPointOben_InterPlane1 - lPointUnten_InterPlane1;
                // The X sign of Left minus Right, in model coordinates, decides which top-view
                // side gets the main layout point.
                VecXYZ lDiffVec_LeftRight_InterPlane1 = lPoint_Left_InterPlane1 - lPoint_Right_InterPlane1;
                // The X sign of the right upper point minus the right lower point decides the
                // direction of the side-view bevel and pitch.
                VecXYZ lDiffVec_RightUnten_InterPlane1 = lPoint_Right_InterPlane1 - lPointRightUnten_InterPlane1;

                // Every layout point in this method gets this empty title.
                String lTitle = "";

                // aus dem Punkt des Schnittes des Unten-Startpunkts der Gratlinie "KEIN Y" muss ein Projektionspunkt erzeugt werden in die obere Ebene
                VecXYZ lPointOben_InterPlane1_DrawSide = mSideViewMatrix.MultPoint(lPointOben_InterPlane1);
                // All six cut points are mapped into the side view, where the layout-point tests
                // run.
                VecXYZ lPointUnten_InterPlane1_DrawSide = mSideViewMatrix.MultPoint(lPointUnten_InterPlane1);
                VecXYZ lPointLeft_InterPlane1_DrawSide = mSideViewMatrix.MultPoint(lPoint_Left_InterPlane1);
                VecXYZ lPointLeftUnten_InterPlane1_DrawSide = mSideViewMatrix.MultPoint(lPointLeftUnten_InterPlane1);
                VecXYZ lPointRight_InterPlane1_DrawSide = mSideViewMatrix.MultPoint(lPoint_Right_InterPlane1);
                VecXYZ lPointRightUnten_InterPlane1_DrawSide = mSideViewMatrix.MultPoint(lPointRightUnten_InterPlane1);

                // The four corner points get separate VecXYZ objects built from the side-view
                // points. These are the ones handed to the layout-point helpers.
                VecXYZ lPointRight_SideMark = new VecXYZ(lPointRight_InterPlane1_DrawSide);
                VecXYZ lPointLeft_SideMark = new VecXYZ(lPointLeft_InterPlane1_DrawSide);
                VecXYZ lPointLeftUnten_SideMark = new VecXYZ(lPointLeftUnten_InterPlane1_DrawSide);
                VecXYZ lPointRightUnten_SideMark = new VecXYZ(lPointRightUnten_InterPlane1_DrawSide);

                // This tolerance is passed to every IsXYPointOn test below.
                double lDredBlattToleranz = 0.05;

                // Shared by ref across all IsXYPointOn calls in this method.
                double sIntervallX = 0.0;
                // The && parts bind first. The branch is taken for bevel-hook or valley cuts
                // without a Hexenschnitt, or for either of the two listed machine numbers.
                if (mHasAbgratung && !mHasHexenschnitt
                    || mHasAuskehlung && !mHasHexenschnitt
                    || mMachineNumber == 10007 || mMachineNumber == 10006)
                {
                    // die Pos ist unten, wenn der AbgratHOMEPos.X außerhalb des Gaubenstückes ist
                    // im Gegensatz zu Sparren die die Gaube schneiden ist hier der Bereich für den Standart-Layoutpunkt beschränkt...
                    double lHalfDistanceAvtorb = (mBoxModelMax.X - mBoxModelMin.X) / 2;

                    // The point counts only if its X lies above mBoxModelMin.X - 0.0001 and below
                    // half the box's X extent. Example: a box spanning X 0..400 gives a limit of
                    // 200, so X 150 passes.
                    if (lPointOben_InterPlane1 != null && lPointOben_InterPlane1.X < lHalfDistanceAvtorb && lPointOben_InterPlane1.X > mBoxModelMin.X - 0.0001)
                    {
                        // die eigentlichen Messpunkte
                        am.mSystemLinePoints.Add(lPointOben_InterPlane1_DrawSide);
                    }

                    // den Layoutpunkt ermitteln
                    // das was in der FLÄCHENEbene rein/raus steht ist jetzt das was im XY-Sys ober/unter steht
                    if (IsXYPointOn(am.mGratlineSideTop, lPointOben_InterPlane1_DrawSide, lDredBlattToleranz, ref sIntervallX))
                    {
                        // If the center upper point lies on the side view's top grat line, it is
                        // marked on the top side. Otherwise the center lower point is marked on
                        // the bottom side.
                        MakeMP_InterPoint_OnSideView(eSides.top, lPointOben_InterPlane1_DrawSide, lTitle, am, lSolidBrushGreen);
                    }
                    else
                    {
                        MakeMP_InterPoint_OnSideView(eSides.bottom, lPointUnten_InterPlane1_DrawSide, lTitle, am, lSolidBrushGreen);
                    }

                    // The extra lower-left point is only considered when neither angle is about
                    // 90.
                    if (!lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken)
                    {
                        // zusätzlich die Sonderpunkte ausgeben, unten wo nicht mit dem OK24 in die Fläche geschnitten wird
                        if (IsXYPointOn(mGratLineUK4Left, lPointLeftUnten_SideMark, lDredBlattToleranz, ref sIntervallX))
                        {
                            // Sonderpunkte nur bei Verlängerung im Dreieck und Zeichnung von Informationen über max/min der fetten X-Linie
                            MakeMP_InterPoint_OnSideView(eSides.bottom, lPointLeftUnten_SideMark, lTitle, am, true, true, lSolidBrushGreen);
                        }
                    }

                    // The lower-right point is placed in two cases. First, pitch about 90 but
                    // angle not about 90, when the right upper point does not lie to the right of
                    // the lower one or is not on the right OK4 line. Second, when neither angle is
                    // about 90 and the lower point lies on the right UK4 line.
                    if (lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken
                        && (!(lPointRight_SideMark.X > lPointRightUnten_SideMark.X) || !IsXYPointOn(mGratLineOK4Right, lPointRight_SideMark, lDredBlattToleranz, ref sIntervallX))
                        ||
                        !lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken &&
                        IsXYPointOn(mGratLineUK4Right, lPointRightUnten_SideMark, lDredBlattToleranz, ref sIntervallX))
                    {
                        MakeMP_InterPoint_OnSideView(eSides.bottom, lPointRightUnten_SideMark, lTitle, am, lSolidBrushGreen);
                    }
                }
                else
                {
                    // The upper-right point is marked on top in three cases: both angles about 90;
                    // pitch about 90 with the upper point to the right of the lower one and on the
                    // right OK4 line; or neither angle about 90 with the point on that line. In
                    // the pitch-only case this test and the one below place exactly one of the
                    // upper-right and lower-right points.
                    if (lHasNeigSchnittGrundbalken && lHasWinSchnittGrundbalken
                        || lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken
                            && lPointRight_SideMark.X > lPointRightUnten_SideMark.X
                            && IsXYPointOn(mGratLineOK4Right, lPointRight_SideMark, lDredBlattToleranz, ref sIntervallX)
                        || !lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken && IsXYPointOn(mGratLineOK4Right, lPointRight_SideMark, lDredBlattToleranz, ref sIntervallX))
                    {
                        MakeMP_InterPoint_OnSideView(eSides.top, lPointRight_SideMark, lTitle, am, true, true, lSolidBrushGreen);
                    }

                    // The upper-left point is marked when only the angle is about 90, or when
                    // neither is and the point lies on the left OK4 line.
                    if (!lHasNeigSchnittGrundbalken && lHasWinSchnittGrundbalken
                        || !lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken && IsXYPointOn(mGratLineOK4Left, lPointLeft_SideMark, lDredBlattToleranz, ref sIntervallX))
                    {
                        MakeMP_InterPoint_OnSideView(eSides.top, lPointLeft_SideMark, lTitle, am, lSolidBrushGreen);
                    }

                    // The lower-left extra point uses the same six-argument overload as in the
                    // other branch.
                    if (!lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken && IsXYPointOn(mGratLineUK4Left, lPointLeftUnten_SideMark, lDredBlattToleranz, ref sIntervallX))
                    {
                        // Sonderpunkte nur bei Verlängerung im Dreieck und Zeichnung von Informationen über max/min der fetten X-Linie
                        MakeMP_InterPoint_OnSideView(eSides.bottom, lPointLeftUnten_SideMark, lTitle, am, true, true, lSolidBrushGreen);
                    }

                    // This is the same lower-right condition as in the first branch.
                    if (lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken
                        && (!(lPointRight_SideMark.X > lPointRightUnten_SideMark.X) || !IsXYPointOn(mGratLineOK4Right, lPointRight_SideMark, lDredBlattToleranz, ref sIntervallX))
                        || !lHasNeigSchnittGrundbalken && !lHasWinSchnittGrundbalken && IsXYPointOn(mGratLineUK4Right, lPointRightUnten_SideMark, lDredBlattToleranz, ref sIntervallX))
                    {
                        MakeMP_InterPoint_OnSideView(eSides.bottom, lPointRightUnten_SideMark, lTitle, am, lSolidBrushGreen);
                    }
                }

                // The right upper and lower points are converted to side-view 2D points for the
                // closing bevel and pitch.
                VecXY lPointRight_SideView = am.mPartSide.GetViewPoint(lPointRight_InterPlane1_DrawSide);
                VecXY lPointRightUnten_SideView = am.mPartSide.GetViewPoint(lPointRightUnten_InterPlane1_DrawSide);

                // muss am Ende wegen der Layoutpunkte zuweisung gemacht werden, IMMER auf die gelbe/gruene Seitenansicht!
                if (lDiffVec_RightUnten_InterPlane1.X < 0.0)
                {
                    // With a negative X difference the bevel runs from lower to upper and the
                    // pitch from upper to lower.
                    this.MakeExtObj_SchmiegeOuter(lPointRightUnten_SideView, lPointRight_SideView, lColGreen, am.mPartSide);
                    this.MakeExtObj_Pitch(eView.side, lPointRight_SideView, lPointRightUnten_SideView, false, lSolidBrushGreen, am.mPartSide);
                }
                else
                {
                    // Otherwise both directions are reversed.
                    this.MakeExtObj_SchmiegeOuter(lPointRight_SideView, lPointRightUnten_SideView, lColGreen, am.mPartSide);
                    this.MakeExtObj_Pitch(eView.side, lPointRightUnten_SideView, lPointRight_SideView, false, lSolidBrushGreen, am.mPartSide);
                }




		        /// -----------------------------------------------
		        /// Draufsicht PLAN
		        /// -----------------------------------------------
                VecXYZ lPointOben_InterPlane1_DrawTop = mTopViewMatrix.MultPoint(lPointOben_InterPlane1);
                // The left and right cut points are mapped into the top view for the plan lines;
                // the center upper point is mapped just above.
                VecXYZ lPoint_Left_InterPlane1_DrawTop = mTopViewMatrix.MultPoint(lPoint_Left_InterPlane1);
                VecXYZ lPoint_Right_InterPlane1_DrawTop = mTopViewMatrix.MultPoint(lPoint_Right_InterPlane1);

		        VecXY lPointLeft_InterPlane1 = am.mPartTop.GetViewPoint(lPoint_Left_InterPlane1_DrawTop);
		        VecXY lPointRight_InterPlane1 = am.mPartTop.GetViewPoint(lPoint_Right_InterPlane1_DrawTop);

                // When the pitch is not about 90, three top-view bevel lines are drawn between the
                // left and right points: one inner line and an outer line in each direction.
                if (!lHasNeigSchnittGrundbalken)
		        {
					this.MakeExtObj_SchmiegeInner(lPointLeft_InterPlane1, lPointRight_InterPlane1, lColGreen, am.mPartTop);
					this.MakeExtObj_SchmiegeOuter(lPointRight_InterPlane1, lPointLeft_InterPlane1, lColGreen, am.mPartTop);
					this.MakeExtObj_SchmiegeOuter(lPointLeft_InterPlane1, lPointRight_InterPlane1, lColGreen, am.mPartTop);
		        }

		        if (!lHasNeigSchnittGrundbalken)
		        {
                    double lAngleX = 0.0;
                    double lAngleY = 0.0;
                    // The first pitch has no angle output. The second passes "Win" and returns
                    // angles through lAngleX and lAngleY, and only lAngleY is stored.
                    this.MakeExtObj_Pitch(eView.top, lPointLeft_InterPlane1, lPointRight_InterPlane1, false, lSolidBrushGreen, am.mPartTop);
                    // fügt pitches ein, 
                    MakeExtObj_Pitch(eView.top, lPointRight_InterPlane1, lPointLeft_InterPlane1, new doubleObj(lEG_Winkel), false, ref lAngleX, ref lAngleY, lSolidBrushGreen, am.mPartTop);

                    // RL 1 goes to the eaves lists; any other value goes to the ridge lists. A
                    // pitch under 90 is stored with index 0 as it is; a pitch of 90 or more is
                    // stored with index 1 and the pitch minus 90. Example: 120 stores (1, 30,
                    // lAngleY).
                    if (lEG_ReLi == 1)
                    {
                        // links

                        if (lEG_Dachneigung < 90)
                        {
                            // liegt auf EavesL
                            mMachAnglesOnEavesL.Add(new MachineAngle(0, lEG_Dachneigung, lAngleY));
                        }
                        else
                        {
                            // liegt auf EavesR
                            mMachAnglesOnEavesR.Add(new MachineAngle(1, lEG_Dachneigung - 90.0, lAngleY));
                        }
                    }
                    else
                    {
                        // Same split for the ridge lists: under 90 keeps the pitch, otherwise 90
                        // is subtracted.
                        if (lEG_Dachneigung < 90)
                        {
                            // liegt auf RidgeL
                            mMachAnglesOnRidgeL.Add(new MachineAngle(0, lEG_Dachneigung, lAngleY));
                        }
                        else
                        {
                            // liegt auf RidgeR
                            mMachAnglesOnRidgeR.Add(new MachineAngle(1, lEG_Dachneigung - 90.0, lAngleY));
                        }
                    }
                }

		        // When the left cut point lies at smaller model X than the right one, the main
		        // top-view point goes on the left side; otherwise it goes on the right.
		        if(lDiffVec_LeftRight_InterPlane1.X < 0.0)
		        {
			        // --- berechnen des ersten Abgrathakens -----------------------
			        // Bei Abgrat und Auskehlung trifft sich der Sägeschnitt an der Stelle lIntLetzterTopZuschnitt_Predefault_OK24 mit dem Gratzuschnitt Z-Wert
			        if(mHasAbgratung || mHasAuskehlung)
			        {
				        // With a bevel-hook or valley cut, the center upper point is used, and the
				        // pitch marks run from both side points to it.
				        MakeMP_InterPoint_OnTopView(eSides.left, lPointOben_InterPlane1_DrawTop, lTitle, am, lSolidBrushGreen);
				
				        if(!lHasNeigSchnittGrundbalken)
				        {
					        // The Verstich marks appear only when the pitch is not about 90.
					        MakeMP_Verstich_OnTopView(eSides.left, lHochzugDraufsicht, lPoint_Left_InterPlane1_DrawTop, lPointOben_InterPlane1_DrawTop, am, lSolidBrushGreen);
					        MakeMP_Verstich_OnTopView(eSides.right, lHochzugDraufsicht, lPoint_Right_InterPlane1_DrawTop, lPointOben_InterPlane1_DrawTop, am, lSolidBrushGreen);
				        }
			        }
			        else
			        {
				        // Without a bevel-hook or valley cut, the right cut point is used and only
				        // one Verstich mark is drawn, from left to right.
				        MakeMP_InterPoint_OnTopView(eSides.left, lPoint_Right_InterPlane1_DrawTop, lTitle, am, lSolidBrushGreen);
				        if(!lHasNeigSchnittGrundbalken)
				        {
					        MakeMP_Verstich_OnTopView(eSides.left, lHochzugDraufsicht, lPoint_Left_InterPlane1_DrawTop, lPoint_Right_InterPlane1_DrawTop, am, lSolidBrushGreen);
				        }
			        }
		        }
		        else
		        {
			        // Mirrors the left-side case, with the sides of the layout point and of the
			        // first Verstich mark exchanged.
			        if(mHasAbgratung || mHasAuskehlung)
			        {
				        MakeMP_InterPoint_OnTopView(eSides.right, lPointOben_InterPlane1_DrawTop, lTitle, am, lSolidBrushGreen);
				        if(!lHasNeigSchnittGrundbalken)
				        {
					        MakeMP_Verstich_OnTopView(eSides.right, lHochzugDraufsicht, lPoint_Right_InterPlane1_DrawTop, lPointOben_InterPlane1_DrawTop, am, lSolidBrushGreen);
					        MakeMP_Verstich_OnTopView(eSides.left, lHochzugDraufsicht, lPoint_Left_InterPlane1_DrawTop, lPointOben_InterPlane1_DrawTop, am, lSolidBrushGreen);
				        }
			        }
			        else
			        {
				        // Here the left cut point is placed on the right side, and the single
				        // Verstich mark again runs from the left point to the right point.
				        MakeMP_InterPoint_OnTopView(eSides.right, lPoint_Left_InterPlane1_DrawTop, lTitle, am, lSolidBrushGreen);
				        if(!lHasNeigSchnittGrundbalken)
				        {
					        MakeMP_Verstich_OnTopView(eSides.right, lHochzugDraufsicht, lPoint_Left_InterPlane1_DrawTop, lPoint_Right_InterPlane1_DrawTop, am, lSolidBrushGreen);
				        }
			        }
		        }
			
                // zusätzlich die Layoutpunkte von den Schnittpunkten der GratlinieLeft und der GratlinieRight auf die Draufsicht
		        if(mShowAllInterPs)
		        {
					// With mShowAllInterPs set, both side cut points are also labelled " tIL" and
					// " tIR", using the overload that takes an extra false.
					MakeMP_InterPoint_OnTopView(eSides.left, lPoint_Left_InterPlane1_DrawTop, " tIL", am, false, lSolidBrushGreen);
					MakeMP_InterPoint_OnTopView(eSides.right, lPoint_Right_InterPlane1_DrawTop, " tIR", am, false, lSolidBrushGreen);
				}
			}
            catch (Exception ex)
            {
                // The error is logged. Angles already added to the machine-angle lists stay there.
                Globals.AddError(ex);
            }
        }

    }
}

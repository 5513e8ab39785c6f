/*
 * Measures roof areas automatically on top of CmdAutoMeasureBase. The constructor and SetStep1
 * limit display and picking to a set of element codes, and GetMeasurePoints passes the parent of
 * the picked node to the base with four component groups. The overrides then supply the geometry:
 * ComputeMeasureBasicPoints fixes the chord mP1–mP2 and the point mNP, and every
 * AddMeasurePoints_* helper appends points to mPoints relative to that chord. All steps share the
 * current node of mRefTree, since each NODE_SetAsCurrent changes what later NODE_GetAxisPoints and
 * NODE_ParameterGet calls read, so the order of these calls matters. Every method except the
 * constructor catches exceptions, hands them to Globals.AddError and returns normally.
 */
using System;

namespace Beaver.Commands.Measure
{
    /// <summary>
    /// Dachflächen ausmessen
    /// Benutz von CmdAutoMeasureBase
    /// </summary>
    public class CmdAutoMeasure_Roof:CmdAutoMeasureBase
    {
        /// <summary>
        /// Dachfläche auswählen
        /// </summary>
        public CmdAutoMeasure_Roof(MDIParent parent, object sender) : base(parent)
        {
            AktSender = sender;

            // mType 0 selects the roof variant; GetMeasurePoints sets it again, and the wall
            // command uses 1.
            mType = 0;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Dachfl-Sel"); //"Dachfläche Auswählen";
            // SetStep1 runs before the display filter is changed. The filter condition uses ||, so
            // SetShow is only called when AddFilter returns false, and the solid model is rebuilt
            // only when one of the two reports true.
            SetStep1();

            // Filter
            if (mMdiParent.ActiveChildViewBase.mDisplayFilter.AddFilter(1, 80400) || mMdiParent.ActiveChildViewBase.mDisplayFilter.SetShow(1, true))
                mMdiParent.view.UpdateSolidModel(false);
        }

        /// <summary>
        /// 1. Schritt
        /// Setzt Maus für Schritt 1 und leere die Dashboard anzeige
        /// </summary>
        protected override void SetStep1()
        {
            try
            {
                // base.SetStep1 runs before the codes are added, so whatever it does to
                // mPickFilter happens first and the five codes below are added on top.
                base.SetStep1();
                // Pickfilter 
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80400);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80415);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80411);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80410);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(80414);
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// 2. Schritt
        /// Messpunkte generieren
        /// </summary>
        public override void GetMeasurePoints(bool initData)
        {
            try
            {
                // With initData false the picked node is made current first. With initData true
                // the current node stays as the caller left it, and the parent ID below is taken
                // from that node.
                if (!initData)
                    mRefTree.NODE_SetAsCurrent(mPickedID);

                mType = 0;

                // Measures from the parent of the current node; the 4 matches the comIndex cases 0
                // to 3 that AddMeasurePoints handles.
                GetMeasurePoints(mRefTree.NODE_GetParentID(), 4, initData);
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Sortiert die Punkte für die Sehne <br/> 
        /// In mP1 ist der höchste Punkt und in mP2 ist der Tiefste
        /// </summary>
        protected override void ComputeMeasureBasicPoints(BeaverDll.Common.Matrix43 mat)
        {
            try
            {
                // The ±1e16 start values make the first axis point replace both extremes, so with
                // a single timber its rin sets mP1 and mP2 together and rout then moves one of
                // them. If the array is empty, mP1 and mP2 keep their earlier values.
                double dist, distMin = 1e16, distMax = -1e16;
                MCppLink.XYZW rin = new MCppLink.XYZW();
                MCppLink.XYZW rout = new MCppLink.XYZW();

                // Client für Dachfläche
                mRefTree.NODE_ClientParentAsCurrent();
                // Together with the call above, this climbs three levels up the client-parent
                // chain before the axis is read, and mNP becomes the start point of that
                // ancestor's axis.
                mRefTree.NODE_ClientParentAsCurrent();
                mRefTree.NODE_ClientParentAsCurrent();
                mRefTree.NODE_GetAxisPoints(rin, rout);
                mNP = new BeaverDll.Common.VecXY(rin.GetX(), rin.GetY());

                // Nach Max und Min Punkte suchen
                MCppLink.longArrayW al = mRefTree.BOUGH_GetTreeIDArray(mPickedID,
                                                                       80299,
                                                                       80313);
                for (int i = 0; i != al.Count; i++)
                {
                    // Each found node is made current so that NODE_GetAxisPoints reads its own
                    // axis; both ends are then compared through mat.
                    mRefTree.NODE_SetAsCurrent(al.ItemVal(i));
                    mRefTree.NODE_GetAxisPoints(rin, rout);

                    // Only the X of the transformed point counts. mP1 ends as the axis end with
                    // the smallest X in mat's frame and mP2 as the one with the largest, both kept
                    // in model X/Y.
                    dist = mat.MultPoint(new BeaverDll.Common.VecXYZ(rin.GetX(), rin.GetY(), rin.GetZ())).X;
                    if (dist < distMin)
                    {
                        distMin = dist;
                        mP1 = new BeaverDll.Common.VecXY(rin.GetX(), rin.GetY());
                    }
                    if (dist > distMax)
                    {
                        distMax = dist;
                        mP2 = new BeaverDll.Common.VecXY(rin.GetX(), rin.GetY());
                    }

                    dist = mat.MultPoint(new BeaverDll.Common.VecXYZ(rout.GetX(), rout.GetY(), rout.GetZ())).X;
                    if (dist < distMin)
                    {
                        distMin = dist;
                        mP1 = new BeaverDll.Common.VecXY(rout.GetX(), rout.GetY());
                    }
                    if (dist > distMax)
                    {
                        distMax = dist;
                        mP2 = new BeaverDll.Common.VecXY(rout.GetX(), rout.GetY());
                    }
                }

                // OriginPoint ownder coordination
                mP1 = mat.MultPoint2(mP1);
                mP2 = mat.MultPoint2(mP2);

                // In mat's frame both points get Y = 0 and are then mapped back with the inverse,
                // so the chord lies on mat's X axis; local (2, 3) and (9, -1), for example, become
                // (2, 0) and (9, 0). Reassigning mat affects only this method's parameter.
                mP1.Y = mP2.Y = 0;
                mat = BeaverDll.Common.Matrix43.Invert(mat);
                mP1 = mat.MultPoint2(mP1);
                mP2 = mat.MultPoint2(mP2);
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Fügt <paramref name="sourceID"/> gefiltert mit <paramref name="comIndex"/> die Messpunkte hinzu <br/>
        /// berechnet mit <paramref name="mat"/> die Measurpunkte je nach einstellung
        /// </summary>
        protected override void AddMeasurePoints(int sourceID, int comIndex,
                                                 BeaverDll.Common.Matrix43 mat,
                                                 bool isLeft, bool isMiddle, bool isRight)
        {
            try
            {
                // Cases 0 and 1 both use the timber routine and differ only in the codes
                // GetComponents filters by. Case 2 maps edges, case 3 adds purlin crossings, and
                // any other value adds nothing.
                switch (comIndex)
                {
                    // Balken
                    case 0:
                    case 1:
                        AddMeasurePoints_Timbers(GetComponents(sourceID, comIndex), mat, isLeft, isMiddle, isRight);
                        break;

                    // Kantholz
                    case 2:
                        AddMeasurePoints_Edges(GetComponents(sourceID, comIndex));
                        break;

                    case 3:
                        AddMeasureInterPoints_Purlins(GetComponents(sourceID, comIndex), sourceID);
                        break;
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Schneidet die passenden Balken aus 
        /// </summary>
        private MCppLink.longArrayW GetComponents(int sourceID, int comType)
        {
            try
            {
                MCppLink.longArrayW tempAl = new MCppLink.longArrayW();

                // An unknown comType leaves the code list empty, and that empty list is still
                // passed to BOUGH_GetTreeIDArray.
                switch (comType)
                {
                    case 0:
                        tempAl.Add(10006);
                        tempAl.Add(10007);
                        break;

                    case 1:
                        tempAl.Add(10010);
                        break;

                    case 2:
                        tempAl.Add(80301);
                        tempAl.Add(80302);
                        tempAl.Add(80304);
                        break;

                    case 3:
                        tempAl.Add(10008);
                        break;
                }

                return mRefTree.BOUGH_GetTreeIDArray(sourceID, tempAl);
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
                return null;
            }
        }

        /// <summary>
        /// Suscht <paramref name="timbers"/> mit von Typ der Sehne wie <br/>
        /// Und füht in <see cref="mPoints"/> von dem Messpunkt hinzu
        /// </summary>
        private void AddMeasurePoints_Timbers(MCppLink.longArrayW timbers,
                                              BeaverDll.Common.Matrix43 mat,
                                              bool isLeft, bool isMiddle, bool isRight)
        {
            try
            {
                BeaverDll.Common.VecXY inter = null;
                double halfWidth = 0;
                MCppLink.XYZW rin = new MCppLink.XYZW();
                MCppLink.XYZW rout = new MCppLink.XYZW();

                for (int i = 0; i != timbers.Count; i++)
                {
                    mRefTree.NODE_SetAsCurrent(timbers.ItemVal(i));
                    mRefTree.NODE_GetAxisPoints(rin, rout);

                    //Schneide Balken mit der Sehne
                    BeaverDll.Common.VecXY.IntersectionPoint(mP1, mP2,
                                                             new BeaverDll.Common.VecXY(rin.GetX(), rin.GetY()),
                                                             new BeaverDll.Common.VecXY(rout.GetX(), rout.GetY()),
                                                             out inter);

                    // The crossing of the chord mP1–mP2 with the timber axis is the middle point.
                    // isMiddle takes precedence over isLeft and isRight, so when it is set no
                    // offset points are added.
                    if (isMiddle)
                        mPoints.Add(inter);
                    else
                    {
                        // Half of the parameter read with (-1, 1) after this timber was made
                        // current; the offset runs along (M11, M21) of mat. For example, 0.12
                        // gives 0.06, and with M11 = 1 and M21 = 0 the points lie at inter.X ∓
                        // 0.06. With both flags set, each timber adds two points.
                        halfWidth = mRefTree.NODE_ParameterGet(-1, 1) * 0.5;
                        if (isLeft)
                            mPoints.Add(new BeaverDll.Common.VecXY(inter.X - mat.M11 * halfWidth, inter.Y - mat.M21 * halfWidth));
                        if (isRight)
                            mPoints.Add(new BeaverDll.Common.VecXY(inter.X + mat.M11 * halfWidth, inter.Y + mat.M21 * halfWidth));
                    }
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }
        /// <summary>
        /// Fügt alle <paramref name="edges"/> zu <see cref="mPoints"/> hinzu
        /// </summary>
        private void AddMeasurePoints_Edges(MCppLink.longArrayW edges)
        {
            try
            {
                MCppLink.XYZW rin = new MCppLink.XYZW();
                MCppLink.XYZW rout = new MCppLink.XYZW();

                for (int i = 0; i != edges.Count; i++)
                {
                    // Both axis ends of each edge pass through SounderPoint with the chord
                    // mP1–mP2, so each edge adds two points.
                    mRefTree.NODE_SetAsCurrent(edges.ItemVal(i));
                    mRefTree.NODE_GetAxisPoints(rin, rout);

                    // Spiegeln auf der Linie
                    mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(new BeaverDll.Common.VecXY(rin.GetX(), rin.GetY()), mP1, mP2));
                    mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(new BeaverDll.Common.VecXY(rout.GetX(), rout.GetY()), mP1, mP2));
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }
        /// <summary>
        /// Fügt Schnittpunkte von <paramref name="purlins"/> mit den Rofters von Echte Pfetten zu <see cref="mPoints"/> hinzu
        /// </summary>
        private void AddMeasureInterPoints_Purlins(MCppLink.longArrayW purlins, int sourceID)
        {
            try
            {
                BeaverDll.Common.VecXY rin, rout, inter;
                double angle;
                BeaverDll.Common.VecXY rp00 = new BeaverDll.Common.VecXY();
                BeaverDll.Common.VecXY rp01 = new BeaverDll.Common.VecXY();
                BeaverDll.Common.VecXY rp10 = new BeaverDll.Common.VecXY();
                BeaverDll.Common.VecXY rp11 = new BeaverDll.Common.VecXY();
                MCppLink.XYZW rinXYZW = new MCppLink.XYZW();
                MCppLink.XYZW routXYZW = new MCppLink.XYZW();
                // The crossing elements are fetched once from sourceID by three codes before the
                // purlin loop and are reused for every purlin.
                MCppLink.longArrayW al = new MCppLink.longArrayW();
                al.Add(80306);
                al.Add(80307);
                al.Add(80308);
                al = mRefTree.BOUGH_GetTreeIDArray(sourceID, al);
                

                for (int i = 0; i != purlins.Count; i++)
                {
                    mRefTree.NODE_SetAsCurrent(purlins.ItemVal(i));
                    mRefTree.NODE_GetAxisPoints(rinXYZW, routXYZW);
                    rin = new BeaverDll.Common.VecXY(rinXYZW.GetX(), rinXYZW.GetY());
                    rout = new BeaverDll.Common.VecXY(routXYZW.GetX(), routXYZW.GetY());
                    // Half of the purlin's WY parameter is the offset: rp00–rp01 and rp10–rp11 are
                    // the purlin axis moved by +angle and by -angle, one line on each side.
                    angle = mRefTree.NODE_ParameterGet("WY").dVal / 2;

                    BeaverDll.Common.VecXY.LineMoveParallel(rin, rout, angle, ref rp00, ref rp01);
                    BeaverDll.Common.VecXY.LineMoveParallel(rin, rout, -angle, ref rp10, ref rp11);

                    // The inner loop overwrites rin and rout with each crossing element's axis;
                    // this does not affect the offset lines, which were computed above.
                    for (int j = 0; j != al.Count; j++)
                    {
                        mRefTree.NODE_SetAsCurrent(al.ItemVal(j));
                        mRefTree.NODE_GetAxisPoints(rinXYZW, routXYZW);
                        rin = new BeaverDll.Common.VecXY(rinXYZW.GetX(), rinXYZW.GetY());
                        rout = new BeaverDll.Common.VecXY(routXYZW.GetX(), routXYZW.GetY());

                        BeaverDll.Common.VecXY.IntersectionPoint(rp00, rp01, rin, rout, out inter);
                        // The dot product of inter-rin and inter-rout is negative only when inter
                        // lies strictly between rin and rout. With rin (0,0) and rout (4,0), inter
                        // (1,0) gives -3 (inside) and inter (5,0) gives 5 (outside). A hit on the
                        // first side skips the second, so each pair adds at most one point.
                        if (BeaverDll.Common.VecXY.Dot(inter - rin, inter - rout) < 0)
                        {
                            mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(inter, mP1, mP2));
                            continue;
                        }

                        BeaverDll.Common.VecXY.IntersectionPoint(rp10, rp11, rin, rout, out inter);
                        if (BeaverDll.Common.VecXY.Dot(inter - rin, inter - rout) < 0)
                            mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(inter, mP1, mP2));
                    }
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }
    }
}

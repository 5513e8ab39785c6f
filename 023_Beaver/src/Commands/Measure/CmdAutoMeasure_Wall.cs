/*
 * Measures a wall using the same base pattern as the roof command. The constructor and SetStep1
 * limit picking to eight element codes, and GetMeasurePoints moves to a node with machine number
 * 41010 when one exists, then passes a source to the base with two component groups.
 * ComputeMeasureBasicPoints takes the chord mP1–mP2 from the axis of the current node.
 * AddMeasurePoints maps either aperture ends or the ends of other group-1 components onto that
 * chord and adds them to mPoints. Every NODE_SetAsCurrent changes what later tree reads return,
 * and exceptions are logged with Globals.AddError rather than rethrown.
 */
using System;

namespace Beaver.Commands.Measure
{
    /// <summary>
    /// Wand ausmessen
    /// Benutz von CmdAutoMeasureBase
    /// </summary>
    public class CmdAutoMeasure_Wall:CmdAutoMeasureBase
    {
        public CmdAutoMeasure_Wall(MDIParent parent) : base(parent)
        {
            // mType 1 selects this variant; unlike the roof command, no display filter is changed
            // here.
            mType = 1;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("Wan-Sel");
            SetStep1();
        }

        /// <summary>
        /// 1. Schritt
        /// Setzt Maus für Schritt 1 und leere die Dashboard anzeige
        /// </summary>
        protected override void SetStep1()
        {
            try
            {
                // The base step runs first, and the eight codes are then added on top of whatever
                // it left in mPickFilter.
                base.SetStep1();
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(41010);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40006);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40004);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40003);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40001);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40002);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40007);
                mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(40008);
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
                if (!initData)
                    mRefTree.NODE_SetAsCurrent(mPickedID);

                mType = 1;
                // The machine number of the current node decides the route. With initData true,
                // this is whatever node the caller made current, not necessarily mPickedID.
                int type = mRefTree.NODE_GetMachineNumber();

                // Wenn Komponente nicht Rahmen, wird Parent für Rahmen gesucht
                if (type != 41010)
                {
                    // When the node is not itself of number 41010, a parent of that number
                    // replaces mPickedID and becomes current; -1 means no such parent was found
                    // and mPickedID stays unchanged.
                    int move = mRefTree.NODE_FindParent(mPickedID, 41010);
                    if (move != -1)
                    {
                        mPickedID = move;
                        type = 41010;
                        mRefTree.NODE_SetAsCurrent(mPickedID);
                    }
                }

                // Without such a parent, the source is the ID returned by
                // NODE_ClientParentAsCurrent, which also moves the current node. The 2 matches the
                // comIndex cases 0 and 1.
                if (type == 41010)
                    GetMeasurePoints(mPickedID, 2, initData);
                else
                    GetMeasurePoints(mRefTree.NODE_ClientParentAsCurrent(), 2, initData);
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Berechnet <see cref="mP1"/>, <see cref="mP2"/> <br/>
        /// Und <see cref="mNP"/> wenn Ausschnitt Ausgemessen wird
        /// </summary>
        protected override void ComputeMeasureBasicPoints(BeaverDll.Common.Matrix43 mat)
        {
            try
            {
                MCppLink.XYZW rin = new MCppLink.XYZW();
                MCppLink.XYZW rout = new MCppLink.XYZW();

                // Reads the axis of whatever node is current on entry. mNP and mP1 refer to the
                // same VecXY instance, so changing one changes the other.
                mRefTree.NODE_GetAxisPoints(rin, rout);
                mNP = mP1 = new BeaverDll.Common.VecXY(rin.GetX(), rin.GetY());
                mP2 = new BeaverDll.Common.VecXY(rout.GetX(), rout.GetY());
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Fügt <paramref name="sourceID"/> gefiltert mit <paramref name="comIndex"/> die Messpunkte hinzu <br/>
        /// berechnet mit <paramref name="mat"/> die Measurpunkte (<see cref="AddMeasurePoints_Apertures"/>)<br/>
        /// je nach einstellung
        /// </summary>
        protected override void AddMeasurePoints(int sourceID, int comIndex, BeaverDll.Common.Matrix43 mat, bool isLeft, bool isMiddle, bool isRight)
        {
            try
            {
                // comIndex 0 handles apertures and 1 handles the wall components; any other value
                // adds nothing.
                switch (comIndex)
                {
                    // Ausschnitte
                    case 0:
                        AddMeasurePoints_Apertures(GetComponents(sourceID, comIndex));
                        break;

                    // Wand
                    case 1:
                        AddMeasurePoints_WallEdges(GetComponents(sourceID, comIndex));
                        break;
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        private MCppLink.longArrayW GetComponents(int sourceID, int comType)
        {
            try
            {
                MCppLink.longArrayW tempAl = new MCppLink.longArrayW();

                switch (comType)
                {
                    case 0:
                        tempAl.Add(30002);
                        tempAl.Add(30003);
                        break;

                    case 1:
                        // Group 1 ignores tempAl: it finds the parent of sourceID with number
                        // 80002, queries from there with 41010 passed twice, and returns directly.
                        // Other unknown comType values query with an empty list.
                        int wall = mRefTree.NODE_FindParent(sourceID, 80002);

                        return mRefTree.BOUGH_GetTreeIDArray(wall, 41010, 41010);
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
        /// Jede Komponente in <paramref name="apertures"/> wird durchgegang <br/>
        /// der Anfangs und Endpunkt wird gespiegelt auf der Linie <see cref="mP1"/> - <see cref="mP2"/> <br/>
        /// Dannach wird der Ergebnis den <see cref="mPoints"/> hinzugefügt
        /// </summary>
        private void AddMeasurePoints_Apertures(MCppLink.longArrayW apertures)
        {
            try
            {
                MCppLink.Matrix43W tempMatrix;
                BeaverDll.Common.VecXY start, end;
                for (int i = 0; i != apertures.Count; i++)
                {
                    mRefTree.NODE_SetAsCurrent(apertures.ItemVal(i));
                    // The start is the translation part of the matrix (Get41, Get42), and the end
                    // lies along (Get11, Get12) at a distance of parameter 0. For example, start
                    // (1, 2), direction (1, 0) and parameter 0.9 give end (1.9, 2).
                    tempMatrix = mRefTree.NODE_GetCurrentMatrix();

                    // Anfangs und Endpunkt der Ausschnitt wird neu bestimmt
                    start = new BeaverDll.Common.VecXY(tempMatrix.Get41(), tempMatrix.Get42());
                    end = start + new BeaverDll.Common.VecXY(tempMatrix.Get11(), tempMatrix.Get12()) * mRefTree.NODE_ParameterGet(0).dVal;

                    // Spiegeln auf der Linie
                    mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(start, mP1, mP2));
                    mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(end, mP1, mP2));
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }

        /// <summary>
        /// Jede Komponente in <paramref name="walls"/> wird durchgegang <br/>
        /// wenn Anfangs oder Endpunkt auf der Linie <see cref="mP1"/> - <see cref="mP2"/> liegt, <br/>
        /// oder auf der Linie 'move' -> ist die seite in einer gewissen Range:<br/>
        /// wird der Punkt im <see cref="mPoints"/> hinzugefügt
        /// </summary>
        private void AddMeasurePoints_WallEdges(MCppLink.longArrayW walls)
        {
            try
            {
                MCppLink.Matrix43W tempMatrix;
                BeaverDll.Common.VecXY start, end;

                BeaverDll.Common.VecXY rin = new BeaverDll.Common.VecXY();
                BeaverDll.Common.VecXY rout = new BeaverDll.Common.VecXY();
                // rin–rout is the chord shifted by minus the parameter (-1, 1) of the node that is
                // current on entry, so each end below is tested against the chord and against this
                // shifted copy.
                BeaverDll.Common.VecXY.LineMoveParallel(mP1, mP2, -mRefTree.NODE_ParameterGet(-1, 1), ref rin, ref rout);

                for (int i = 0; i != walls.Count; i++)
                {
                    // Nicht auf sich selber prüfen
                    if (walls.ItemVal(i) == mPickedID)
                        continue;

                    mRefTree.NODE_SetAsCurrent(walls.ItemVal(i));
                    tempMatrix = mRefTree.NODE_GetCurrentMatrix();
                    start = new BeaverDll.Common.VecXY(tempMatrix.Get41(), tempMatrix.Get42());
                    // The end uses the parameter (-1, 0) of the component just made current, while
                    // the shift below uses its parameter (-1, 1).
                    end = start + new BeaverDll.Common.VecXY(tempMatrix.Get11(), tempMatrix.Get12()) * mRefTree.NODE_ParameterGet(-1, 0);

                    // Punkte setzen
                    if (BeaverDll.Common.VecXY.bPointOnLine(start, mP1, mP2, 0.1) || BeaverDll.Common.VecXY.bPointOnLine(start, rin, rout, 0.1))
                        mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(start, mP1, mP2));
                    // An end counts when it lies within 0.1 of the chord or of its shifted copy,
                    // and it is then mapped with SounderPoint onto mP1–mP2.
                    if (BeaverDll.Common.VecXY.bPointOnLine(end, mP1, mP2, 0.1) || BeaverDll.Common.VecXY.bPointOnLine(end, rin, rout, 0.1))
                        mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(end, mP1, mP2));
                    // The component's own line is moved by minus its parameter (-1, 1), writing
                    // back into start and end. The moved ends are tested in the same way, so each
                    // component can add up to four points.
                    BeaverDll.Common.VecXY.LineMoveParallel(start, end, -mRefTree.NODE_ParameterGet(-1, 1), ref start, ref end);
                    if (BeaverDll.Common.VecXY.bPointOnLine(start, mP1, mP2, 0.1) || BeaverDll.Common.VecXY.bPointOnLine(start, rin, rout, 0.1))
                        mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(start, mP1, mP2));
                    if (BeaverDll.Common.VecXY.bPointOnLine(end, mP1, mP2, 0.1) || BeaverDll.Common.VecXY.bPointOnLine(end, rin, rout, 0.1))
                        mPoints.Add(BeaverDll.Common.VecXY.SounderPoint(end, mP1, mP2));
                }
            }
            catch (Exception e1)
            {
                BeaverDll.Common.Globals.AddError(e1);
            }
        }
    }
}

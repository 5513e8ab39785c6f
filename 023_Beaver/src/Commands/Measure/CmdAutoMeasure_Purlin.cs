/*
 * Specializes the auto measuring command for an element picked under pick filter 10008, with mType
 * 2 selecting its configuration file. The picked node's axis becomes the base line, and two
 * component types contribute points: type 0 nodes collected under the 80004 parent and type 1
 * nodes under the 80002 parent. Each helper makes every candidate node current in turn, intersects
 * its axis with the base line and adds offset points according to the left, middle and right
 * flags.
 */
using System;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using MCppLink;

namespace Beaver.Commands.Measure
{
    public class CmdAutoMeasure_Purlin : CmdAutoMeasureBase
    {
        #region - Constructor

        //------------------------------------------------------
        // Kostuktor
        public CmdAutoMeasure_Purlin(Beaver.MDIParent parent) : base(parent)
        {
            mType = 2;
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("PfetteAuswaehlen");
            // Entered only here, once mType and the step 1 prompt are set, because the base
            // constructor does not start step 1.
            SetStep1();
        }
        //------------------------------------------------------

        #endregion

        #region - Uberladung

        //------------------------------------------------------
        // Gehe Schritt 1
        protected override void SetStep1()
        {
            base.SetStep1();
            // The base SetStep1 has just installed an empty filter; it is then limited to the
            // single pickable type.
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Clear();
            mMdiParent.D3DModelCache.mParameter.mPickFilter.Add(10008);
        }
        //------------------------------------------------------
        // Überschreibe GetMeasurePoints(bool initData)

        /// <summary>
        /// Berechnet der Messpunk aus einer Pfette 
        /// </summary>
        /// <param name="initData">lade die Konfiguration und die Grundmesspunkte neu</param>
        public override void GetMeasurePoints(bool initData)
        {
            // The helpers leave the last processed component node current, while the base method
            // reads the current node's matrix, so the picked node is reselected. With initData
            // true, SetStep2 has just made it current.
            if (!initData)
                mRefTree.NODE_SetAsCurrent(mPickedID);
            // Two component types, so flags up to index 9 of each row are read.
            base.GetMeasurePoints(mPickedID, 2, initData);
        }
        //------------------------------------------------------
        // Berechne die Grundmesspunkt
        protected override void ComputeMeasureBasicPoints(Matrix43 mat)
        {
            XYZW pt1 = new XYZW(), pt2 = new XYZW();
            // Reads the current node, which is the picked one; the start of its axis also serves
            // as the zero point.
            mRefTree.NODE_GetAxisPoints(pt1, pt2);
            mNP = mP1 = new VecXY(pt1);
            mP2 = new VecXY(pt2);
        }
        //------------------------------------------------------
        // Hinzufuege weitere Messpunkte
        protected override void AddMeasurePoints(int sourceID, int comIndex, Matrix43 mat, bool isLeft,
                                                 bool isMiddle, bool isRight)
        {
            // Index 0 goes to the first helper and every other index to the second.
            if (comIndex == 0)
                AddMeasurePoints_Rafters(GetComponents(sourceID, 0), mat, isLeft, isMiddle, isRight);
            else
                AddMeasurePoints_Walls(GetComponents(sourceID, 1), mat, isLeft, isMiddle, isRight);
        }
        //------------------------------------------------------

        #endregion

        #region - Helper

        //------------------------------------------------------
        // Zurückgbe den Pfetten
        private longArrayW GetComponents(int sourceID, int comType)
        {
            // Finds the parent of the given type above sourceID and collects tree IDs below it,
            // filtered by the two given type numbers.
            if (comType == 0)
                return mRefTree.BOUGH_GetTreeIDArray(mRefTree.NODE_FindParent(sourceID, 80004), 10006, 10007);
            else
                return mRefTree.BOUGH_GetTreeIDArray(mRefTree.NODE_FindParent(sourceID, 80002), 41010, 41010);
        }
        //------------------------------------------------------
        // Hinzufuege weitere messpunkten(Sparren)
        private void AddMeasurePoints_Rafters(longArrayW timbers, Matrix43 mat, bool isLeft, bool isMiddle, bool isRight)
        {
            VecXY pt;
            XYZW pt1 = new XYZW(), pt2 = new XYZW();
            // A node counts only if the XY intersection of its axis with the base line lies on
            // both segments within 0.1. When isMiddle is set, left and right are ignored.
            // Otherwise the offsets are half the node's parameter (-1, 1) along mat's first
            // column: pt (100, 0), M11 1, M21 0 and a parameter of 40 give left (80, 0) and right
            // (120, 0).
            for (Int32 i = 0; i != timbers.Count; i++)
            {
                mRefTree.NODE_SetAsCurrent(timbers.ItemVal(i));
                mRefTree.NODE_GetAxisPoints(pt1, pt2);
                VecXY.IntersectionPoint(mP1, mP2, new VecXY(pt1.GetX(), pt1.GetY()), new VecXY(pt2.GetX(), pt2.GetY()), out pt);
                if (pt != null && VecXY.IsIPointOnLine(pt, new VecXY(pt1), new VecXY(pt2), 0.1) && VecXY.IsIPointOnLine(pt, mP1, mP2, 0.1))
                {
                    if (isMiddle)
                    {
                        mPoints.Add(pt);
                    }
                    else
                    {
                        Double w = mRefTree.NODE_ParameterGet(-1, 1) * 0.5;
                        if (isLeft)
                            mPoints.Add(new VecXY(pt.X - mat.M11 * w, pt.Y - mat.M21 * w));
                        if (isRight)
                            mPoints.Add(new VecXY(pt.X + mat.M11 * w, pt.Y + mat.M21 * w));
                    }
                }
            }
        }
        //------------------------------------------------------
        // Hinzufuege weitere messpunkten(Pfosten)
        private void AddMeasurePoints_Walls(longArrayW timbers, Matrix43 mat, bool isLeft, bool isMiddle, bool isRight)
        {
            VecXY pt;
            Matrix43W m;
            Int32 f;
            Double w;
            XYZW pt1 = new XYZW(), pt2 = new XYZW();
            for (Int32 i = 0; i != timbers.Count; i++)
            {
                mRefTree.NODE_SetAsCurrent(timbers.ItemVal(i));
                mRefTree.NODE_GetAxisPoints(pt1, pt2);
                VecXY.IntersectionPoint(mP1, mP2, new VecXY(pt1.GetX(), pt1.GetY()), new VecXY(pt2.GetX(), pt2.GetY()), out pt);
                if (pt != null && VecXY.IsIPointOnLine(pt, new VecXY(pt1), new VecXY(pt2), 0.1) && VecXY.IsIPointOnLine(pt, mP1, mP2, 0.1))
                {
                    m = mRefTree.NODE_GetCurrentMatrix();
                    // f is the sign of the dot product of the node's second matrix row with mat's
                    // first column, so offsets run toward the side the node faces. An f of 0
                    // (perpendicular) collapses all points onto pt, and the sorter then drops the
                    // duplicates.
                    f = Math.Sign(VecXY.Dot(new VecXY(m.Get21(), m.Get22()), new VecXY(mat.M11, mat.M21)));
                    w = mRefTree.NODE_ParameterGet(-1, 1);
                    // Here all three flags apply independently: right is the intersection, middle
                    // is offset by half the parameter and left by the full parameter. With w 60, f
                    // -1, M11 1 and M21 0, left is at x-60 and middle at x-30.
                    if (isLeft)
                        mPoints.Add(new VecXY(pt.X + mat.M11 * w * f, pt.Y + mat.M21 * w * f));
                    if (isMiddle)
                        mPoints.Add(new VecXY(pt.X + mat.M11 * w * 0.5 * f, pt.Y + mat.M21 * w * 0.5 * f));
                    if (isRight)
                        mPoints.Add(pt);
                }
            }
        }
        //------------------------------------------------------

        #endregion
    }
}

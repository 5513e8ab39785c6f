/*
 * Derives dimension anchor points for one dormer from a 2D partial view. The constructor stores
 * the view, the NC tree, the dormer's tree ID and the view side, then runs getInformations at
 * once, so every public field is filled during construction and only read afterwards.
 * getInformations first takes the overall box of the drawing objects and sums two Z movements from
 * the tree. It then walks each 2D object and, by its filter number, treats it as a rafter,
 * opening, purlin, rafter edge piece or wall. Most coordinates are turned into view values by
 * dividing by mMasure and adding the transform origin, and the rafter and purlin point lists are
 * finally ordered by X through SortVecXYLis.
 */
using System;
using System.Collections.Generic;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.MeasureUtils;

namespace Beaver
{
    /// <summary>
    /// Fields that no object matches keep their defaults, and the wall branch tests StartPntWall
    /// against null to find its first match.
    /// </summary>
    public class DormerMeasure
    {
        /// <summary>
        /// Partial view whose 2D objects, scale mMasure and transform supply every coordinate used
        /// here.
        /// </summary>
        private D2DPartialGraphics mPartial;
        private MeasureFormatPara mPara;
        private NCTreeStructW mNcTree;
        /// <summary>
        /// Tree ID of the dormer; the rafter and wall ID lists and both Z movements are looked up
        /// relative to it.
        /// </summary>
        private int mActiveDormerID;
        /// <summary>
        /// Picks the side-dependent rules; the rafter-point and wall branches act only for front
        /// and left, so other sides leave those fields unset.
        /// </summary>
        private PartialSide mPartSide;

        /// <summary>
        /// Start/End give a purlin kind's horizontal extent, and Bottom/Top give its vertical
        /// extent at the overall Left. Start/End stay unset when the first rafter has machine
        /// number 80410.
        /// </summary>
        public VecXY StartRidgePurlin;
        public VecXY EndRidgePurlin;
        public VecXY BottomRidgePurlin;
        public VecXY TopRidgePurlin;

        public VecXY StartPurlin;
        public VecXY EndPurlin;
        public VecXY BottomPurlin;
        public VecXY TopPurlin;

        public VecXY StartInfPurlin;
        public VecXY EndInfPurlin;
        public VecXY BottomInfPurlin;
        public VecXY TopInfPurlin;

        /// <summary>
        /// Left and right X of every purlin on the overall Bottom line, two points per purlin,
        /// sorted by X after the scan.
        /// </summary>
        public List<VecXY> PurlinPntsBottom = new List<VecXY>();

        /// <summary>
        /// OpenPnts holds each opening's X extent on the overall Bottom, and OpenPntsSide holds its
        /// Y extent on the overall Left, two points per opening in scan order.
        /// </summary>
        public List<VecXY> OpenPnts = new List<VecXY>();
        public List<VecXY> OpenPntsSide = new List<VecXY>();

        /// <summary>
        /// Rafter corners from the rafter branch: RafterLeft is a lower-left corner, RafterTop an
        /// upper-right corner and RafterRight a lower-right foot.
        /// </summary>
        public VecXY RafterLeft;
        public VecXY RafterTop;
        public VecXY RafterRight;
        public List<VecXY> RafterPnts = new List<VecXY>();

        /// <summary>
        /// Foot points of the first measured wall, both on that wall's lowest Y.
        /// </summary>
        public VecXY StartPntWall;
        public VecXY EndPntWall;

        /// <summary>
        /// Box of all 2D objects in view coordinates; several point fields reuse Bottom, Top and
        /// Left as a shared baseline.
        /// </summary>
        public double Left;
        public double Right;
        public double Bottom;
        public double Top;
        /// <summary>
        /// Sum of the Z movements of the two ancestor nodes looked up with 80002 and 80001.
        /// </summary>
        public double Hq;

        /// <summary>
        /// Standart Konstruktor: Informationen holen, um das Masse zu setzen
        /// </summary>
        public DormerMeasure(D2DPartialGraphics partial, MeasureFormatPara para, NCTreeStructW ncTree, int activeDormerID, PartialSide partSide)
        {
            mPartial = partial;
            mPara = para;
            mNcTree = ncTree;
            mActiveDormerID = activeDormerID;
            mPartSide = partSide;
            // Must come last, since it reads the fields assigned above.
            getInformations();
        }

        /// <summary>
        /// Informationen aus NC holen
        /// </summary>
        private void getInformations()
        {
            try
            {
                // With no objects, every field keeps its default and the lists stay empty.
                if (mPartial.mObjs2D.Count == 0)
                    return;

                RectangleXY rectangle = mPartial.mObjs2D.GetBox();

                // NULLPUNKT ANPASSEN
                Left = rectangle.Left / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X; ;
                Right = rectangle.Right / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X; ;
                Bottom = rectangle.Bottom / mPartial.mMasure + mPartial.transMatrix.GetOrigin().Y; ;
                Top = rectangle.Top / mPartial.mMasure + mPartial.transMatrix.GetOrigin().Y;

                // Each NODE_MovementGet(0) follows its own NODE_SetAsCurrent, so each pair must
                // stay together for the Z value to belong to the node just selected.
                mNcTree.NODE_SetAsCurrent(mNcTree.NODE_FindParent(mActiveDormerID, 80002));

                MovementW move = mNcTree.NODE_MovementGet(0);

                mNcTree.NODE_SetAsCurrent(mNcTree.NODE_FindParent(mActiveDormerID, 80001));

                MovementW moveWaterstraight = mNcTree.NODE_MovementGet(0);
                // Example: dValZ values of 300 and 50 give Hq = 350.
                Hq = moveWaterstraight.dValZ + move.dValZ;

                // Tree IDs under the dormer in the 80399 to 80450 range. Their count (1, 2 or 3)
                // picks the rafter rules below, and their order drives every IndexOf and ItemVal
                // test.
                longArrayW parRafter = mNcTree.BOUGH_GetTreeIDArray(mActiveDormerID, 80399, 80450);

                // Wall IDs with filter 41010; when there are exactly three, only the wall whose
                // parent is the middle entry is measured.
                longArrayW parWalls = mNcTree.BOUGH_GetTreeIDArray(mActiveDormerID, 41010, 41010);
                // Set when a rafter with filter 80410 is seen among three rafters, so rafters met
                // after it no longer overwrite RafterLeft and RafterTop.
                bool firstRafter = false;
                
                for (int i = 0; i < mPartial.Objs2D.Count; i++)
                {
                    Obj2D obj = mPartial.Objs2D[i];
                    

                    // Objects with filters 80400 to 80449 end here; those not under this dormer
                    // are skipped rather than passed to the other branches.
                    if (obj.mFilterNumber > 80399 && obj.mFilterNumber < 80450)
                    {
                        if (parRafter.Contains(obj.treeID))
                        {
                            RectangleXY rafterRectangle = obj.GetBox();
                            // Rafter boxes are mapped with mTransMatrix directly, not with the
                            // divide-by-mMasure-plus-origin step used for the other objects.
                            rafterRectangle.trans(mPartial.mTransMatrix);
                            
                            double left = rafterRectangle.Left;
                            double right = rafterRectangle.Right;
                            double top = rafterRectangle.Top;
                            double bottom = rafterRectangle.Bottom;

                            // One rafter: its lower-left and upper-right corners, on any side.
                            if (parRafter.Count == 1)
                            {
                                RafterLeft = new VecXY(left, bottom);
                                RafterTop = new VecXY(right, top);
                            }
                            else if (parRafter.Count == 2)
                            {
                                // Two rafters: on the front side, index 0 gives the left and top
                                // corners and index 1 the right foot; other sides set nothing.
                                int test = parRafter.IndexOf(obj.treeID);
                                if (mPartSide == PartialSide.front)
                                {
                                    if (test == 0)
                                    {
                                        RafterLeft = new VecXY(left, bottom);
                                        RafterTop = new VecXY(right, top);
                                    }
                                    else if (test == 1)
                                    {
                                        RafterRight = new VecXY(right, bottom);
                                    }
                                }
                            }
                            else if (parRafter.Count == 3)
                            {
                                // Three rafters: the 80410 rafter always sets left and top.
                                // Otherwise the front side uses indices 1 and 2, and the left side
                                // uses index 0.
                                if (obj.filterNumber == 80410)
                                {
                                    RafterLeft = new VecXY(left, bottom);
                                    RafterTop = new VecXY(right, top);
                                    firstRafter = true;
                                }
                                else
                                {
                                    if (!firstRafter)
                                    {
                                        int test = parRafter.IndexOf(obj.treeID);
                                        if (mPartSide == PartialSide.front)
                                        {
                                            if (test == 1)
                                            {
                                                RafterLeft = new VecXY(left, bottom);
                                                RafterTop = new VecXY(right, top);
                                            }
                                            else if (test == 2)
                                            {
                                                RafterRight = new VecXY(right, bottom);
                                            }
                                        }
                                        else if (mPartSide == PartialSide.left)
                                        {
                                            if (test == 0)
                                            {
                                                RafterLeft = new VecXY(left, bottom);
                                                RafterTop = new VecXY(right, top);
                                            }
                                        }
                                    }
                                    
                                }

                            }
                        }
                    }
                    else
                    {
                        // Other objects take their Y range from their drawing lines; objects
                        // without lines are skipped in all branches below.
                        List<LineXY> lises = obj.GetDrawingLines();

                        if (lises != null && lises.Count != 0)
                        {
                            // Both extremes start from the first line's P1 and then widen with
                            // both endpoints of every line, so no sentinel value is needed.
                            double top = lises[0].mP1.Y;
                            double bottom = lises[0].mP1.Y;

                            double left = 0;
                            double right = 0;

                            foreach (LineXY lin in lises)
                            {
                                if (top < lin.mP1.Y)
                                    top = lin.mP1.Y;
                                if (top < lin.mP2.Y)
                                    top = lin.mP2.Y;

                                if (bottom > lin.mP1.Y)
                                    bottom = lin.mP1.Y;
                                if (bottom > lin.mP2.Y)
                                    bottom = lin.mP2.Y;
                            }

                            // Only Y is converted here; each branch below takes X from the
                            // object's box itself.
                            top = top / mPartial.mMasure + mPartial.transMatrix.GetOrigin().Y;
                            bottom = bottom / mPartial.mMasure + mPartial.transMatrix.GetOrigin().Y;


                            // Filters 30002 and 30003 are treated as openings.
                            if (obj.mFilterNumber == 30002 || obj.mFilterNumber == 30003)
                            {
                                RectangleXY rafterRectangle = obj.GetBox();

                                left = rafterRectangle.Left / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;
                                right = rafterRectangle.Right / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;

                                // The overall Bottom and Left are used instead of the object's
                                // own, so all openings share one baseline.
                                OpenPnts.Add(new VecXY(left, Bottom));
                                OpenPnts.Add(new VecXY(right, Bottom));

                                OpenPntsSide.Add(new VecXY(Left, bottom));
                                OpenPntsSide.Add(new VecXY(Left, top));
                            }
                            else if (obj.mFilterNumber == 10008)
                            {
                                // With exactly one rafter, purlins add no points at all.
                                if (parRafter.Count != 1)
                                {
                                    // Makes the purlin's direct parent current to read its name;
                                    // this moves the current node away from the one chosen for the
                                    // Z movements.
                                    mNcTree.NODE_SetAsCurrent(mNcTree.NODE_GetParentID(obj.mTreeID, 1));

                                    string sName = mNcTree.NODE_GetName();

                                    RectangleXY rectanglePurlin = obj.GetBox();

                                    left = rectanglePurlin.Left / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;
                                    right = rectanglePurlin.Right / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;

                                    // Other names set no named fields but still add to
                                    // PurlinPntsBottom.
                                    switch (sName)
                                    {
                                        case "RidgePurlin":
                                            // Ridge purlins are placed on the overall Top, the
                                            // other kinds on Bottom; the vertical pair below is
                                            // set whatever the first rafter is.
                                            if (mNcTree.NODE_GetMachineNumber(parRafter.ItemVal(0)) != 80410)
                                            {
                                                StartRidgePurlin = new VecXY(left, Top);
                                                EndRidgePurlin = new VecXY(right, Top);
                                            }
                                                BottomRidgePurlin = new VecXY(Left, bottom);
                                                TopRidgePurlin = new VecXY(Left, top);
                                            break;
                                        case "Purlin":
                                            if (mNcTree.NODE_GetMachineNumber(parRafter.ItemVal(0)) != 80410)
                                            {
                                                StartPurlin = new VecXY(left, Bottom);
                                                EndPurlin = new VecXY(right, Bottom);
                                            }
                                                BottomPurlin = new VecXY(Left, bottom);
                                                TopPurlin = new VecXY(Left, top);
                                            break;
                                        case "InfPurlin":
                                            if (mNcTree.NODE_GetMachineNumber(parRafter.ItemVal(0)) != 80410)
                                            {
                                                StartInfPurlin = new VecXY(left, Bottom);
                                                EndInfPurlin = new VecXY(right, Bottom);
                                            }
                                                BottomInfPurlin = new VecXY(Left, bottom);
                                                TopInfPurlin = new VecXY(Left, top);
                                            break;
                                    }

                                    // Added for every purlin, whatever its name.
                                    PurlinPntsBottom.Add(new VecXY(left, Bottom));
                                    PurlinPntsBottom.Add(new VecXY(right, Bottom));
                                }
                            }
                            else if (obj.mFilterNumber == 10006 || obj.mFilterNumber == 10007)
                            {
                                RectangleXY rafterRectangle = obj.GetBox();

                                left = rafterRectangle.Left / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;
                                right = rafterRectangle.Right / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;

                                // A 10007 object on the front side meets neither condition and
                                // adds nothing.
                                if(mPartSide == PartialSide.front && obj.mFilterNumber == 10006)
                                {
                                    // With three rafters, only pieces whose grandparent's first
                                    // rafter ID is parRafter[0] are kept.
                                    if (parRafter.Count == 3)
                                    {
                                        int rafterOrBottom = mNcTree.NODE_GetParentID(obj.treeID, 2);
                                        int first = mNcTree.BOUGH_GetTreeIDArray(rafterOrBottom, 80399, 80450).ItemVal(0);
                                        if (parRafter.IndexOf(first) != 0)
                                            continue;
                                    }
                                    // A corner is added only if Contains finds no equal point yet,
                                    // so shared corners of adjacent pieces are not repeated.
                                    if (!RafterPnts.Contains(new VecXY(left, bottom)))
                                        RafterPnts.Add(new VecXY(left, bottom));

                                    if (!RafterPnts.Contains(new VecXY(right, top)))
                                        RafterPnts.Add(new VecXY(right, top));
                                }
                                else if( mPartSide == PartialSide.left)
                                {
                                    // Index into parRafter of the rafter to follow. Two rafters
                                    // use 0; three use 1 when the first is 80410 and 2 otherwise;
                                    // one rafter skips the object.
                                    int selectSeit = 0;
                                    int rafterOrBottom = mNcTree.NODE_GetParentID(obj.treeID, 2);
                                    int secondID = mNcTree.BOUGH_GetTreeIDArray(rafterOrBottom, 80399, 80450).ItemVal(0);
                                    if (parRafter.Count == 3)
                                    {
                                        if (mNcTree.NODE_GetMachineNumber(parRafter.ItemVal(0)) == 80410)
                                        {
                                            selectSeit = 1;
                                        }
                                        else
                                        {
                                            selectSeit = 2;
                                        }
                                    }
                                    else if (parRafter.Count == 1)
                                    {
                                        continue;
                                    }

                                    if (secondID == parRafter.ItemVal(selectSeit))
                                    {
                                        RafterPnts.Add(new VecXY(left, bottom));
                                        // The second point is MultPointX(WY * 0.01) on a copy of
                                        // the transform whose origin is moved to the foot point;
                                        // example: WY 500 gives an argument of 5.
                                        Matrix43 testMat = new Matrix43(mPartial.mTransMatrix.ConvertW());
                                        testMat.SetOrigin(left, bottom, 0);
                                        double yObj = mNcTree.NODE_ParameterGet(obj.treeID, "WY") * 0.01;
                                        VecXYZ pnt = testMat.MultPointX(yObj);
                                        RafterPnts.Add(new VecXY(pnt.X, pnt.Y));
                                    }
                                }
                            }
                            else if (obj.mFilterNumber > 40000 && obj.mFilterNumber < 90006)
                            {
                                // Only the first wall object that passes the test is measured;
                                // once StartPntWall is set, later ones are ignored.
                                if (StartPntWall == null)
                                {
                                    int parentID = mNcTree.NODE_GetParentID(obj.treeID, 1);
                                    // With a count other than three, any wall piece qualifies;
                                    // with three, only a piece whose parent is the middle wall ID
                                    // does.
                                    if (parWalls.Count != 3 || parentID == parWalls.ItemVal(1))
                                    {
                                        RectangleXY rafterRectangle = obj.GetBox();

                                        left = rafterRectangle.Left / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;
                                        right = rafterRectangle.Right / mPartial.mMasure + mPartial.transMatrix.GetOrigin().X;

                                        if (mPartSide == PartialSide.front)
                                        {
                                            StartPntWall = new VecXY(left, bottom);
                                            EndPntWall = new VecXY(right, bottom);
                                        }
                                        else if (mPartSide == PartialSide.left)
                                        {

                                            if (StartPntWall == null)
                                                StartPntWall = new VecXY(left, bottom);

                                            // WY comes from the object itself for filter 40007 and
                                            // from its parent otherwise. Example: WY 2400 gives
                                            // 24, and with mMasure 2 this becomes 12, so
                                            // EndPntWall lies 12 to the right of StartPntWall.
                                            double yObj = mNcTree.NODE_ParameterGet(obj.treeID, "WY") * 0.01;
                                            if (obj.mFilterNumber != 40007)
                                                yObj = mNcTree.NODE_ParameterGet(parentID, "WY") * 0.01;
                                            yObj = yObj / mPartial.mMasure;
                                            EndPntWall = new VecXY(left + yObj, bottom);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reordered by X ascending; OpenPnts and OpenPntsSide keep their scan order.
                RafterPnts = SortVecXYLis(RafterPnts);
                PurlinPntsBottom = SortVecXYLis(PurlinPntsBottom);

            }
            catch (Exception ex)
            {
                // Any exception ends the scan, and fields filled before it stay set.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Exchange sort in place: for each position i, any later element with a smaller X (or Y
        /// when softByX is false) is swapped into i. Example [3,1,2]: i=0 swaps with 1 giving
        /// [1,3,2], then i=1 swaps with 2 giving [1,2,3]. Equal keys are never swapped, the same
        /// list object is returned, and the cost grows with the square of the count.
        /// </summary>
        protected List<VecXY> SortVecXYLis(List<VecXY> toSort, bool softByX = true)
        {
            VecXY buff = new VecXY();
            
            for (int i = 0; i < toSort.Count;i++ )
            {
                for (int j = i; j < toSort.Count; j++)
                {
                    if (softByX)
                    {
                        if (toSort[i].X > toSort[j].X)
                        {
                            buff = toSort[j];
                            toSort[j] = toSort[i];
                            toSort[i] = buff;
                        }
                    }
                    else
                    {
                        if (toSort[i].Y > toSort[j].Y)
                        {
                            buff = toSort[j];
                            toSort[j] = toSort[i];
                            toSort[i] = buff;
                        }
                    }
                }
            }

            return toSort;
        }
    }
}

/*
 * Models a chain of measure points along a measuring line that runs parallel to a view line,
 * offset by mDist, and handles its placement, copying, transformation, picking and drawing in a 2D
 * view. Points come in through the AddMeasurePoint overloads, which may reject near-duplicates,
 * and one point can be flagged as the null extension through AddMeasurePointNullExt. For the bund
 * chain type, ArrangeMeasurePoints splits the points by text direction, sorts them along the line,
 * and uses the nested DistObj and GroupObj collections to push overlapping texts apart before
 * writing each shift back to its point. Drawing builds the main line lazily into the mDrawLines
 * cache, and moves, resets and format changes clear that cache so the next draw rebuilds it.
 * GetBox, GetLineList and the non-bund path of Clip read that cache, so they only see lines after
 * a draw has filled it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using BeaverDll.Common;
using BeaverDll.MeasureUtils;

namespace BeaverDll.View2D
{
    /// <summary>
    /// Binary serialization stores the chain with its points; mDrawLines is excluded, so a
    /// deserialized chain has a null cache and rebuilds its main line on the first draw.
    /// </summary>
    [Serializable()]
    public class Obj2DMeasurementChain : Obj2D
    {
        /// <summary>
        /// The two reference points the chain is measured from; getMeasureLine and
        /// CreateMeasureHelpLines both derive the measuring line from it, and MoveOnDir and
        /// AddMeasurePointOuter replace or shift its ends.
        /// </summary>
        public LineXY mViewLine;

        /// <summary>
        /// Offset between the view line and the measuring line; Move recomputes it from a placement
        /// point, and TransCoordinates scales it by matrix[0].
        /// </summary>
        public double mDist;

        public MeasureFormatPara mPara;

        /// <summary>
        /// Index into mPoints of the text last hit by PickEdge, or -1 when none; DrawBox passes
        /// true for the point at this index.
        /// </summary>
        public int mItem = -1;

        /// <summary>
        /// Lambda of the null extension point projected onto the measuring line, written by
        /// AddMeasurePointNullExt.
        /// </summary>
        public double mDistToNullExt;

        public MeasurePointCollection mPoints = new MeasurePointCollection();

        /// <summary>
        /// Index into the device font list; CreateMeasureHelpLines resets it to 0 when it is out of
        /// range, and RepairOverlappings reads the text height of that font.
        /// </summary>
        public byte mTextIndex;

        /// <summary>
        /// Returned by exLengthTop; GetBox shifts the main line parallel by this amount to get the
        /// far side of its bounding rectangle.
        /// </summary>
        private double mExLengthTop = 0.0015;

        private double mExLengthBot = 0.003;

        private double mDiagDist = 0.00075;

        /// <summary>
        /// Distance the main line runs past each end of the view line in CreateMeasureHelpLines.
        /// </summary>
        private double mOverhang = 0.0015;

        /// <summary>
        /// Exposed through lenVertTextDist; RepairOverlappings writes 0.0015 here whenever it
        /// spreads a group of two or more texts.
        /// </summary>
        private double mLenVertTextDist = 0.0015;

        /// <summary>
        /// Passed unchanged to every point's Draw call.
        /// </summary>
        public bool mInvertMeasureValue;

        /// <summary>
        /// Cache of the chain's own lines; null means it must be rebuilt by CreateMeasureHelpLines,
        /// so every method that changes geometry or format sets it to null.
        /// </summary>
        [NonSerialized()]
        public MeasureLineCollection mDrawLines;

        /// <summary>
        /// Set only by the constructor with the dottedLine argument, CopyBaseData and the
        /// three-argument OverrideDrawFormat; the other constructor leaves it false.
        /// </summary>
        private bool mWithDottedRelationLine = false;

        /// <summary>
        /// One run of overlapping texts, stored as its extent along the line (mStartDist to
        /// mEndDist, already widened by half a text height and one buffer on each side) and
        /// mLambda, the total shift the Arrange methods have applied to it.
        /// </summary>
        public class GroupObj
        {
            public double mLambda;

            public double mStartDist;

            public double mEndDist;
        }

        /// <summary>
        /// Groups are kept in ascending order along the line; each Arrange method compares a group
        /// only with its direct neighbour, so that order is required.
        /// </summary>
        public class GroupObjCollection : System.Collections.CollectionBase
        {
            public int Add(Obj2DMeasurementChain.GroupObj val)
            {
                return List.Add(val);
            }

            public Obj2DMeasurementChain.GroupObj this[int i]
            {
                get
                {
                    return (Obj2DMeasurementChain.GroupObj)List[i];
                }
                set
                {
                    List[i] = value;
                }
            }

            /// <summary>
            /// Moves group fromIndex left by lambda and then walks down to index 0: when the moved
            /// group's start now lies before its left neighbour's end, that neighbour is moved left
            /// by exactly the overlap, otherwise by zero, so every group to the left is visited.
            /// Example: the neighbour ends at 1.0 and this group now starts at 0.9, so dif is -0.1
            /// and the neighbour moves 0.1 left. Recursion depth equals the number of groups
            /// visited.
            /// </summary>
            public void ArrangeToLeft(int fromIndex, double lambda)
            {
                this[fromIndex].mStartDist -= lambda;
                this[fromIndex].mEndDist -= lambda;
                this[fromIndex].mLambda -= lambda;
                if (fromIndex == 0)
                {
                    return;
                }
                double rectStartLeft = this[fromIndex].mStartDist;
                double rectEndRight = this[fromIndex - 1].mEndDist;
                // Negative dif means the two extents overlap by its absolute value; zero or
                // positive means there is a gap and no push is needed.
                double dif = rectStartLeft - rectEndRight;
                if (dif < 0)
                {
                    ArrangeToLeft(fromIndex - 1, System.Math.Abs(dif));
                    return;
                }

                ArrangeToLeft(fromIndex - 1, 0);
            }

            /// <summary>
            /// Mirror of ArrangeToLeft: moves group fromIndex right by lambda and walks up to the
            /// last group, pushing the right neighbour by the amount this group's end now passes
            /// its start.
            /// </summary>
            public void ArrangeToRight(int fromIndex, double lambda)
            {
                this[fromIndex].mStartDist += lambda;
                this[fromIndex].mEndDist += lambda;
                this[fromIndex].mLambda += lambda;
                if (fromIndex == (Count - 1))
                {
                    return;
                }
                double rectStartLeft = this[fromIndex].mEndDist;
                double rectEndRight = this[fromIndex + 1].mStartDist;
                // Positive dif is the overlap with the right neighbour; zero or negative leaves
                // the neighbour in place.
                double dif = rectStartLeft - rectEndRight;
                if (dif > 0)
                {
                    ArrangeToRight(fromIndex + 1, System.Math.Abs(dif));
                    return;
                }

                ArrangeToRight(fromIndex + 1, 0);
            }
        }

        /// <summary>
        /// One point's position along the measuring line (mDistance, from GetLambdaSounder), its
        /// text overlap with the previous point, the shift mLambda computed for its text, and the
        /// number of the overlap group it belongs to.
        /// </summary>
        public class DistObj
        {
            public double mDistance;

            public MeasurePointBase mRefMP;

            public double mOverlapFromPrev;

            public double mLambda = 0;

            public int mGroup;

            /// <summary>
            /// Stores the passed reference; the ref parameter itself is never reassigned here.
            /// </summary>
            public DistObj(double dDist, ref MeasurePointBase RefMP)
            {
                mDistance = dDist;
                mRefMP = RefMP;
            }
        }

        /// <summary>
        /// Holds the points of one text side of a bund chain and computes, in order, the sort, the
        /// overlap groups and the spreading shifts; mParentChain supplies the font height and
        /// receives the lenVertTextDist value.
        /// </summary>
        public class DistObjCollection : System.Collections.CollectionBase
        {
            public Obj2DMeasurementChain mParentChain;

            /// <summary>
            /// Gap added between neighbouring texts, in the same units as the lambdas along the
            /// line.
            /// </summary>
            private double mBuffer = 0.001;

            /// <summary>
            /// Default text height; RepairOverlappings replaces it with the height of the chain's
            /// font before using it.
            /// </summary>
            private double mTextHeight = 0.018;

            public DistObjCollection(Obj2DMeasurementChain parentChain)
            {
                mParentChain = parentChain;

            }

            public int Add(Obj2DMeasurementChain.DistObj val)
            {
                return List.Add(val);
            }

            public Obj2DMeasurementChain.DistObj this[int i]
            {
                get
                {
                    return (Obj2DMeasurementChain.DistObj)List[i];
                }
                set
                {
                    List[i] = value;
                }
            }

            public void Switch(int i, int j)
            {
                Obj2DMeasurementChain.DistObj temp = this[i];

                this[i] = this[j];
                this[j] = temp;
            }

            /// <summary>
            /// Exchange sort into ascending mDistance: after pass i, index i holds the smallest
            /// remaining distance. Equal distances are not swapped. O(n²), and RepairOverlappings
            /// depends on this order because it only compares neighbours.
            /// </summary>
            public void SortDistance()
            {
                int iCount = Count;
                for (int i = 0; i < iCount; i++)
                {
                    for (int j = i + 1; j < iCount; j++)
                    {
                        if (this[i].mDistance > this[j].mDistance)
                        {
                            Switch(i, j);
                        }
                    }
                }
            }

            /// <summary>
            /// Hands each computed shift to its point's text; call it after RepairOverlappings,
            /// since before that every mLambda is 0.
            /// </summary>
            public void SetLambdaToRefMPBase()
            {
                for (int i = 0; i < Count; i++)
                {
                    this[i].mRefMP.SetLambdaToText(this[i].mLambda);
                }
            }

            /// <summary>
            /// Returns the last index of the run of equal mGroup values starting at startindex;
            /// RepairOverlappings numbers groups consecutively in sorted order, so this run is the
            /// whole group. If no later item differs, it returns Count - 1.
            /// </summary>
            private int GetLastIndexOfGroup(int startindex)
            {
                int iThisGrp = this[startindex].mGroup;
                for (int i = startindex + 1; i < Count; i++)
                {
                    if (this[i].mGroup != iThisGrp)
                    {
                        return i - 1;
                    }
                }

                return Count - 1;
            }

            /// <summary>
            /// Spreads the overlapping texts from iStartIndex to iEndIndex outward from the middle:
            /// items left of the middle get negative shifts, items right of it positive ones, each
            /// growing by the overlap to its inner neighbour plus mBuffer per step. Example: text
            /// height 0.018 and distances 0 and 0.01 give an overlap of 0.008; both items shift by
            /// 0.004 + 0.001, to -0.005 and 0.015, so their centres end up 0.02 apart, one text
            /// height plus two buffers.
            /// </summary>
            private void ArrangePoints(int iStartIndex, int iEndIndex)
            {
                try
                {
                    int iMiddle = iStartIndex + (iEndIndex - iStartIndex) / 2;
                    // True exactly when the group has an even number of items. Example: 0 to 1
                    // gives iMiddle 0 with counts 1 and 2, so true; 0 to 2 gives iMiddle 1 with
                    // counts 2 and 2, so false.
                    bool bLeftLess = ((iMiddle - iStartIndex + 1) != (iEndIndex - iMiddle + 1));
                    double dLambda = 0;
                    double dOvFactor = 1;
                    // With an even count the two middle items separate from each other, so each
                    // side's first step takes only half of the overlap between them.
                    if (bLeftLess)
                    {
                        dOvFactor = 0.5;
                    }

                    // Walks from the middle toward the start; with an odd count the exact middle
                    // item is skipped and keeps shift 0, so the group stays centred on it.
                    for (int i = iMiddle; i >= iStartIndex; i--)
                    {
                        if (!bLeftLess)
                        {
                            if (i == iMiddle)
                            {
                                continue;
                            }
                        }

                        double dlOv = 0;
                        if (i + 1 <= iEndIndex)
                        {
                            // The overlap stored on item i + 1 is the one between i and i + 1,
                            // which is the gap this step has to open.
                            dlOv = this[i + 1].mOverlapFromPrev * dOvFactor;
                        }

                        dLambda = dLambda + dlOv + mBuffer;
                        this[i].mLambda = -1 * dLambda;
                        // Only the first step uses the halved overlap; all further steps use full
                        // overlaps.
                        dOvFactor = 1;
                    }

                    dLambda = 0;
                    dOvFactor = 1;
                    if (bLeftLess)
                    {
                        dOvFactor = 0.5;
                    }

                    // Walks from just right of the middle to the end; here item i's own
                    // mOverlapFromPrev is the overlap with its inner neighbour.
                    for (int i = iMiddle + 1; i <= iEndIndex; i++)
                    {
                        double dlOv = this[i].mOverlapFromPrev * dOvFactor;
                        dLambda = dLambda + dlOv + mBuffer;

                        this[i].mLambda = 1 * dLambda;
                        dOvFactor = 1;
                    }
                }
                catch (Exception exc)
                {
                    Globals.AddError(exc);
                }
            }

            /// <summary>
            /// Two phases: first groups neighbouring texts whose extents overlap and spreads each
            /// group with ArrangePoints, then treats each group as one block and pushes blocks
            /// apart from the middle block with GroupObjCollection. Requires the items sorted by
            /// SortDistance. Any exception is passed to Globals.AddError and ends the method,
            /// leaving shifts computed so far.
            /// </summary>
            public void RepairOverlappings()
            {
                try
                {
                    if (Count <= 0)
                    {
                        return;
                    }

                    // Uses the chain's font height so the overlap test matches the drawn text
                    // size; this walks the chain's partial graphics to the device font list.
                    mTextHeight = mParentChain.mPartialRef.parent.theDevice.normTableStyles.mFontList[mParentChain.mTextIndex].mHeightM;

                    // Each text is treated as reaching half its height either side of its point
                    // along the line.
                    double dPartWH = mTextHeight * 0.5;

                    int curgroup = 0;

                    int i = 0;

                    // A group grows while each item overlaps the one just before it, since dPrev
                    // advances to the newly joined item; first and last members of a group need
                    // not overlap each other.
                    while (i < Count)
                    {
                        double dPrev = this[i].mDistance;
                        int iStartIndex = i;
                        int curendindex = i;

                        this[i].mGroup = curgroup;

                        for (int j = i + 1; j < Count; j++)
                        {
                            double dNext = this[j].mDistance;
                            double dRecEndRight = dPrev + dPartWH;
                            double dRecStartLeft = dNext - dPartWH;
                            // Example with half height 0.009: previous at 0.10, next at 0.11 gives
                            // 0.109 - 0.101 = 0.008, an overlap, so the next joins the group; next
                            // at 0.12 gives -0.002 and starts a new group. Exactly touching texts
                            // (dif 0) start a new group.
                            double dif = dRecEndRight - dRecStartLeft;
                            if (dif > 0)
                            {
                                this[j].mOverlapFromPrev = dif;
                                this[j].mGroup = curgroup;
                                dPrev = dNext;
                                // When the last item joins, the group end is set here because the
                                // loop will not reach the else branch that normally sets it.
                                if (j == Count - 1)
                                {
                                    curendindex = j;
                                    break;
                                }
                            }
                            else
                            {
                                curendindex = j - 1;
                                break;
                            }
                        }

                        // One number per group in ascending order, so a group number later doubles
                        // as its index in GroupObjects.
                        curgroup++;

                        // Single texts keep shift 0; only groups of two or more are spread.
                        if ((curendindex - iStartIndex) > 0)
                        {
                            ArrangePoints(iStartIndex, curendindex);

                            mParentChain.mLenVertTextDist = 0.0015;
                        }

                        // Continues after the current group, or at the next item for a group of
                        // one.
                        if (curendindex > iStartIndex)
                        {
                            i = curendindex + 1;
                        }
                        else
                        {
                            i++;
                        }
                    }

                    // Builds one extent per group from its first and last members' shifted
                    // centres, widened by half a text height and one buffer.
                    GroupObjCollection GroupObjects = new GroupObjCollection();
                    for (int j = 0; j < Count;)
                    {
                        int en = GetLastIndexOfGroup(j);
                        GroupObj newobj = new GroupObj();
                        newobj.mStartDist = this[j].mDistance + this[j].mLambda - 0.5 * mTextHeight - mBuffer;
                        newobj.mEndDist = this[en].mDistance + this[en].mLambda + 0.5 * mTextHeight + mBuffer;
                        GroupObjects.Add(newobj);
                        j = en + 1;
                    }

                    // With zero or one group there is no neighbour to push.
                    if (GroupObjects.Count <= 1)
                    {
                        return;
                    }

                    // The middle group stays fixed; ArrangeToLeft pushes groups before it left and
                    // ArrangeToRight pushes groups after it right. Example: 4 groups give iMiddle
                    // 1.
                    int iMiddle = (GroupObjects.Count - 1) / 2;

                    GroupObjects.ArrangeToLeft(iMiddle, 0);

                    GroupObjects.ArrangeToRight(iMiddle, 0);

                    // Adds each group's shift to its members' own spreading shift; indexing by
                    // mGroup works because groups were added in the same order they were numbered.
                    for (int j = 0; j < Count; j++)
                    {
                        double dam = GroupObjects[this[j].mGroup].mLambda;
                        this[j].mLambda += dam;
                    }
                }
                catch (Exception exc)
                {
                    Globals.AddError(exc);
                }
            }
        }

        /// <summary>
        /// Builds its own MeasureFormatPara from para rather than keeping the caller's object, and
        /// sets the fill colour to black; this overload also takes the dotted relation line flag.
        /// </summary>
        public Obj2DMeasurementChain(D2DPartialGraphics partial, VecXY viewPoint1, VecXY viewPoint2, double viewDistance, MeasureFormatPara para, int filterNumber, bool dottedLine)
        {
            this.partialGraphics = partial;
            mViewLine = new LineXY(viewPoint1, viewPoint2);
            mDist = viewDistance;
            mPara = new MeasureFormatPara(para);
            mFilterNumber = filterNumber;
            mWithDottedRelationLine = dottedLine;
            mFillColor = Color.Black;
        }

        /// <summary>
        /// Same as the other constructor except that the dotted relation line flag keeps its
        /// default false.
        /// </summary>
        public Obj2DMeasurementChain(D2DPartialGraphics partial, VecXY viewPoint1, VecXY viewPoint2, double viewDistance, MeasureFormatPara para, int filterNumber)
        {
            partialGraphics = partial;
            mViewLine = new LineXY(viewPoint1, viewPoint2);
            mDist = viewDistance;
            mPara = new MeasureFormatPara(para);
            mFilterNumber = filterNumber;
            mFillColor = Color.Black;
        }


        /// <summary>
        /// Returns the chain's own collection, so changes by the caller affect the chain.
        /// </summary>
        public MeasurePointCollection GetThePoints()
        {
            return mPoints;
        }

        public bool dottedLines
        {
            get
            {
                return mWithDottedRelationLine;
            }
        }




        /// <summary>
        /// Reports whether a point with the same text direction and the same auto-text setting
        /// already sits at nearly the same place along the measuring line. Returns false for an
        /// empty chain, a null point or view point, no measuring line or no partial graphics. As
        /// side effects it may turn off the dotted line of one of two close points with opposite
        /// text direction, and copy a text appendix onto an existing duplicate.
        /// </summary>
        private bool ExistsThePoint(MeasurePointBase pointToAdd)
        {
            try
            {
                if (mPoints.Count <= 0)
                {
                    return false;
                }
                if ((pointToAdd == null) || (pointToAdd.mViewPoint == null))
                {
                    return false;
                }

                LineXY actualMasLine = this.getMeasureLine;
                if (actualMasLine == null)
                {
                    return false;
                }

                if (mPartialRef == null)
                {
                    return false;
                }

                double mas = mPartialRef.masure;
                foreach (MeasurePointBase MP in mPoints)
                {
                    double dLambda = LineXY.GetLambdaSounder(actualMasLine, MP.GetTheViewPoint());
                    double dLambdaNew = LineXY.GetLambdaSounder(actualMasLine, pointToAdd.GetTheViewPoint());

                    double dDist = System.Math.Abs(dLambda - dLambdaNew);
                    // The lambda difference is multiplied by mPartialRef.masure before comparing
                    // with the 0.0009 threshold below.
                    double dDistactual = mas * dDist;

                    double sDist = 0.001 - 0.001 / 10.0;

                    if (dDistactual < sDist)
                    {
                        // Close points with opposite text directions are not duplicates; the
                        // dotted line is turned off on whichever of them has the positive
                        // direction, and the search goes on.
                        if (MP.IsTextDirPositiv() != pointToAdd.IsTextDirPositiv())
                        {
                            if (pointToAdd.IsTextDirPositiv())
                            {
                                pointToAdd.mShowDottedLineIfOuterPoint = false;
                            }
                            else if (MP.IsTextDirPositiv())
                            {
                                MP.mShowDottedLineIfOuterPoint = false;
                            }
                        }
                        else
                        {
                            // Same direction but a different auto-text setting is not treated as a
                            // duplicate either.
                            if (MP.IsTextAuto() != pointToAdd.IsTextAuto())
                            {
                                continue;
                            }
                            // Before reporting the duplicate, an appendix from the new point is
                            // kept on the existing point if it had none.
                            if ((MP.mTextAppendix == null) && (pointToAdd.mTextAppendix != null))
                            {
                                MP.mTextAppendix = pointToAdd.mTextAppendix;
                            }

                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }
        /// <summary>
        /// Only mDist changes: it becomes the distance of newPlacePoint from the view line, and the
        /// cached main line is cleared. The view line and the points stay where they are.
        /// </summary>
        public override void Move(VecXY newPlacePoint)
        {
            // A null view line end or null target leaves the chain unchanged.
            if ((mViewLine.mP1 == null) || (mViewLine.mP2 == null) || (newPlacePoint == null))
            {
                return;
            }

            mDist = VecXY.GetDistanePointLine(mViewLine.mP1, mViewLine.mP2, newPlacePoint);
            // Clearing the cache makes the next draw rebuild the main line at the new distance.
            mDrawLines = null;
        }

        /// <summary>
        /// Shifts the whole chain by moveVector: both view line ends, and for each point either its
        /// text rectangle or its view point, text position and text rectangle. Exceptions are
        /// passed to Globals.AddError and not rethrown.
        /// </summary>
        public override void MoveOnDir(VecXY moveVector)
        {
            try
            {
                mViewLine.mP1 = mViewLine.mP1 + moveVector;
                mViewLine.mP2 = mViewLine.mP2 + moveVector;
                mDrawLines = null;
                // For the bund type only the text rectangle centres move; the points' view points
                // are left where they are.
                if (mPara.mMeasureChainType == eMeasureTypes.bund)
                {
                    foreach (MeasurePointBase mp in mPoints)
                    {
                        mp.mTextRect.centerPt = mp.mTextRect.centerPt + moveVector;
                    }
                }
                else
                {
                    // This loop casts every point to MeasurePointChaining, so a point of any other
                    // type raises an InvalidCastException that the catch below logs.
                    foreach (MeasurePointChaining mp in mPoints)
                    {
                        mp.Move(mp.GetTheViewPoint() + moveVector);
                        mp.mTextPos = mp.mTextPos + moveVector;
                        mp.mTextRect.centerPt = mp.mTextRect.centerPt + moveVector;
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Behaves exactly like MoveOnDir.
        /// </summary>
        public override void MoveOnDirWithOriginPoint(VecXY moveVector)
        {
            MoveOnDir(moveVector);
        }

        /// <summary>
        /// True when the format's chain type is bund; this selects the point type and the code path
        /// in most methods below.
        /// </summary>
        public bool isBundType
        {
            get
            {
                return (mPara.mMeasureChainType == eMeasureTypes.bund);
            }
        }

        /// <summary>
        /// Clones through TransCoordinates with the identity matrix and the same partial graphics,
        /// so the points are rebuilt and go through the AddMeasurePoint duplicate check.
        /// </summary>
        public override Obj2D Clone()
        {
            return (Obj2DMeasurementChain)TransCoordinates(Matrix43.Init(), this.partialGraphics);
        }

        /// <summary>
        /// Copies the base attributes and, for a chain source, the chain-specific ones; the draw
        /// cache is cleared in either case.
        /// </summary>
        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);
            mDrawLines = null;
            if (baseObj is Obj2DMeasurementChain)
            {
                Obj2DMeasurementChain Measure = (Obj2DMeasurementChain)baseObj;
                mWithDottedRelationLine = Measure.mWithDottedRelationLine;
                mInvertMeasureValue = Measure.mInvertMeasureValue;
                mPenIndex = Measure.mPenIndex;
                mTextIndex = Measure.mTextIndex;
                mItem = Measure.mItem;
            }
        }

        /// <summary>
        /// Builds a new chain from transformed view line ends and transformed points. Only mDist is
        /// scaled, by matrix[0]; for example matrix[0] 2 turns mDist 0.5 into 1.0.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {
            VecXY p1 = matrix.MultPoint2(mViewLine.mP1);
            VecXY p2 = matrix.MultPoint2(mViewLine.mP2);

            double dist = mDist * matrix[0];

            Obj2DMeasurementChain newObj = new Obj2DMeasurementChain(partial, p1, p2, dist, mPara, mFilterNumber, mWithDottedRelationLine);

            newObj.CopyBaseData(this);

            // Messpunkte
            MeasurePointBase nullpt = null;
            foreach (MeasurePointBase MPc in this.mPoints)
            {
                MeasurePointBase MPnew = MPc.TransCoordinates(newObj, matrix);
                // The null extension point is held back and added last with
                // AddMeasurePointNullExt, which handles the flag and duplicates itself.
                if (MPc.mIsPointNullExt)
                {
                    nullpt = MPnew;
                }
                else
                {
                    // MPnew has static type MeasurePointBase, so this calls the overload that runs
                    // the duplicate check.
                    newObj.AddMeasurePoint(MPnew);
                }
            }

            if (nullpt != null)
            {
                newObj.AddMeasurePointNullExt(nullpt);
            }

            // Text rectangles of all new points are cleared whenever M11 is not 1.
            if (matrix.M11 != 1)
            {
                foreach (MeasurePointBase MP in newObj.mPoints)
                {
                    MP.mTextRect = null;
                }
            }

            if (partial != null)
            {
                newObj.partialGraphics = partial;
            }
            return newObj;
        }

        /// <summary>
        /// Returns null until a draw has filled the cache; otherwise a rectangle from the main line
        /// and the same line shifted by exLengthTop, extended by every point's text rectangle.
        /// </summary>
        public override RectangleXY GetBox()
        {
            if ((mDrawLines == null) || (mDrawLines.Count == 0))
            {
                return null;
            }

            VecXY sl = new VecXY();
            VecXY sr = new VecXY();
            // mDrawLines[0] is the main line built by CreateMeasureHelpLines; sl and sr receive
            // its parallel copy and serve as opposite corners.
            VecXY.LineMoveParallel(mDrawLines[0].mP1, mDrawLines[0].mP2, exLengthTop, ref sl, ref sr);
            RectangleXY ret = new RectangleXY(sl, sr, false);

            foreach (MeasurePointBase MP in mPoints)
            {
                ret.Add(MP.mTextRect);
            }

            return ret;
        }

        /// <summary>
        /// True when either end of the measuring line lies strictly inside the rectangle x1..x2,
        /// y1..y2, or the line crosses either of its diagonals; ends exactly on an edge do not
        /// count as inside. Expects x1 &lt; x2 and y1 &lt; y2.
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            VecXY mp1 = getMeasureLine.mP1;
            VecXY mp2 = getMeasureLine.mP2;

            if ((mp1.X > x1) && (mp1.X < x2) && (mp1.Y > y1) && (mp1.Y < y2))
            {
                return true;
            }

            if ((mp2.X > x1) && (mp2.X < x2) && (mp2.Y > y1) && (mp2.Y < y2))
            {
                return true;
            }

            if (VecXY.IsLineIntersection(mp1, mp2, new VecXY(x1, y1), new VecXY(x2, y2)))
            {
                return true;
            }

            if (VecXY.IsLineIntersection(mp1, mp2, new VecXY(x2, y1), new VecXY(x1, y2)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns a copy moved by u: the view line, every point's view point, text position and
        /// text rectangle are shifted, while mDist and the point distances stay the same.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            Obj2DMeasurementChain newobject = new Obj2DMeasurementChain(this.mPartialRef
                                                                        , this.mViewLine.mP1 + u
                                                                        , this.mViewLine.mP2 + u
                                                                        , this.mDist
                                                                        , mPara
                                                                        , this.mFilterNumber
                                                                        , this.mWithDottedRelationLine);

            if (!newobject.isBundType)
            {
                // The first point decides whether all points are rebuilt as 3D chaining points;
                // this line needs at least one point in the chain.
                bool measure3D = this.mPoints[0] is MeasurePointChaining3D;
                // Punkte
                foreach (MeasurePointChaining mp in mPoints)
                {
                    MeasurePointChaining newmp;
                    if (measure3D)
                    {
                        newmp = new MeasurePointChaining3D(
                            newobject
                            , mp.mViewPoint + u
                            , mp.mDist
                            , ((MeasurePointChaining3D)mp).mDist3D
                            );
                    }
                    else
                    {
                        newmp = new MeasurePointChaining(
                            newobject
                            , mp.mViewPoint + u
                            , mp.mDist
                            );
                    }

                    newmp.CopyBaseData(mp);

                    newmp.mTextPos = mp.mTextPos + u;
                    if (mp.mTextRect != null)
                    {
                        newmp.mTextRect = new RectangleXY(mp.mTextRect.centerPt + u, mp.mTextRect.Width, mp.mTextRect.Height);
                    }

                    newobject.mPoints.Add(newmp);
                }
            }
            else
            {
                MeasurePointBase nullpt = null;
                // The bund branch casts every point to MeasurePointVertical and rebuilds it at the
                // shifted view point.
                foreach (MeasurePointVertical mp in mPoints)
                {
                    MeasurePointVertical newmp = new MeasurePointVertical(
                        newobject
                        , mp.mViewPoint + u
                        );
                    newmp.CopyBaseData(mp);

                    if (mp.mTextRect != null)
                    {
                        newmp.mTextRect = new RectangleXY(mp.mTextRect.centerPt + u, mp.mTextRect.Width, mp.mTextRect.Height);
                    }

                    // The null extension flag is read after CopyBaseData and that point is held
                    // back for AddMeasurePointNullExt.
                    if (newmp.mIsPointNullExt)
                    {
                        nullpt = newmp;
                    }
                    else
                    {
                        newobject.mPoints.Add(newmp);
                    }
                }
                // When no point was flagged, nullpt is null and AddMeasurePointNullExt returns
                // false without changes.
                newobject.AddMeasurePointNullExt(nullpt);
            }

            // Chain attributes are copied last; this also clears the new chain's draw cache.
            newobject.CopyBaseData(this);

            return newobject;
        }

        /// <summary>
        /// Same as the translating overload but maps view points and text positions through M;
        /// mDist is kept unchanged and text rectangles are cleared instead of moved.
        /// </summary>
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            Obj2DMeasurementChain newobject = new Obj2DMeasurementChain(this.mPartialRef
                                                                      , M.GetTransformedVec(this.mViewLine.mP1)
                                                                      , M.GetTransformedVec(this.mViewLine.mP2)
                                                                      , this.mDist
                                                                      , mPara
                                                                      , this.mFilterNumber
                                                                      , this.mWithDottedRelationLine);

            if (!newobject.isBundType)
            {
                bool measure3D = this.mPoints[0] is MeasurePointChaining3D;
                // Punkte
                foreach (MeasurePointChaining mp in mPoints)
                {
                    MeasurePointChaining newmp;
                    if (measure3D)
                    {
                        newmp = new MeasurePointChaining3D(
                            newobject
                            , M.GetTransformedVec(mp.mViewPoint)
                            , mp.mDist
                            , ((MeasurePointChaining3D)mp).mDist3D
                            );
                    }
                    else
                    {
                        newmp = new MeasurePointChaining(
                            newobject
                            , M.GetTransformedVec(mp.mViewPoint)
                            , mp.mDist
                            );
                    }

                    newmp.CopyBaseData(mp);

                    newmp.mTextPos = M.GetTransformedVec(mp.mTextPos);
                    newmp.mTextRect = null;

                    newobject.mPoints.Add(newmp);
                }
            }
            else
            {
                MeasurePointBase nullpt = null;
                foreach (MeasurePointVertical mp in mPoints)
                {
                    MeasurePointVertical newmp = new MeasurePointVertical(
                        newobject
                        , M.GetTransformedVec(mp.mViewPoint)
                        );
                    newmp.CopyBaseData(mp);

                    newmp.mTextRect = null;

                    if (newmp.mIsPointNullExt)
                    {
                        nullpt = newmp;
                    }
                    else
                    {
                        newobject.mPoints.Add(newmp);
                    }
                }
                newobject.AddMeasurePointNullExt(nullpt);
            }

            newobject.CopyBaseData(this);

            return newobject;
        }

        /// <summary>
        /// Packs the colours, pen, hatch and font index into a draw format; OverrideDrawFormat
        /// reads the same fields back.
        /// </summary>
        public override Object2DDrawFormat DrawFormat
        {
            get
            {
                return new Object2DDrawFormat(mEdgeColor.ToArgb(), mFillColor.ToArgb(), mPenStyle, mPenIndex, mHatchStyle, mHatchName, mTextIndex);
            }
        }

        /// <summary>
        /// Applies colours, font and pen width only; the cached lines are not cleared here.
        /// </summary>
        public override void OverrideDrawFormat(Object2DDrawFormat drF)
        {
            mEdgeColor = Color.FromArgb(drF.mLineColor);
            mFillColor = Color.FromArgb(drF.mFillColor);
            mTextIndex = drF.miFont;
            mPenIndex = drF.miPenWidth;
        }

        /// <summary>
        /// In addition to the plain overload, sets the dotted flag from a non-zero pen style and
        /// the unit and decimal options on mPara, then calls ResetDrawing.
        /// </summary>
        public override void OverrideDrawFormat(Object2DDrawFormat drF, bool showUnit, bool showNullDecimals)
        {
            mEdgeColor = Color.FromArgb(drF.mLineColor);
            mFillColor = Color.FromArgb(drF.mFillColor);
            mTextIndex = drF.miFont;
            mPenIndex = drF.miPenWidth;
            mWithDottedRelationLine = (drF.miPenStyle != 0);
            this.mPara.mShowUnit = showUnit;
            this.mPara.mArchitectMeasure = showNullDecimals;
            this.ResetDrawing();
        }

        /// <summary>
        /// Returns the chain's parts that lie in the rectangle a..b as separate primitives.
        /// Exceptions are passed to Globals.AddError and the parts collected so far are returned.
        /// </summary>
        public override Obj2DList Clip(VecXY a, VecXY b)
        {
            Obj2DList ret = new Obj2DList();
            try
            {
                if (isBundType)
                {
                    // A bund chain is kept whole, and only when both view line ends lie strictly
                    // inside the rectangle.
                    if ((mViewLine.mP1.X > a.X) && (mViewLine.mP1.X < b.X) &&
                        (mViewLine.mP1.Y > a.Y) && (mViewLine.mP1.Y < b.Y) &&
                        (mViewLine.mP2.X > a.X) && (mViewLine.mP2.X < b.X) &&
                        (mViewLine.mP2.Y > a.Y) && (mViewLine.mP2.Y < b.Y))
                    {
                        ret.Add(this);
                    }
                }
                else
                {
                    VecXY[] vecs = new VecXY[2];
                    // Uses the cached main line, so the chain must have been drawn before
                    // clipping.
                    MeasureLine hilf = mDrawLines[0];
                    // Point lines and texts are examined only when the main line crosses the
                    // rectangle; vecs receives the clipped ends of each segment.
                    if (VecXY.Intersection_Rect_Line(a, b, new VecXYZ(hilf.mP1), new VecXYZ(hilf.mP2), vecs))
                    {
                        ret.Add(new Line2D(null, this.DrawFormat, vecs[0], vecs[1]));
                        foreach (MeasurePointChaining mp in mPoints)
                        {
                            foreach (MeasureLine ml in mp.mDrawLines)
                            {
                                if (VecXY.Intersection_Rect_Line(a, b, new VecXYZ(ml.mP1), new VecXYZ(ml.mP2), vecs))
                                {
                                    ret.Add(new Line2D(null, DrawFormat, vecs[0], vecs[1]));
                                }
                            }

                            // A text is kept whole when its rectangle lies inside the clip area,
                            // never cut.
                            if (mp.mTextRect.IsInsideRectangle(a, b))
                            {
                                ret.Add(new Obj2DTextMM(mp.mText, this.mTextIndex, eTextPlacePoint.bottom_center, new VecXYZ(mp.mTextPos), mp.mTextAngle, new SolidBrush(mEdgeColor)));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }

            return ret;
        }

        /// <summary>
        /// Converts the cached main lines and, for every point, its caption and its own cached
        /// lines into primitives on G; requires a prior draw and casts each point to
        /// MeasurePointChaining.
        /// </summary>
        public LayerObjects GetLineList(D2DPartialGraphics G)
        {
            LayerObjects lo = new LayerObjects();

            foreach (MeasureLine m in mDrawLines)
            {
                lo.Add(new Line2D(G, null, m.mP1, m.mP2));
            }

            foreach (MeasurePointChaining mp in mPoints)
            {
                Obj2DTextMM Caption = new Obj2DTextMM(mp.mText, this.mTextIndex, eTextPlacePoint.bottom_center, new VecXYZ(mp.mTextPos), mp.mTextAngle, null);
                Caption.mFilterNumber = 81041;
                Caption.mTextRect = mp.mTextRect;
                Caption.partialGraphics = G;
                lo.Add(Caption);

                foreach (MeasureLine m in mp.mDrawLines)
                {
                    lo.Add(new Line2D(G, null, m.mP1, m.mP2));
                }
            }

            return lo;
        }

        /// <summary>
        /// Setting the partial graphics re-parents every point to this chain and, for a bund chain,
        /// recomputes the text arrangement, which needs the partial's font list.
        /// </summary>
        public override D2DPartialGraphics PartialGraphicsEx
        {
            set
            {
                this.mPartialRef = value;
                foreach (MeasurePointBase MP in mPoints)
                {
                    MP.mParent = this;
                }
                if (this.isBundType)
                {
                    this.ArrangeMeasurePoints();
                }
            }
        }

        public override eObj2DTypes typ
        {
            get
            {
                return eObj2DTypes.measure;
            }
        }

        /// <summary>
        /// Takes font index and colour from the chain caption settings, using the same colour for
        /// edge and fill, then resets the drawing.
        /// </summary>
        public override void OverrideTextFormat(CaptionSettings s)
        {
            mTextIndex = s.Index_MES_CHAIN;
            mEdgeColor = mFillColor = Color.FromArgb(s.Color_MES_CHAIN);
            ResetDrawing();
        }

        /// <summary>
        /// Clears all cached geometry: the chain's lines, and for each point its text rectangle
        /// and, for chaining points, its lines; a bund chain is then re-arranged at once.
        /// </summary>
        public override void ResetDrawing()
        {
            mDrawLines = null;
            if (isBundType)
            {
                foreach (MeasurePointVertical MP in mPoints)
                {
                    MP.mTextRect = null;
                }
                ArrangeMeasurePoints();
            }
            else
            {
                foreach (MeasurePointChaining MP in mPoints)
                {
                    MP.mDrawLines = null;
                    MP.mTextRect = null;
                }
            }
        }

        private void AddLine(VecXY p1, VecXY p2)
        {
            mDrawLines.Add(new MeasureLine(p1, p2));
        }

        private void AddLine(VecXY p1, VecXY p2, eLineTypes lineType)
        {
            mDrawLines.Add(new MeasureLine(p1, p2, lineType));
        }

        /// <summary>
        /// Builds the main line once per cache reset: a segment parallel to the view line at
        /// distance mDist, extended by mOverhang at both ends.
        /// </summary>
        private void CreateMeasureHelpLines(Device2D dev)
        {
            if (mDrawLines != null)
            {
                return;
            }
            if (mTextIndex >= dev.normTableStyles.mFontList.Count)
            {
                mTextIndex = 0;
            }

            mDrawLines = new MeasureLineCollection();

            VecXY P1 = new VecXY(mViewLine.mP1);
            VecXY P2 = new VecXY(mViewLine.mP2);
            VecXY p12 = new VecXY(P2.X - P1.X, P2.Y - P1.Y);
            double width = p12.Length();

            // A view line shorter than 0.00001 leaves an empty but non-null cache, so no retry
            // happens until the cache is cleared.
            if (width < 0.00001)
            {
                return;
            }
            double a = System.Math.Atan2(p12.Y, p12.X);

            // Maps a local frame whose x axis runs from P1 along the view line into drawing
            // coordinates: rotate by the line's angle, then translate to P1.
            Matrix32 m = Matrix32.RotationZ(System.Math.Cos(-a), System.Math.Sin(-a)) * Matrix32.Translation(P1.X, P1.Y);

            VecXY Elem0 = new VecXY(0, mDist);
            VecXY Elem1 = new VecXY(width, mDist);

            // Example: width 1 and overhang 0.0015 give a main line from local x -0.0015 to 1.0015
            // at height mDist.
            VecXY t0 = m.MultPoint(Elem0.X - mOverhang, Elem0.Y);
            VecXY t3 = m.MultPoint(Elem1.X + mOverhang, Elem1.Y);

            AddLine(t0, t3);
        }

        /// <summary>
        /// Draws the main line and then every point inside a device group; exceptions are passed to
        /// Globals.AddError.
        /// </summary>
        public override void Draw(Device2D dev)
        {
            try
            {

                CreateMeasureHelpLines(dev);

                dev.DrawBegingGroup("Masslinie");
                foreach (MeasureLine m in mDrawLines)
                {
                    dev.DrawLine(m.mP1, m.mP2);
                }

                // All points share one text level counter starting at -1; each point's Draw sees
                // the value the previous point left.
                int iTextLevelact = -1;
                foreach (MeasurePointBase MP in mPoints)
                {
                    MP.Draw(dev, ref iTextLevelact, mInvertMeasureValue, false, false);
                }
                dev.DrawEndGroup();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Same sequence as Draw but without a device group or exception handling, and with the
        /// fourth Draw argument true.
        /// </summary>
        public override void DrawInactive(Device2D dev)
        {
            CreateMeasureHelpLines(dev);

            foreach (MeasureLine m in mDrawLines)
            {
                dev.DrawLine(m.mP1, m.mP2);
            }

            int iTextLevelact = -1;
            foreach (MeasurePointBase MP in mPoints)
            {
                MP.Draw(dev, ref iTextLevelact, mInvertMeasureValue, true, false);
            }
        }

        public override void DrawBox(Device2D dev)
        {
            CreateMeasureHelpLines(dev);

            foreach (MeasureLine m in mDrawLines)
            {
                dev.DrawLine(m.mP1, m.mP2);
            }

            int iCount = -1;
            int iTextLevelact = -1;
            foreach (MeasurePointBase MP in mPoints)
            {
                // Pre-increment numbers the points from 0, so with mItem 2 only the third point
                // receives true as its last argument.
                MP.Draw(dev, ref iTextLevelact, mInvertMeasureValue, true, (mItem == ++iCount));
            }
        }

        public override void DrawReversible(Device2D dev)
        {
        }

        /// <summary>
        /// Ray picking never hits this object; selection goes through PickEdge.
        /// </summary>
        public override bool Pick(VecXYZ rayOrig, VecXYZ rayDir, ref double dDistance, ref VecXYZ interPoint)
        {
            return false;
        }

        /// <summary>
        /// Tests the view ray origin, projected to 2D, first against the point texts and then
        /// against the measuring line. A text hit sets mItem and returns solid; a line hit within
        /// tol returns edge with the line, the foot point and a plane with normal along Z;
        /// otherwise nothing. Exceptions are logged and give nothing.
        /// </summary>
        public override ePickResults PickEdge(EqRay viewRay, double tol, ref EqRay edge, ref VecXYZ sounderPoint, ref EqPlane interPlane, ref double dist)
        {
            try
            {
                LineXY actualMesLine = this.getMeasureLine;

                if (actualMesLine != null)
                {
                    VecXY rayPointP1 = new VecXY(viewRay.Org);
                    double sigmaHit = LineXY.GetLambdaSounder(actualMesLine, rayPointP1);
                    // Text
                    mItem = -1;
                    // Texts take priority over the line; the null extension point and points
                    // without a text rectangle are skipped.
                    foreach (MeasurePointBase MP in mPoints)
                    {
                        if (!MP.mIsPointNullExt)
                        {
                            if (MP.mTextRect != null)
                            {
                                if (MP.mTextRect.Inside(rayPointP1))
                                {
                                    mItem = mPoints.IndexOf(MP);
                                    sounderPoint = viewRay.Org;
                                    interPlane = new EqPlane(viewRay.Org, viewRay.Dir);
                                    dist = 0;
                                    return ePickResults.solid;
                                }
                            }
                        }
                    }


                    // Linie

                    if ((sigmaHit > -tol) && (sigmaHit < actualMesLine.Dir.Length() + tol))
                    {

                        dist = System.Math.Abs(VecXY.GetDistanePointLine(actualMesLine.mP1, actualMesLine.mP2, rayPointP1));
                        if (dist < tol)
                        {
                            edge = new EqRay(true, new VecXYZ(actualMesLine.mP1.X, actualMesLine.mP1.Y, 0), new VecXYZ(actualMesLine.mP2.X, actualMesLine.mP2.Y, 0));
                            // The foot point lies sigmaHit along the normalized line direction
                            // from its start.
                            sounderPoint = edge.Org + VecXYZ.Normalize(edge.Dir) * sigmaHit;
                            interPlane = new EqPlane(sounderPoint, new VecXYZ(0.0f, 0.0f, 1.0f));
                            return ePickResults.edge;
                        }
                    }
                }


                return ePickResults.nothing;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return ePickResults.nothing;
            }
        }
        public override string toolTipMask
        {
            get
            {
                return "Maszlinie";
            }
        }

        /// <summary>
        /// Always reports 1.0E+16, whatever the chain's contents.
        /// </summary>
        public override double maxZ
        {
            get
            {
                return 1.0E+16;
            }
        }

        /// <summary>
        /// Computed on each call by shifting the view line by -mDist, so it always follows the
        /// current view line and offset.
        /// </summary>
        public LineXY getMeasureLine
        {
            get
            {
                return LineXY.LineMoveParallel(this.mViewLine, -1 * mDist);
            }
        }

        public LineXY getViewLine
        {
            get
            {
                return mViewLine;
            }
        }


        public double exLengthTop
        {
            get
            {
                return mExLengthTop;
            }
        }

        public double exLengthBot
        {
            get
            {
                return mExLengthBot;
            }
        }

        public double diagDist
        {
            get
            {
                return mDiagDist;
            }
        }

        public double overhang
        {
            get
            {
                return mOverhang;
            }
        }

        /// <summary>
        /// Besides this setter, RepairOverlappings writes this value.
        /// </summary>
        public double lenVertTextDist
        {
            get
            {
                return mLenVertTextDist;
            }
            set
            {
                mLenVertTextDist = value;
            }
        }

        /// <summary>
        /// Adds the point unless it is null or ExistsThePoint finds a matching one; the check may
        /// also modify existing points.
        /// </summary>
        public bool AddMeasurePoint(MeasurePointBase point)
        {
            if (point != null)
            {
                if (!ExistsThePoint(point))
                {
                    mPoints.Add(point);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// With the flag set the point is added without any check, including a null point.
        /// </summary>
        public bool AddMeasurePoint(MeasurePointBase point, bool bDontCheckExistingPoints)
        {
            if (bDontCheckExistingPoints)
            {
                mPoints.Add(point);
                return true;
            }
            return this.AddMeasurePoint(point);
        }

        /// <summary>
        /// Overload chosen for arguments of static type MeasurePointChaining: no duplicate check,
        /// but points whose mDist is below 0.0001 / mPartialRef.mMasure are refused. Example:
        /// mMasure 0.01 sets the minimum at 0.01.
        /// </summary>
        public bool AddMeasurePoint(MeasurePointChaining MP)
        {
            if (MP.mDist < (0.0001 / mPartialRef.mMasure))
            {
                return false;
            }

            mPoints.Add(MP);
            return true;
        }

        /// <summary>
        /// Works on copies of the view line ends, so the chain is unchanged; returns what
        /// MeasureTool.ArrangeMeasureLineNullExt reports for the point.
        /// </summary>
        public bool IsMeasurePointOuter(MeasurePointBase outerPoint)
        {
            VecXY viewLP1 = new VecXY(mViewLine.mP1);
            VecXY viewLP2 = new VecXY(mViewLine.mP2);

            VecXY outerPointVec = outerPoint.GetTheViewPoint();

            return MeasureTool.ArrangeMeasureLineNullExt(ref viewLP1, ref viewLP2, ref outerPointVec, false);
        }

        /// <summary>
        /// Lets MeasureTool.ArrangeMeasureLineNullExt adjust the view line ends for the point,
        /// adopts them when it returns true, then adds the point with the duplicate check.
        /// </summary>
        public bool AddMeasurePointOuter(MeasurePointBase outerPoint)
        {
            VecXY viewLP1 = new VecXY(mViewLine.mP1);
            VecXY viewLP2 = new VecXY(mViewLine.mP2);

            VecXY outerPointVec = outerPoint.GetTheViewPoint();

            if (MeasureTool.ArrangeMeasureLineNullExt(ref viewLP1, ref viewLP2, ref outerPointVec, false))
            {
                this.mViewLine = new LineXY(viewLP1, viewLP2);
            }

            return AddMeasurePoint(outerPoint);
        }

        /// <summary>
        /// Makes nullpoint the chain's single null extension point: the first previously flagged
        /// point is removed, mDistToNullExt is set to the new point's lambda, and the point is
        /// added. Returns false for a null point, no measuring line or an exception.
        /// </summary>
        public bool AddMeasurePointNullExt(MeasurePointBase nullpoint)
        {
            try
            {
                if (nullpoint == null)
                {
                    return false;
                }

                LineXY According = getMeasureLine;

                if (According == null)
                {
                    return false;
                }

                double dLam = VecXY.GetLambdaSounder(According.mP1, According.mP2, nullpoint.GetTheViewPoint());

                int counter = 0;
                foreach (MeasurePointBase MP in mPoints)
                {
                    // Only the first flagged point is found and removed.
                    if (MP.mIsPointNullExt)
                        break;
                    counter += 1;
                }

                if (counter < mPoints.Count)
                {
                    mPoints.RemoveAt(counter);
                }

                mDistToNullExt = dLam;

                nullpoint.mIsPointNullExt = true;
                // When the new point is refused as a duplicate, an existing point within 0.00001
                // in lambda is flagged instead.
                if (!AddMeasurePoint(nullpoint))
                {
                    foreach (MeasurePointBase MP in mPoints)
                    {
                        double dLam1 = VecXY.GetLambdaSounder(According.mP1, According.mP2, MP.GetTheViewPoint());
                        if (System.Math.Abs(dLam1 - dLam) < 0.00001)
                        {
                            MP.mIsPointNullExt = true;
                            return true;
                        }
                    }
                }
                // Returns true whether or not a matching existing point was flagged.
                return true;
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }

        /// <summary>
        /// Asks every point to build its text; does nothing while the chain has no partial
        /// graphics.
        /// </summary>
        public void CreateMeasureText()
        {
            if (partialGraphics == null)
            {
                return;
            }
            foreach (MeasurePointBase MP in mPoints)
            {
                MP.CreateTheMeasureText();
            }
        }
        /// <summary>
        /// Only for bund chains: places the point texts along the measuring line so they do not
        /// overlap, handling each text side on its own. Exceptions are passed to Globals.AddError.
        /// </summary>
        public void ArrangeMeasurePoints()
        {
            if (!isBundType)
            {
                return;
            }

            try
            {
                LineXY actualMasLine = this.getMeasureLine;

                if (actualMasLine == null)
                {
                    return;
                }

                DistObjCollection LeftObjects = new DistObjCollection(this);
                DistObjCollection RightObjects = new DistObjCollection(this);

                int iCount = mPoints.Count;
                for (int i = 0; i < iCount; ++i)
                {
                    MeasurePointBase actualmp = mPoints[i];
                    // Points without a view point are left out and keep their previous text shift.
                    if (mPoints[i].mViewPoint == null)
                    {
                        continue;
                    }
                    double dLambda = LineXY.GetLambdaSounder(actualMasLine, mPoints[i].GetTheViewPoint());
                    // Points with positive text direction go to one side, all others to the other;
                    // overlaps are resolved within each side only.
                    if (actualmp.IsTextDirPositiv())
                    {
                        DistObj newDistObj = new DistObj(dLambda, ref actualmp);
                        LeftObjects.Add(newDistObj);
                    }
                    else
                    {
                        DistObj newDistObj = new DistObj(dLambda, ref actualmp);
                        RightObjects.Add(newDistObj);
                    }
                }

                // Sorting has to precede RepairOverlappings, and SetLambdaToRefMPBase has to come
                // last to pass the finished shifts on.
                LeftObjects.SortDistance();
                RightObjects.SortDistance();

                LeftObjects.RepairOverlappings();
                RightObjects.RepairOverlappings();

                LeftObjects.SetLambdaToRefMPBase();
                RightObjects.SetLambdaToRefMPBase();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Builds a new chain with copied view line ends and base data, but adds the same point
        /// objects, so both chains share them and each point's mParent is left as it was.
        /// </summary>
        public Obj2DMeasurementChain Copy()
        {
            Obj2DMeasurementChain OBJECT;
            OBJECT = new Obj2DMeasurementChain(this.mPartialRef, new VecXY(this.mViewLine.mP1), new VecXY(this.mViewLine.mP2), this.mDist, this.mPara, this.mFilterNumber, this.mWithDottedRelationLine);
            OBJECT.CopyBaseData(this); //Alle sonstigen Attribute übernehmen

            foreach (MeasurePointBase MD1 in this.mPoints)
            {
                OBJECT.mPoints.Add(MD1);
            }

            return OBJECT;
        }

    }
}

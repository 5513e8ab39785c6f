/*
 * Defines two 2D drawing objects: a solid line and an angle dimension that marks the angle between
 * two arms meeting at a vertex. The angle dimension stores a vertex mP1, arm points mP2 and mP3,
 * and a place point mP4. On Draw it turns these once into a cached MeasureLineCollection plus a
 * text, text position and anchor. Every move, copy, clone or transform clears that cache, so the
 * next Draw rebuilds it. The short arms, a chord arc and the value text are drawn around mP4, and
 * a dotted line leads back to the vertex. PickEdge reads the cached lines, so it only finds them
 * after a Draw has built them.
 */
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using MCppLink;
using System;
using System.Drawing;

namespace BeaverDll.View2D
{
    /// <summary>
    /// Line segment with a solid pen style. Each transform and clone method builds a new
    /// Obj2DVisibleLine and copies the base data, so the result keeps the visible-line type rather
    /// than becoming a plain Obj2DLine.
    /// </summary>
    public class Obj2DVisibleLine : Obj2DLine
    {
        public Obj2DVisibleLine(VecXYZ p1, VecXYZ p2) : base(p1, p2)
        {
            this.mPenStyle = (byte)eLineTypes.solid;
        }
        /// <summary>
        /// PolyPointW endpoints are placed in the XY plane with Z set to 0.
        /// </summary>
        public Obj2DVisibleLine(PolyPointW p1, PolyPointW p2) : base(new VecXYZ(p1.X, p1.Y, 0.0), new VecXYZ(p2.X, p2.Y, 0.0))
        {
            this.mPenStyle = (byte)eLineTypes.solid;
        }
        /// <summary>
        /// Both endpoints go through the 3D matrix. The partial graphics reference is overwritten
        /// only when one is given; otherwise the copy keeps whatever CopyBaseData set.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {
            VecXYZ p = matrix.MultPoint(this.mP1);
            VecXYZ p2 = matrix.MultPoint(this.mP2);
            Obj2DVisibleLine obj2DVisibleLine = new Obj2DVisibleLine(p, p2);
            obj2DVisibleLine.CopyBaseData(this);
            if (partial != null)
            {
                obj2DVisibleLine.partialGraphics = partial;
            }
            return obj2DVisibleLine;
        }
        /// <summary>
        /// Shifts both endpoints by u and sets Z to 0, so any Z value of the source is not carried
        /// into the copy.
        /// </summary>
        public override Obj2D GetTransformedClone(VecXY u)
        {
            Obj2DVisibleLine obj2DVisibleLine = new Obj2DVisibleLine(new VecXYZ(this.mP1.X + u.X, this.mP1.Y + u.Y, 0.0), new VecXYZ(this.mP2.X + u.X, this.mP2.Y + u.Y, 0.0));
            obj2DVisibleLine.CopyBaseData(this);
            return obj2DVisibleLine;
        }
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            Obj2DVisibleLine obj2DVisibleLine = new Obj2DVisibleLine(M.GetTransformedVec(this.mP1), M.GetTransformedVec(this.mP2));
            obj2DVisibleLine.CopyBaseData(this);
            return obj2DVisibleLine;
        }
        public override eObj2DTypes typ
        {
            get
            {
                return eObj2DTypes.visible_line;
            }
        }
        public override string toolTipMask
        {
            get
            {
                return "Line";
            }
        }
    }
    /// <summary>
    /// mP1 is the vertex, mP2 and mP3 lie on the two arms, and mP4 is where the symbol and text go.
    /// Serialized fields hold only these inputs and settings. The NonSerialized fields are derived
    /// by CreateMeasureAngle; after deserialization mDrawLines is null, so the next Draw rebuilds
    /// them.
    /// </summary>
    [Serializable]
    public class Obj2DMeasureAngle : Obj2D
    {
        public VecXY mP1;
        public VecXY mP2;
        public VecXY mP3;
        public VecXY mP4;
        /// <summary>
        /// Index into the device font list. CreateMeasureAngle resets it to 0 when it is not below
        /// dev.normTableStyles.mFontList.Count.
        /// </summary>
        public byte mTextInd;
        [NonSerialized]
        private eTextPlacePoint mTextPlacePoint;
        [NonSerialized]
        private string mText;
        [NonSerialized]
        private VecXY mTextPos;
        /// <summary>
        /// Cache of built segments, where null means stale. Every method that moves points or
        /// copies base data sets it to null, and both build methods only work when it is null.
        /// </summary>
        [NonSerialized]
        private MeasureLineCollection mDrawLines;
        /// <summary>
        /// When true, a dotted segment from the vertex to the place point is added to the cache.
        /// </summary>
        public bool mShowLineToAnglePoint;
        /// <summary>
        /// Chooses the text format: ConvertAngelToPCString when true, otherwise the degree value
        /// with one decimal followed by a degree sign.
        /// </summary>
        private bool mDrawPC;
        /// <summary>
        /// mP4 may be null, in which case CreateMeasureAngle derives a default place point. The
        /// filter number starts at 81004, and the fill color is kept equal to the edge color.
        /// </summary>
        public Obj2DMeasureAngle(VecXY p1, VecXY p2, VecXY p3, VecXY p4, bool drawPC)
        {
            this.mTextPlacePoint = eTextPlacePoint.center_left;
            this.mShowLineToAnglePoint = true;
            this.mP1 = p1;
            this.mP2 = p2;
            this.mP3 = p3;
            this.mP4 = p4;
            this.mDrawPC = drawPC;
            this.mFilterNumber = 81004;
            this.mFillColor = this.mEdgeColor;
        }
        private void AddLine(VecXY p1, VecXY p2)
        {
            this.mDrawLines.Add(new MeasureLine(p1, p2));
        }
        /// <summary>
        /// Used only for the dotted vertex-to-place segment; all other segments go through the
        /// two-argument overload.
        /// </summary>
        private void AddLine(VecXY p1, VecXY p2, eLineTypes lineType)
        {
            this.mDrawLines.Add(new MeasureLine(p1, p2, lineType));
        }
        /// <summary>
        /// Builds the cached segments, text, text position and anchor from the four points, and
        /// does nothing while a cache already exists. Any exception goes to Globals.AddError, and
        /// the cache keeps whatever segments were added before the failure.
        /// </summary>
        public void CreateMeasureAngle(Device2D dev)
        {
            try
            {
                if (this.mDrawLines == null)
                {
                    if ((int)this.mTextInd >= dev.normTableStyles.mFontList.Count)
                    {
                        this.mTextInd = 0;
                    }
                    this.mDrawLines = new MeasureLineCollection();
                    // The default place point lies along the sum of the two arm unit vectors,
                    // scaled by 0.015 divided by the partial's mMasure. Example: arms along +X and
                    // +Y with mMasure 1 give mP4 = mP1 + (0.015, 0.015). Arms pointing in opposite
                    // directions sum to zero and put mP4 on the vertex.
                    if (this.mP4 == null)
                    {
                        VecXY arm1Unit = VecXY.Normalize(this.mP2 - this.mP1);
                        VecXY arm2Unit = VecXY.Normalize(this.mP3 - this.mP1);
                        double placeScale = 0.015 / this.mPartialRef.mMasure;
                        this.mP4 = new VecXY(this.mP1.X + (arm1Unit.X + arm2Unit.X) * placeScale, this.mP1.Y + (arm1Unit.Y + arm2Unit.Y) * placeScale);
                    }
                    VecXY arm1 = new VecXY(this.mP2.X - this.mP1.X, this.mP2.Y - this.mP1.Y);
                    VecXY arm2 = new VecXY(this.mP3.X - this.mP1.X, this.mP3.Y - this.mP1.Y);
                    VecXY toPlacePoint = new VecXY(this.mP4.X - this.mP1.X, this.mP4.Y - this.mP1.Y);
                    double arm1Length = arm1.Length();
                    double arm2Length = arm2.Length();
                    double placeLineLength = toPlacePoint.Length();
                    // Arms shorter than 1E-05 have no usable direction. Returning here leaves an
                    // empty but non-null cache, so nothing is drawn and no rebuild is tried until
                    // a move or copy clears it.
                    if (arm1Length < 1E-05 || arm2Length < 1E-05)
                    {
                        return;
                    }
                    // p is the offset from the vertex to the place point. Appending its
                    // translation moves the arm matrices' origin from mP1 to mP4, so the arms and
                    // arc are drawn at the place point with the real arm directions.
                    VecXY p = new VecXY(this.mP4.X - this.mP1.X, this.mP4.Y - this.mP1.Y);
                    double arm1Angle = Math.Atan2(arm1.Y, arm1.X);
                    // Rotating by the arm's Atan2 angle and then translating maps local +X onto
                    // the arm direction, so a local point (d, 0) lies d along that arm.
                    Matrix32 arm1Matrix = Matrix32.RotationZ(Math.Cos(-arm1Angle), Math.Sin(-arm1Angle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y);
                    arm1Matrix *= Matrix32.Translation(p.X, p.Y);
                    double arm2Angle = Math.Atan2(arm2.Y, arm2.X);
                    Matrix32 arm2Matrix = Matrix32.RotationZ(Math.Cos(-arm2Angle), Math.Sin(-arm2Angle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y);
                    arm2Matrix *= Matrix32.Translation(p.X, p.Y);
                    // Atan2 returns angles in (-π, π], so the raw difference can reach almost
                    // 360°. Folding values above 180° keeps the smaller angle, and armsStraddle records
                    // that the arms straddle ±180°. Example: arms at 170° and -170° give 340°,
                    // which folds to 20°.
                    double angleDeg = Math.Abs(arm1Angle - arm2Angle) * 180.0 / Math.PI;
                    bool armsStraddle = false;
                    if (angleDeg > 180.0)
                    {
                        angleDeg = 360.0 - angleDeg;
                        armsStraddle = true;
                    }
                    bool arm1AngleLarger = arm1Angle > arm2Angle;
                    double placeAngle = Math.Atan2(toPlacePoint.Y, toPlacePoint.X);
                    // Unlike the arm matrices, this one is not shifted to mP4. Its local segment
                    // of length placeLineLength therefore runs from the vertex mP1 to mP4, which gives the
                    // dotted line.
                    Matrix32 placeLineMatrix = Matrix32.RotationZ(Math.Cos(-placeAngle), Math.Sin(-placeAngle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y);
                    // The plain mean of two Atan2 angles bisects the reflex side when the arms
                    // straddle ±180°, and adding π turns it into the small angle. The two clauses
                    // together cover every straddling pair. Example: arms at 170° and -170° have a
                    // mean of 0°; they straddle with arm1 larger, so the bisector becomes 180°,
                    // which lies between them.
                    bool bisectorFlipped = (arm1Angle >= 0.0 && armsStraddle & arm1AngleLarger) || (arm1Angle < 0.0 && (armsStraddle && !arm1AngleLarger));
                    double bisectorAngle = 0.0;
                    if (bisectorFlipped)
                    {
                        bisectorAngle = (arm1Angle - arm2Angle) / 2.0 + arm2Angle + Math.PI;
                    }
                    else
                    {
                        bisectorAngle = (arm1Angle - arm2Angle) / 2.0 + arm2Angle;
                    }
                    double bisectorAngleDeg = bisectorAngle * 180.0 / Math.PI;
                    Matrix32 bisectorMatrix = Matrix32.RotationZ(Math.Cos(-bisectorAngle), Math.Sin(-bisectorAngle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y);
                    bisectorMatrix *= Matrix32.Translation(p.X, p.Y);
                    // p2 is the local origin, p3 and p4 are the arm ends at LengthAngleArm, and p5
                    // ends the dotted line at the vertex-to-place distance. Each point is mapped
                    // through its own matrix.
                    VecXY p2 = new VecXY(0.0, 0.0);
                    VecXY p3 = new VecXY(this.LengthAngleArm, 0.0);
                    VecXY p4 = new VecXY(this.LengthAngleArm, 0.0);
                    VecXY p5 = new VecXY(placeLineLength, 0.0);
                    // When mFilterNumber is 81020, the two arm segments are left out and only the
                    // arc, the dotted line and the text remain.
                    if (this.mFilterNumber != 81020)
                    {
                        this.AddLine(arm1Matrix.MultPoint(new VecXY(p2.X, p2.Y)), arm1Matrix.MultPoint(new VecXY(p3.X, p3.Y)));
                        this.AddLine(arm2Matrix.MultPoint(new VecXY(p2.X, p2.Y)), arm2Matrix.MultPoint(new VecXY(p4.X, p4.Y)));
                    }
                    if (this.mShowLineToAnglePoint)
                    {
                        this.AddLine(placeLineMatrix.MultPoint(new VecXY(p2.X, p2.Y)), placeLineMatrix.MultPoint(new VecXY(p5.X, p5.Y)), eLineTypes.dotted);
                    }
                    // The text point lies LengthTextStart along the bisector from the place point.
                    // bisectorStart is the place point itself and is used later to tell whether
                    // the text point is to the right or left of it.
                    VecXY p6 = new VecXY(this.LengthTextStart, 0.0);
                    VecXY bisectorStart = bisectorMatrix.MultPoint(p2);
                    VecXY textStart = bisectorMatrix.MultPoint(p6);
                    // When arm1 lies at arm2Angle + angleDeg (modulo 360°), the sweep runs from
                    // angleDeg down to 0, measured from arm2. Otherwise it runs from 0 up to
                    // angleDeg, measured from arm1. Either way the first chord starts at the arm1
                    // end of the arc and the last chord ends at the arm2 end.
                    bool sweepBackward = (arm1Angle >= 0.0 && !armsStraddle && arm1AngleLarger) || (arm1Angle < 0.0 && (armsStraddle || arm1AngleLarger));
                    double stepDeg = 5.0;
                    double stepSign = 1.0;
                    bool lastStep = false;
                    double sweptDeg = 0.0;
                    VecXY radiusPoint = new VecXY(this.RadiusAngleArc, 0.0);
                    VecXY chordStart = new VecXY(radiusPoint);
                    chordStart = arm1Matrix.MultPoint(chordStart);
                    if (sweepBackward)
                    {
                        sweptDeg = angleDeg;
                        stepSign = -1.0;
                    }
                    // Each pass moves 5° and adds one chord of radius RadiusAngleArc. The step
                    // that would pass the end is clamped to it and stops the loop, which gives
                    // floor(angleDeg/5)+1 chords. Example: 12° yields ends at 5°, 10° and 12°, so
                    // three chords; exactly 10° yields a last chord of zero length.
                    do
                    {
                        double baseAngle = 0.0;
                        sweptDeg += stepSign * stepDeg;
                        if (sweepBackward)
                        {
                            baseAngle = arm2Angle;
                            if (sweptDeg < 0.0)
                            {
                                sweptDeg = 0.0;
                                lastStep = true;
                            }
                        }
                        else
                        {
                            baseAngle = arm1Angle;
                            if (sweptDeg > angleDeg)
                            {
                                sweptDeg = angleDeg;
                                lastStep = true;
                            }
                        }
                        double chordAngle = sweptDeg * Math.PI / 180.0 + baseAngle;
                        // Uses the same rotation, vertex translation and place-point translation
                        // as the arm matrices, so the arc is centred on mP4.
                        VecXY chordEnd = (Matrix32.RotationZ(Math.Cos(-chordAngle), Math.Sin(-chordAngle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y) * Matrix32.Translation(p.X, p.Y)).MultPoint(new VecXY(radiusPoint));
                        this.AddLine(chordStart, chordEnd);
                        chordStart = chordEnd;
                    }
                    while (!lastStep);
                    if (this.mDrawPC)
                    {
                        this.mText = doubleObj.ConvertAngelToPCString(angleDeg, 1, true);
                    }
                    else
                    {
                        this.mText = doubleObj.ConvertToText(angleDeg, 1) + "°";
                    }
                    this.mTextPos = textStart;
                    // True when the bisector lies within 22° of ±90°.
                    bool nearVertical = Math.Abs(Math.Abs(bisectorAngleDeg) - 90.0) <= 22.0;
                    bool obtuse = angleDeg > 90.0;
                    // For obtuse angles or bisectors that are not near vertical, the anchor is
                    // center_left when the text point lies at or to the right of the place point,
                    // and center_rigth otherwise.
                    if (angleDeg > 90.0 || !nearVertical)
                    {
                        if ((textStart - bisectorStart).X >= 0.0)
                        {
                            this.mTextPlacePoint = eTextPlacePoint.center_left;
                        }
                        else
                        {
                            this.mTextPlacePoint = eTextPlacePoint.center_rigth;
                        }
                    }
                    // Obtuse angles pull the text in to 0.7 of LengthTextStart. Acute angles with
                    // a near-vertical bisector push it out to 1.2 and centre it; for example, a
                    // 60° angle with its bisector at 90° puts the text 0.0048 along the bisector.
                    // Acute angles with other bisectors keep the text at LengthTextStart.
                    if (obtuse)
                    {
                        this.mTextPos = bisectorMatrix.MultPoint(new VecXY(this.LengthTextStart * 0.7, 0.0));
                    }
                    else if (nearVertical)
                    {
                        this.mTextPos = bisectorMatrix.MultPoint(new VecXY(this.LengthTextStart * 1.2, 0.0));
                        this.mTextPlacePoint = eTextPlacePoint.center_center;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Variant that draws a slope triangle instead of an arc for angles below 75°, and labels
        /// it with tan(angle) × 10 to one decimal, without a degree sign. Angles of 75° or more are
        /// handed to CreateMeasureAngle.
        /// </summary>
        public void CreateMeasureAngle_New(Device2D dev)
        {
            try
            {
                if (this.mDrawLines == null)
                {
                    if ((int)this.mTextInd >= dev.normTableStyles.mFontList.Count)
                    {
                        this.mTextInd = 0;
                    }
                    this.mDrawLines = new MeasureLineCollection();
                    if (this.mP4 == null)
                    {
                        VecXY arm1Unit = VecXY.Normalize(this.mP2 - this.mP1);
                        VecXY arm2Unit = VecXY.Normalize(this.mP3 - this.mP1);
                        double placeScale = 0.015 / this.mPartialRef.mMasure;
                        this.mP4 = new VecXY(this.mP1.X + (arm1Unit.X + arm2Unit.X) * placeScale, this.mP1.Y + (arm1Unit.Y + arm2Unit.Y) * placeScale);
                    }
                    VecXY arm1 = new VecXY(this.mP2.X - this.mP1.X, this.mP2.Y - this.mP1.Y);
                    VecXY arm2 = new VecXY(this.mP3.X - this.mP1.X, this.mP3.Y - this.mP1.Y);
                    VecXY toPlacePoint = new VecXY(this.mP4.X - this.mP1.X, this.mP4.Y - this.mP1.Y);
                    double arm1Length = arm1.Length();
                    double arm2Length = arm2.Length();
                    double placeLineLength = toPlacePoint.Length();
                    if (arm1Length < 1E-05 || arm2Length < 1E-05)
                    {
                        return;
                    }
                    VecXY p = new VecXY(this.mP4.X - this.mP1.X, this.mP4.Y - this.mP1.Y);
                    double arm1Angle = Math.Atan2(arm1.Y, arm1.X);
                    Matrix32 arm1Matrix = Matrix32.RotationZ(Math.Cos(-arm1Angle), Math.Sin(-arm1Angle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y);
                    arm1Matrix *= Matrix32.Translation(p.X, p.Y);
                    double arm2Angle = Math.Atan2(arm2.Y, arm2.X);
                    Matrix32 arm2Matrix = Matrix32.RotationZ(Math.Cos(-arm2Angle), Math.Sin(-arm2Angle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y);
                    arm2Matrix *= Matrix32.Translation(p.X, p.Y);
                    double angleDeg = Math.Abs(arm1Angle - arm2Angle) * 180.0 / Math.PI;
                    bool armsStraddle = false;
                    if (angleDeg > 180.0)
                    {
                        angleDeg = 360.0 - angleDeg;
                        armsStraddle = true;
                    }
                    bool arm1AngleLarger = arm1Angle > arm2Angle;
                    double placeAngle = Math.Atan2(toPlacePoint.Y, toPlacePoint.X);
                    // The cache must be set back to null before delegating. CreateMeasureAngle
                    // only builds when mDrawLines is null, and would otherwise keep this empty
                    // collection.
                    if (angleDeg >= 75.0 || angleDeg <= -75.0)
                    {
                        this.mDrawLines = null;
                        this.CreateMeasureAngle(dev);
                        return;
                    }
                    Matrix32 placeLineMatrix = Matrix32.RotationZ(Math.Cos(-placeAngle), Math.Sin(-placeAngle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y);
                    bool bisectorFlipped = (arm1Angle >= 0.0 && armsStraddle && arm1AngleLarger) || (arm1Angle < 0.0 && (armsStraddle && !arm1AngleLarger));
                    double bisectorAngle = 0.0;
                    if (bisectorFlipped)
                    {
                        bisectorAngle = (arm1Angle - arm2Angle) / 2.0 + arm2Angle + Math.PI;
                    }
                    else
                    {
                        bisectorAngle = (arm1Angle - arm2Angle) / 2.0 + arm2Angle;
                    }
                    double bisectorAngleDeg = bisectorAngle * 180.0 / Math.PI;
                    Matrix32 bisectorMatrix = Matrix32.RotationZ(Math.Cos(-bisectorAngle), Math.Sin(-bisectorAngle)) * Matrix32.Translation(this.mP1.X, this.mP1.Y) * Matrix32.Translation(p.X, p.Y);
                    // sqrt((tan θ · L)² + L²) equals L / cos θ, the length along arm2 whose
                    // projection on arm1 is L. The third segment below therefore closes a right
                    // triangle with its right angle at the arm1 end. Example: 45° with L = 0.004
                    // gives about 0.00566, and the closing leg is 0.004 long.
                    double arm2DrawLength = Math.Sqrt(Math.Pow(Math.Tan(angleDeg * Math.PI / 180.0) * this.LengthAngleArm, 2.0) + Math.Pow(this.LengthAngleArm, 2.0));
                    VecXY p2 = new VecXY(0.0, 0.0);
                    VecXY p3 = new VecXY(this.LengthAngleArm, 0.0);
                    VecXY p4 = new VecXY(arm2DrawLength, 0.0);
                    VecXY p5 = new VecXY(placeLineLength, 0.0);
                    if (this.mFilterNumber != 81020)
                    {
                        this.AddLine(arm1Matrix.MultPoint(new VecXY(p2.X, p2.Y)), arm1Matrix.MultPoint(new VecXY(p3.X, p3.Y)));
                        this.AddLine(arm2Matrix.MultPoint(new VecXY(p2.X, p2.Y)), arm2Matrix.MultPoint(new VecXY(p4.X, p4.Y)));
                        this.AddLine(arm1Matrix.MultPoint(new VecXY(p3.X, p3.Y)), arm2Matrix.MultPoint(new VecXY(p4.X, p4.Y)));
                    }
                    if (this.mShowLineToAnglePoint)
                    {
                        this.AddLine(placeLineMatrix.MultPoint(new VecXY(p2.X, p2.Y)), placeLineMatrix.MultPoint(new VecXY(p5.X, p5.Y)), eLineTypes.dotted);
                    }
                    // The text point sits 0.001 further out along the bisector than in the arc
                    // version.
                    VecXY p6 = new VecXY(this.LengthTextStart + 0.001, 0.0);
                    VecXY bisectorStart = bisectorMatrix.MultPoint(p2);
                    VecXY textStart = bisectorMatrix.MultPoint(p6);
                    // Rise over a run of 10: 45° gives 10, and about 26.57° gives 5.
                    double risePerTen = Math.Tan(angleDeg * Math.PI / 180.0) * 10.0;
                    this.mText = doubleObj.ConvertToText(risePerTen, 1);
                    this.mTextPos = textStart;
                    bool nearVertical = Math.Abs(Math.Abs(bisectorAngleDeg) - 90.0) <= 22.0;
                    // Angles here are below 75°, so this branch runs only when the bisector is not
                    // near vertical. Otherwise the anchor keeps its current value, which is
                    // center_left on a new object.
                    if (angleDeg > 90.0 || !nearVertical)
                    {
                        if ((textStart - bisectorStart).X >= 0.0)
                        {
                            this.mTextPlacePoint = eTextPlacePoint.center_left;
                        }
                        else
                        {
                            this.mTextPlacePoint = eTextPlacePoint.center_rigth;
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
        /// Clearing the cache makes the copy rebuild from its own points. mShowLineToAnglePoint,
        /// mTextInd and mPenIndex are taken over only when the source is also an Obj2DMeasureAngle;
        /// mDrawPC arrives through the constructor in each clone method.
        /// </summary>
        public override void CopyBaseData(Obj2D baseObj)
        {
            base.CopyBaseData(baseObj);
            this.mDrawLines = null;
            if (baseObj is Obj2DMeasureAngle)
            {
                Obj2DMeasureAngle obj2DMeasureAngle = (Obj2DMeasureAngle)baseObj;
                this.mShowLineToAnglePoint = obj2DMeasureAngle.mShowLineToAnglePoint;
                this.mTextInd = obj2DMeasureAngle.mTextInd;
                this.mPenIndex = obj2DMeasureAngle.mPenIndex;
            }
        }
        /// <summary>
        /// Move and MoveOnDir change only the place point, so the symbol and text move while the
        /// vertex and arms stay put. MoveOnDirWithOriginPoint shifts all four points together.
        /// </summary>
        public override void Move(VecXY newPlacePoint)
        {
            this.mP4 = newPlacePoint;
            this.mDrawLines = null;
        }
        public override void MoveOnDir(VecXY moveVector)
        {
            this.mP4 += moveVector;
            this.mDrawLines = null;
        }
        public override void MoveOnDirWithOriginPoint(VecXY moveVector)
        {
            this.mP1 += moveVector;
            this.mP2 += moveVector;
            this.mP3 += moveVector;
            this.mP4 += moveVector;
            this.mDrawLines = null;
        }
        /// <summary>
        /// Clone and the transform methods all follow one pattern: construct from the (transformed)
        /// points and mDrawPC, then call CopyBaseData, which also clears the cache.
        /// </summary>
        public override Obj2D Clone()
        {
            Obj2DMeasureAngle obj2DMeasureAngle = new Obj2DMeasureAngle(this.mP1, this.mP2, this.mP3, this.mP4, this.mDrawPC);
            obj2DMeasureAngle.CopyBaseData(this);
            return obj2DMeasureAngle;
        }
        /// <summary>
        /// MultPoint2 maps each 2D point through the 3D matrix. The partial graphics reference is
        /// set only when one is given.
        /// </summary>
        public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
        {
            VecXY p = matrix.MultPoint2(this.mP1);
            VecXY p2 = matrix.MultPoint2(this.mP2);
            VecXY p3 = matrix.MultPoint2(this.mP3);
            VecXY p4 = matrix.MultPoint2(this.mP4);
            Obj2DMeasureAngle obj2DMeasureAngle = new Obj2DMeasureAngle(p, p2, p3, p4, this.mDrawPC);
            obj2DMeasureAngle.CopyBaseData(this);
            if (partial != null)
            {
                obj2DMeasureAngle.partialGraphics = partial;
            }
            return obj2DMeasureAngle;
        }
        public override Obj2D GetTransformedClone(VecXY u)
        {
            Obj2DMeasureAngle obj2DMeasureAngle = new Obj2DMeasureAngle(new VecXY(this.mP1.X + u.X, this.mP1.Y + u.Y), new VecXY(this.mP2.X + u.X, this.mP2.Y + u.Y), new VecXY(this.mP3.X + u.X, this.mP3.Y + u.Y), new VecXY(this.mP4.X + u.X, this.mP4.Y + u.Y), this.mDrawPC);
            obj2DMeasureAngle.CopyBaseData(this);
            return obj2DMeasureAngle;
        }
        public override Obj2D GetTransformedClone(Matrix32 M)
        {
            Obj2DMeasureAngle obj2DMeasureAngle = new Obj2DMeasureAngle(M.GetTransformedVec(this.mP1.X, this.mP1.Y), M.GetTransformedVec(this.mP2.X, this.mP2.Y), M.GetTransformedVec(this.mP3.X, this.mP3.Y), M.GetTransformedVec(this.mP4.X, this.mP4.Y), this.mDrawPC);
            obj2DMeasureAngle.CopyBaseData(this);
            return obj2DMeasureAngle;
        }
        /// <summary>
        /// Tests only the vertex and the place point. The result is true when either lies strictly
        /// inside the box, or when VecXY.IsLineIntersection reports the segment between them
        /// meeting either diagonal of the box. The arms and arc are not tested, and the inside
        /// checks expect x1 &lt; x2 and y1 &lt; y2.
        /// </summary>
        public override bool HasRegionIntersection(double x1, double x2, double y1, double y2)
        {
            VecXY vertex = new VecXY(this.mP1);
            VecXY placePoint = new VecXY(this.mP4);
            return (vertex.X > x1 && vertex.X < x2 && vertex.Y > y1 && vertex.Y < y2) || (placePoint.X > x1 && placePoint.X < x2 && placePoint.Y > y1 && placePoint.Y < y2) || VecXY.IsLineIntersection(vertex, placePoint, new VecXY(x1, y1), new VecXY(x2, y2)) || VecXY.IsLineIntersection(vertex, placePoint, new VecXY(x2, y1), new VecXY(x1, y2));
        }
        /// <summary>
        /// The object is either kept whole or dropped: the list holds it only when the vertex and
        /// place point both lie strictly inside the box from a to b. Errors are logged and return
        /// the empty list.
        /// </summary>
        public override Obj2DList Clip(VecXY a, VecXY b)
        {
            Obj2DList obj2DList = new Obj2DList();
            try
            {
                if (this.mP1.X > a.X && this.mP1.X < b.X && this.mP1.Y > a.Y && this.mP1.Y < b.Y && this.mP4.X > a.X && this.mP4.X < b.X && this.mP4.Y > a.Y && this.mP4.Y < b.Y)
                {
                    obj2DList.Add(this);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return obj2DList;
        }
        /// <summary>
        /// Builds the cache if needed, then draws every cached segment. When a text exists, it is
        /// drawn at mTextPos with mTextInd, the chosen anchor and no rotation.
        /// </summary>
        public override void Draw(Device2D dev)
        {
            this.CreateMeasureAngle(dev);
            foreach (MeasureLine measureLine in this.mDrawLines)
            {
                dev.DrawLine(measureLine.mP1, measureLine.mP2);
            }
            if (this.mText != null)
            {
                dev.DrawText(this.mText, this.mTextInd, this.mTextPlacePoint, this.mTextPos.X, this.mTextPos.Y, 0.0);
            }
        }
        public override ePickResults PickEdge(EqRay viewRay, double dMaxDis, ref EqRay Edge, ref VecXYZ sounderPoint, ref EqPlane IP, ref double dDis)
        {
            ePickResults result;
            // While Globals.mPickLines is set, this object never reports a hit.
            if (Globals.mPickLines)
            {
                result = ePickResults.nothing;
            }
            else
            {
                // The lines come from an earlier Draw. If mDrawLines is still null, the loop
                // throws, and the catch logs the error and returns nothing.
                try
                {
                    double lineLength = 0.0;
                    double lambda = 0.0;
                    double bestDis = 1E+16;
                    VecXY viewPoint = new VecXY(viewRay.Org.X, viewRay.Org.Y);
                    EqRay eqRay = null;
                    int lineIndex = 0;
                    // Only the first two cached segments are tested; when the arms are drawn,
                    // these are the two arm lines. lambda is used as a distance from mP1 along the
                    // segment, as the sounderPoint calculation shows.
                    foreach (MeasureLine measureLine in this.mDrawLines)
                    {
                        if (lineIndex > 1)
                        {
                            break;
                        }
                        lineLength = measureLine.mP1.GetDistanceTo(measureLine.mP2);
                        lambda = LineXY.GetLambdaSounder(measureLine, viewPoint);
                        // Within dMaxDis of either end, a hit only needs a distance under dMaxDis
                        // and replaces any earlier hit without comparing to bestDis. Along the
                        // rest of the segment, extended by dMaxDis at each end, a hit must also
                        // beat bestDis.
                        if (Math.Abs(lambda) < dMaxDis || Math.Abs(lineLength - lambda) < dMaxDis)
                        {
                            dDis = Math.Abs(VecXY.GetDistanePointLine(measureLine.mP1, measureLine.mP2, viewPoint));
                            if (dDis < dMaxDis)
                            {
                                bestDis = dDis;
                                eqRay = new EqRay(true, measureLine.mP1.X, measureLine.mP1.Y, 0.0, measureLine.mP2.X, measureLine.mP2.Y, 0.0, this);
                                sounderPoint = eqRay.Org + VecXYZ.Normalize(eqRay.Dir) * lambda;
                            }
                        }
                        else if (lambda > -dMaxDis && lambda < lineLength + dMaxDis)
                        {
                            dDis = Math.Abs(VecXY.GetDistanePointLine(measureLine.mP1, measureLine.mP2, viewPoint));
                            if (dDis < dMaxDis && dDis < bestDis)
                            {
                                bestDis = dDis;
                                eqRay = new EqRay(true, measureLine.mP1.X, measureLine.mP1.Y, 0.0, measureLine.mP2.X, measureLine.mP2.Y, 0.0, this);
                                sounderPoint = eqRay.Org + VecXYZ.Normalize(eqRay.Dir) * lambda;
                            }
                        }
                        lineIndex++;
                    }
                    // A hit returns the segment as Edge, a plane through the foot point with
                    // normal +Z as IP, and bestDis in dDis.
                    if (eqRay != null)
                    {
                        dDis = bestDis;
                        Edge = EqRay.Clone(eqRay);
                        IP = new EqPlane(sounderPoint, new VecXYZ(0.0, 0.0, 1.0));
                        result = ePickResults.solid;
                    }
                    else
                    {
                        result = ePickResults.nothing;
                    }
                }
                catch (Exception ex)
                {
                    Globals.AddError(ex);
                    result = ePickResults.nothing;
                }
            }
            return result;
        }
        public override eObj2DTypes typ
        {
            get
            {
                return eObj2DTypes.measure;
            }
        }
        public override string toolTipMask
        {
            get
            {
                return "Winkelmasz";
            }
        }
        /// <summary>
        /// Copies the line and fill colours, font index and pen index from the format. The cached
        /// segments are left as they are.
        /// </summary>
        public override void OverrideDrawFormat(Object2DDrawFormat drF, bool showUnit, bool showNullDecimals)
        {
            this.mEdgeColor = Color.FromArgb(drF.mLineColor);
            this.mFillColor = Color.FromArgb(drF.mFillColor);
            this.mTextInd = drF.miFont;
            this.mPenIndex = drF.miPenWidth;
        }
        /// <summary>
        /// Edge and fill get the same colour, matching the constructor's rule that fill equals
        /// edge.
        /// </summary>
        public override void OverrideTextFormat(CaptionSettings s)
        {
            this.mTextInd = s.Index_MES_DEFAULT;
            this.mEdgeColor = (this.mFillColor = Color.FromArgb(s.Color_MES_DEFAULT));
        }
        /// <summary>
        /// Null until the first build and again after any move or copy.
        /// </summary>
        public MeasureLineCollection DrawLines
        {
            get
            {
                return this.mDrawLines;
            }
        }
        public VecXY TextPos
        {
            get
            {
                return this.mTextPos;
            }
        }
        public string AngleText
        {
            get
            {
                return this.mText;
            }
        }
        public eTextPlacePoint TextPlacePoint
        {
            get
            {
                return this.mTextPlacePoint;
            }
        }
        /// <summary>
        /// Fixed symbol sizes: arms 0.004, arc radius 0.002 (half the arm length, so the arc lies
        /// inside the arms), and text start 0.004 along the bisector. Unlike the default place
        /// point, these are not divided by mMasure.
        /// </summary>
        public double LengthAngleArm
        {
            get
            {
                return 0.004;
            }
        }
        public double RadiusAngleArc
        {
            get
            {
                return 0.002;
            }
        }
        public double LengthTextStart
        {
            get
            {
                return 0.004;
            }
        }
    }
}

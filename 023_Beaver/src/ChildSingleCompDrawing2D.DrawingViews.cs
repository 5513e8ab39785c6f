/*
 * Builds a single-component drawing sheet out of six partial views on one multi-graphics page:
 * side, top, cross section, a section through the surrounding bars, and two areas that only
 * receive a page rectangle. CreateLayout fills mGraphics with the six partials and their view
 * angles. CreateDrawing, or CreateDrawingNeme on a fresh A4 landscape page, then gives each
 * partial its page rectangle and its hidden-surface 2D objects. It derives rounded scales from the
 * view extents, centres every partial with SetCenterAndMeasure, transfers the partials to the
 * device and adds automatic measures. The Display methods record mSideViewItem, mTopViewItem and
 * mCrossViewItem, which the scaling and centring steps read, so they must run first.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml.Serialization;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;

using BeaverExplorer;
using MCppLink;
using BeaverDll.View3D.XModel;

namespace Beaver
{
    public partial class ChildSingleCompDrawing2D : ChildView2D
    {
        public override bool CreateLayout()
        {
            // When mGraphics is null nothing is built, yet the method still reports success.
            if (mGraphics != null)
            {
                //das sind die Standartzeichnungen
                mGraphics.Add(new D2DPartialGraphics(mGraphics));
                // Six partials are added because the Display methods address indexes 0 to 5
                // directly: side, top, cross, build section, machine angles and project data.
                mGraphics.Add(new D2DPartialGraphics(mGraphics));
                mGraphics.Add(new D2DPartialGraphics(mGraphics));
                mGraphics.Add(new D2DPartialGraphics(mGraphics));
                mGraphics.Add(new D2DPartialGraphics(mGraphics));
                mGraphics.Add(new D2DPartialGraphics(mGraphics));

                //jetzt die Winkeln fuer die Standartzeichnungen
                mGraphics[0].mViewAngles = new VisualAngles(0, 0, eViewTypes.Viewer_IsoView);
                // Partials 0 to 2 get fixed iso angles; partials 4 and 5 get none here, and their
                // Display methods only set a page rectangle.
                mGraphics[1].mViewAngles = new VisualAngles(90, 0, eViewTypes.Viewer_IsoView);
                mGraphics[2].mViewAngles = new VisualAngles(0, -90, eViewTypes.Viewer_IsoView);

                // Partial 3 is the build-section view, whose ComputeHiddenSurface call uses these
                // angles, so it follows the overview orientation when one exists and otherwise
                // falls back to (90, 0).
                if (mOverViewAngles != null)
                    mGraphics[3].mViewAngles = new VisualAngles(mOverViewAngles.GetViewMatrix());
                else mGraphics[3].mViewAngles = new VisualAngles(90, 0);

                // The view type is set after either branch, so both paths end up with the iso view
                // type.
                mGraphics[3].mViewAngles.viewTyp = eViewTypes.Viewer_IsoView;
                
                //kein Blank (titleBlock) drauf
                mGraphics.drawTitleBlock = false;

                //Achse (pivot) standarmaessig nicht draufkommen
                mGraphics.mIsSingleCompDrawing = true;
                mGraphics.bColorFromMat = false;
            }

            return true;
        }

        public override void RefreshSolidModel(bool OnScreen)
        {
            try
            {
                // The first call after the flag is cleared only sets the flag and repaints,
                // leaving the rebuild to the next call once the incoming graphic has arrived.
                if(!mGraphicIsNotRefreshed)  //erstmal auf die Graphik warten, die einlaeuft
                {
                    mGraphicIsNotRefreshed = true;
                    Repaint(true);
                    return;
                }

                //erst mal die AutoMeasures
                mGraphics.theAutoMeasureObjs.Clear();
                // PlaceViewTriangles and AutomaticMeasures append to these lists during
                // CreateDrawing, so clearing them first keeps repeated refreshes from stacking
                // duplicate triangles and measures.
                mGraphics.theBattenInfoObjs.Clear();

                // The boolean result is ignored, so the 3D collections below are cleared even when
                // the drawing could not be built.
                CreateDrawing();             // das ist der echte Zeichen

                // The 2D objects have already been computed from these models by now, which is why
                // emptying them here does not affect the drawing.
                mD3DModel.objCollection.Clear();
                mD3DBoxModel.objCollection.Clear();

                // SetView runs only while no view box exists, so a view area the user already has
                // is kept across refreshes.
                if (mGraphics.mViewBox == null)  //das ist die free area der Einzelbereich
                {
                    mGraphics.SetView(true);
                }

                // With OnScreen false the drawing is rebuilt but not repainted, which suits
                // callers that print or export.
                if (OnScreen) Repaint(true);             // und draufzeigen
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so a failed refresh leaves the previous
                // screen content in place.
                Globals.AddError(ex);
            }
        }

        public override void RefreshBoxes()
        {
            // Box objects are cleared before RefreshBoxes2D so that the regenerated boxes replace
            // the old ones instead of adding to them.
            mGraphics.TheBoxObjs.Clear();

            RefreshBoxes2D();

            Repaint(true);
        }

        
        /// <summary>
        /// Maps the editor's length unit to a measure unit and sets the decimal count: microns use
        /// 1, millimetres 2, and meters, inches, feet and yards keep the default of 3.
        /// </summary>
        private eMeasureUnit GetMeasureUnit(ref int decimals)
        {
            decimals = 3;
            switch (DoubleEdit.DoubleBox.mLengthUnit)
            {
                case DoubleEdit.eLengthUnit.Mikro:
                    decimals = 1;
                    return eMeasureUnit.Mikron;
                case DoubleEdit.eLengthUnit.Mili:
                    decimals = 2;
                    return eMeasureUnit.Milimeter;
                case DoubleEdit.eLengthUnit.Meters:
                    return eMeasureUnit.Meter;
                case DoubleEdit.eLengthUnit.Inches:
                    return eMeasureUnit.Inches;
                case DoubleEdit.eLengthUnit.Feet:
                    return eMeasureUnit.Feet;
                case DoubleEdit.eLengthUnit.Yard:
                    return eMeasureUnit.Yards;
            }
            // A unit the switch does not list falls through to meters, but with 1 decimal instead
            // of the 3 that an explicit meter setting gets.
            decimals = 1; //no momaent
            return eMeasureUnit.Meter;
        }

        /// <summary>
        /// Same pipeline as CreateDrawing, but on a new A4 landscape page rather than mPrintData's
        /// page, without the build-section view and without the view triangles.
        /// </summary>
        public bool CreateDrawingNeme()
        {
            try
            {
                // ProjectData.mDecimals is passed by ref, so GetMeasureUnit writes the decimal
                // count straight into it while the unit feeds the length factor.
                ProjectData.mLengthFactor = GetLengthFactor(GetMeasureUnit(ref ProjectData.mDecimals));

                if (CreateComponentXModel())
                {
                    var pageDimension = new PageDimension(ePrintPageTypes.Format_A4_Landscape);
                    // Printable width and height are the page size less both margins, and all view
                    // rectangles are laid out as fractions of these.
                    var dWidth = pageDimension.widthMeter - (pageDimension.marginLeftMeter + pageDimension.marginRightMeter);
                    var dHeigth = pageDimension.heightMeter - (pageDimension.marginTopMeter + pageDimension.marginBottomMeter);
                    // Bottom-left corner of the printable area, the offset added to every view
                    // rectangle.
                    VecXY PageBorder = new VecXY(pageDimension.marginLeftMeter, pageDimension.marginBottomMeter);
                    // Keeps the page-border flag across the replacement of mGraphics, which would
                    // otherwise lose the user's choice.
                    var b = false;
                    if (mGraphics != null)
                        b = mGraphics.drawPageBorder;

                    mGraphics = new D2DMultyGraphics(this, new D2DStyleTables(), pageDimension);
                    mGraphics.drawPageBorder = b;

                    // g is never assigned, so DrawPageBorders receives null here, as it does in
                    // CreateDrawing.
                    D2DPartialGraphics g = null;

                    DisplaySideView(PageBorder, dWidth, dHeigth);
                    DisplayTopView(PageBorder, dWidth, dHeigth);
                    // DisplayBuildSectionView is not called, yet SetCenterAndMeasure still centres
                    // partial mCrossViewItem + 1, giving it the cross-view scale.
                    DisplayCrossView(PageBorder, dWidth, dHeigth);
                    DisplayMachineAnglesView(PageBorder, dWidth, dHeigth);
                    DisplayProjectDataView(PageBorder, dWidth, dHeigth);

                    // One margin for side and top: the largest of their six body distances plus
                    // 0.020, so both views are measured with room for their dimension lines.
                    var dist = Math.Max(mDistanceToBodySideBottom,
                        Math.Max(mDistanceToBodySideTop,
                        Math.Max(mDistanceToBodySideFoot,
                        Math.Max(mDistanceToBodyTopLeft,
                        Math.Max(mDistanceToBodyTopRight, mDistanceToBodyTopFoot))))) + 0.020;

                    // Taking the larger of the two results gives side and top views a single
                    // shared scale.
                    var d1 = mGraphics[mSideViewItem].GetMaximalMasure(dist);
                    var d2 = mGraphics[mTopViewItem].GetMaximalMasure(dist);
                    var mm = Math.Max(d1, d2);

                    var measure = mm;   //merken
                    // Rounds up to the next multiple of 5 strictly above the value, e.g. 12.3
                    // gives int(17.31 / 5) * 5 = 15 and exactly 15 gives 20; values up to 1 become
                    // 1.0.
                    if (mm > 1) mm = ((int)((mm + 5.01) / 5)) * 5;
                    else mm = 1.0;

                    dist = Math.Max(mDistanceToBodyCrossTop,
                        Math.Max(mDistanceToBodyCrossBottom,
                        Math.Max(mDistanceToBodyCrossLeft, mDistanceToBodyCrossRight))) + 0.030;

                    // A negative result is replaced by 10 plus the measure taken with zero
                    // distance.
                    var dMeasureCrossView = mGraphics[mCrossViewItem].GetMaximalMasure(dist);
                    if (dMeasureCrossView < 0)
                        dMeasureCrossView = 10 + mGraphics[mCrossViewItem].GetMaximalMasure(0.0);

                    var measureCrossView = dMeasureCrossView; //merken
                    if (dMeasureCrossView > 1) dMeasureCrossView = ((int)((dMeasureCrossView + 5.01) / 5)) * 5;
                    else dMeasureCrossView = 1.0;


                    // If rounding added less than 1 the scale is bumped by a further 5, e.g. 14.2
                    // rounds to 15 (gain 0.8) and ends at 20, while 12.3 stays at 15; the 1.0 case
                    // is excluded.
                    if ((mm - measure) < 1.0 && Math.Abs(mm - 1.0) > 0.01) mm += 5.0;
                    if ((dMeasureCrossView - measureCrossView) < 1.0 && Math.Abs(dMeasureCrossView - 1.0) > 0.01) dMeasureCrossView += 5.0;

                    mMeasure = mm;
                    mMeasureCrossView = dMeasureCrossView;

                    if (Math.Abs(mMeasure) < 0.1) return false;
                    if (Math.Abs(mMeasureCrossView) < 0.1) return false;

                    // The cross-view scale is also passed for the build-section slot because that
                    // view is not built on this path.
                    SetCenterAndMeasure(mm, dMeasureCrossView, dMeasureCrossView);
                    // Transferred only after every origin is set, so the device receives the final
                    // scales and offsets.
                    mGraphics.TransferPartialsToDevice();

                    AutomaticMeasures();

                    // Borders are drawn last, on top of the placed views.
                    DrawPageBorders(g);
                }
                else return false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires beaverMDI, since DisplayBuildSectionView reads its tree and model cache, and
        /// lays out the views on the current mPrintData page and the existing mGraphics partials.
        /// </summary>
        protected bool CreateDrawing()
        {
            try
            {
                if (beaverMDI != null)
                {
                    if (CreateComponentXModel())
                    {
                        var dWidth = mPrintData.pageDimension.widthMeter -
                            (mPrintData.pageDimension.marginLeftMeter + mPrintData.pageDimension.marginRightMeter);
                        var dHeigth = mPrintData.pageDimension.heightMeter -
                            (mPrintData.pageDimension.marginTopMeter + mPrintData.pageDimension.marginBottomMeter);
                        VecXY PageBorder = new VecXY(mPrintData.pageDimension.marginLeftMeter,
                            mPrintData.pageDimension.marginBottomMeter);
                        DisplaySideView(PageBorder, dWidth, dHeigth);
                        DisplayTopView(PageBorder, dWidth, dHeigth);
                        DisplayCrossView(PageBorder, dWidth, dHeigth);
                        // The build section is added here, so all six partials are filled or
                        // placed before any scale is computed.
                        DisplayBuildSectionView(PageBorder, dWidth, dHeigth);
                        DisplayMachineAnglesView(PageBorder, dWidth, dHeigth);
                        DisplayProjectDataView(PageBorder, dWidth, dHeigth);

                        var dist = Math.Max(mDistanceToBodySideBottom,
                            Math.Max(mDistanceToBodySideTop,
                            Math.Max(mDistanceToBodySideFoot,
                            Math.Max(mDistanceToBodyTopLeft,
                            Math.Max(mDistanceToBodyTopRight, mDistanceToBodyTopFoot))))) + 0.020;

                        var d1 = mGraphics[mSideViewItem].GetMaximalMasure(dist);
                        var d2 = mGraphics[mTopViewItem].GetMaximalMasure(dist);
                        var mm = Math.Max(d1, d2);

                        var measure = mm;   //merken
                        if (mm > 1) mm = ((int)((mm + 5.01) / 5)) * 5;
                        else mm = 1.0;

                        // The cross view uses its own four body distances with a wider 0.030
                        // margin than the 0.020 used for side and top.
                        dist = Math.Max(mDistanceToBodyCrossTop,
                            Math.Max(mDistanceToBodyCrossBottom,
                            Math.Max(mDistanceToBodyCrossLeft, mDistanceToBodyCrossRight))) + 0.030;

                        // The build section is measured with a fixed 0.008 distance and is neither
                        // rounded to a multiple of 5 nor bumped, unlike the other scales.
                        var dMeasureBuildSecView = mGraphics[mCrossViewItem + 1].GetMaximalMasure(0.008);   //Oberflachen haben 10mm, deswegen 8
                        if (dMeasureBuildSecView < 0)
                            dMeasureBuildSecView = 10 + mGraphics[mCrossViewItem + 1].GetMaximalMasure(0.0);

                        // A negative cross measure falls back to 10 plus the zero-distance
                        // measure, then is rounded and bumped exactly like the side and top scale.
                        var dMeasureCrossView = mGraphics[mCrossViewItem].GetMaximalMasure(dist);
                        if (dMeasureCrossView < 0)
                            dMeasureCrossView = 10 + mGraphics[mCrossViewItem].GetMaximalMasure(0.0);

                        var measureCrossView = dMeasureCrossView; //merken
                        if (dMeasureCrossView > 1) dMeasureCrossView = ((int)((dMeasureCrossView + 5.01) / 5)) * 5;
                        else dMeasureCrossView = 1.0;


                        if ((mm - measure) < 1.0 && Math.Abs(mm - 1.0) > 0.01) mm += 5.0;
                        if ((dMeasureCrossView - measureCrossView) < 1.0 && Math.Abs(dMeasureCrossView - 1.0) > 0.01) dMeasureCrossView += 5.0;

                        mMeasure = mm;
                        mMeasureCrossView = dMeasureCrossView;

                        if (Math.Abs(mMeasure) < 0.1) return false;
                        if (Math.Abs(mMeasureCrossView) < 0.1) return false;

                        // Three scales: the shared side/top scale, the rounded cross scale and the
                        // raw build-section scale.
                        SetCenterAndMeasure(mm, dMeasureCrossView, dMeasureBuildSecView);
                        mGraphics.TransferPartialsToDevice();

                        // The triangles are converted with the cross view's transform, so this
                        // call must follow SetCenterAndMeasure, which sets that partial's origin.
                        PlaceViewTriangles(mGraphics[mCrossViewItem]);
                        AutomaticMeasures();

                        DrawPageBorders(null);

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Appends one styled black line to objs; lines shorter than 0.0001 are skipped, e.g. the
        /// box edges of a projected box that has no extent along one axis.
        /// </summary>
        private void AddLine(Obj2DList objs, Obj2D style, VecXY P1, VecXY P2, int filter)
        {
            try
            {
                if ((P2 - P1).Length() < .0001) return;   //kurze Linie gibt invalidation in der Project

                Line2D line = new Line2D(P1, P2);
                line.mPenStyle = style.mPenStyle;       //ist eigentlich unnoetig, doppelt sich aber
                line.mPenIndex = style.mPenIndex;
                // Edge colour is forced to black regardless of the style's colour.
                line.mEdgeColor = Color.Black;
                objs.Add(line);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Marks every object in the list with tree ID -1.
        /// </summary>
        private void RemoveTreeIds(Obj2DList objs)
        {
            foreach (Obj2D index in objs)
            {
                index.treeID = -1;
            }
        }

        /// <summary>
        /// Fills partial 0 with the hidden-surface side view of mD3DModel, its projected bounding
        /// rectangle and the red grat line.
        /// </summary>
        private void DisplaySideView(VecXY PageBorder, double dWidth, double dHeigth)
        {
            // Inset of 0.0005 in page meters so the view does not touch the printable edge.
            var dRand = 0.0005;     //2mm Abzugsrand

            var dViewItem = 0;

            D2DPartialGraphics g = mGraphics[dViewItem];
            // The left 80 % of the printable width and the upper half of its height, from dHeigth
            // down to 0.5 * dHeigth above the bottom margin.
            g.mScreenRectMeter = new RectangleXY(PageBorder.X + dRand, dHeigth + PageBorder.Y,
                    0.8 * dWidth + PageBorder.X, 0.5 * dHeigth + PageBorder.Y);

            // Kept in a field so this projection is available after the method returns.
            mSideViewMatrix = g.mViewAngles.GetViewMatrix();

            g.Objs2D = mD3DModel.ComputeHiddenSurface(graphics2D, eDisplayModes.HighQuality, mSideViewMatrix, null, true);

            var index = -1;
            // Recolours only the leading run of surface objects; the loop stops at the first
            // non-surface, and the bound check before ++index keeps it inside the list.
            while (index + 1 < g.mObjs2D.Count && g.mObjs2D[++index].typ == eObj2DTypes.eO2DSurface)
            {
                //bei 3DFace und Circle immer auf schwarz schalten
                g.mObjs2D[index].mEdgeColor = Color.Black;
            }

            //jetzt der Box kommt drauf
            VecXYZ v1 = mSideViewMatrix.MultPoint(mBoxModelMin);
            // Only X and Y of the projected model-box corners are used, so the four lines form an
            // axis-aligned rectangle spanning the two corners.
            VecXYZ v2 = mSideViewMatrix.MultPoint(mBoxModelMax);

            AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v1.Y), new VecXY(v2.X, v1.Y), -1);
            AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v2.Y), new VecXY(v2.X, v2.Y), -1);
            AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v1.Y), new VecXY(v1.X, v2.Y), -1);
            AddLine(g.Objs2D, mBoxStyle, new VecXY(v2.X, v1.Y), new VecXY(v2.X, v2.Y), -1);

            //der Gratline kommt auch drauf
            var line = mGratLineOK4 * mSideViewMatrix;

            // The grat line is projected with the same matrix so it lines up with the
            // hidden-surface output.
            Line2D l2 = new Line2D(new VecXY(line.Org), new VecXY(line.NewP2));
            l2.mPenStyle = 0;                    //nur schwarze Linien
            l2.mPenIndex = mBoxStyle.mPenIndex;
            l2.mEdgeColor = Color.Red;
            // The filter number lets the display filter show or hide this line on its own.
            l2.filterNumber = (int)NcFilterNumbers.eAfUpDumpLine;  //it's for display filter
            g.Objs2D.Add(l2);

            // Records index 0 as the side view for the scaling and centring steps.
            if (g != null) mSideViewItem = 0;       //das ist die Seitenansicht
        }

        /// <summary>
        /// Same pattern as the side view, for partial 1 with the top-view matrix.
        /// </summary>
        private void DisplayTopView(VecXY PageBorder, double dWidth, double dHeigth)
        {
            var dRand = 0.0005;     //2mm Abzugsrand

            var dViewItem = 1;

            D2DPartialGraphics g = mGraphics[dViewItem];
            // The left 80 % of the width and the lower half of the height, down to the bottom
            // margin plus the inset.
            g.mScreenRectMeter = new RectangleXY(PageBorder.X + dRand, 0.5 * dHeigth + PageBorder.Y,
                    0.8 * dWidth + PageBorder.X, PageBorder.Y + dRand);

            mTopViewMatrix = g.mViewAngles.GetViewMatrix();

            g.Objs2D = mD3DModel.ComputeHiddenSurface(graphics2D, eDisplayModes.HighQuality, mTopViewMatrix, null, true);

            var index = -1;
            while (index + 1 < g.mObjs2D.Count && g.mObjs2D[++index].typ == eObj2DTypes.eO2DSurface)
            {
                //bei 3DFace und Circle immer auf schwarz schalten
                g.mObjs2D[index].mEdgeColor = Color.Black;
            }

            //jetzt der Box kommt drauf
            VecXYZ v1 = mTopViewMatrix.MultPoint(mBoxModelMin);
            VecXYZ v2 = mTopViewMatrix.MultPoint(mBoxModelMax);

            AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v1.Y), new VecXY(v2.X, v1.Y), -1);
            AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v2.Y), new VecXY(v2.X, v2.Y), -1);
            AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v1.Y), new VecXY(v1.X, v2.Y), -1);
            AddLine(g.Objs2D, mBoxStyle, new VecXY(v2.X, v1.Y), new VecXY(v2.X, v2.Y), -1);

            //der Gratline kommt auch drauf
            var line = mGratLineOK4 * mTopViewMatrix;

            Line2D l2 = new Line2D(new VecXY(line.Org), new VecXY(line.NewP2));
            l2.mPenStyle = 0;                    //nur schwarze Linien
            l2.mPenIndex = mBoxStyle.mPenIndex;
            l2.mEdgeColor = Color.Red;
            g.Objs2D.Add(l2);
            l2.filterNumber = (int)NcFilterNumbers.eAfUpDumpLine;  //it's for display filter

            // Records index 1 as the top view.
            if (g != null) mTopViewItem = 1;        //das ist die Draufsicht
        }

        /// <summary>
        /// Fills partial 2 with the cross section and frames it with the box model's projected
        /// extent instead of mBoxModelMin/Max; no grat line is drawn here.
        /// </summary>
        private void DisplayCrossView(VecXY PageBorder, double dWidth, double dHeigth)
        {
            var dViewItem = 2;

            D2DPartialGraphics g = mGraphics[dViewItem];
            // The right 20 % strip from the top down to 65 % of the printable height, without an
            // inset.
            g.mScreenRectMeter = new RectangleXY(PageBorder.X + 0.8 * dWidth, dHeigth + PageBorder.Y,
                dWidth + PageBorder.X, 0.65 * dHeigth + PageBorder.Y);

            mCrossViewMatrix = g.mViewAngles.GetViewMatrix();

            g.Objs2D = mD3DModel.ComputeHiddenSurface(graphics2D, eDisplayModes.HighQuality, mCrossViewMatrix, null);

            var index = -1;
            while (index + 1 < g.mObjs2D.Count && g.mObjs2D[++index].typ == eObj2DTypes.eO2DSurface)
            {
                //bei 3DFace und Circle immer auf schwarz schalten
                g.mObjs2D[index].mEdgeColor = Color.Black;
            }

            VecXYZ v1 = new VecXYZ();
            VecXYZ v2 = new VecXYZ();

            // The frame is drawn only when ComputeModelBox succeeds, so an empty box model leaves
            // the cross view without a rectangle.
            if (ComputeModelBox(mD3DBoxModel, mCrossViewMatrix, ref v1, ref v2))
            {
                AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v1.Y), new VecXY(v2.X, v1.Y), -1);
                AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v2.Y), new VecXY(v2.X, v2.Y), -1);
                AddLine(g.Objs2D, mBoxStyle, new VecXY(v1.X, v1.Y), new VecXY(v1.X, v2.Y), -1);
                AddLine(g.Objs2D, mBoxStyle, new VecXY(v2.X, v1.Y), new VecXY(v2.X, v2.Y), -1);
            }

            // Records index 2 as the cross view; the build-section and two remaining partials are
            // addressed as mCrossViewItem + 1 to + 3.
            if (g != null) mCrossViewItem = 2;      //das ist die Querschnitt
        }

        /// <summary>
        /// Fills partial 3 with a section through the bars under the component's section node,
        /// painting the component itself red and every other surface black.
        /// </summary>
        private void DisplayBuildSectionView(VecXY PageBorder, double dWidth, double dHeigth)
        {
            var dViewItem = 3;

            D2DPartialGraphics g = mGraphics[dViewItem];
            // The right strip between 65 % and 40 % of the printable height, directly below the
            // cross view.
            g.mScreenRectMeter = new RectangleXY(PageBorder.X + 0.8 * dWidth, 0.65 * dHeigth + PageBorder.Y,
                                                                  dWidth + PageBorder.X, 0.4 * dHeigth + PageBorder.Y);

            longArrayW o = new longArrayW();
            o.Add(80002);
            o.Add((int)NcMachineTypesDn.eTpTableBrick);
            o.Add((int)NcMachineTypesUp.eTpBrickSet);
            o.Add((int)NcMachineTypesDn.eTpPanelRoofType);
            // Walks up from the component's tree node to the first parent whose type is in this
            // list, which decides what the section shows.
            int sectNode = beaverMDI.NcTree.NODE_FindParent(mTreeID, o);

            // For a table brick the search is repeated from NODE_GetParentID(sectNode, 1) with
            // only the two brick types, and sectNode is replaced only when a positive id is found.
            if (beaverMDI.NcTree.NODE_GetMachineNumber(sectNode) == (int)NcMachineTypesDn.eTpTableBrick)
            {
                //wenn das ein Brick ist, schnell noch der RPM holen
                o = new longArrayW();
                o.Add((int)NcMachineTypesDn.eTpTableBrick);
                o.Add((int)NcMachineTypesUp.eTpBrickSet);
                int p = beaverMDI.NcTree.NODE_GetParentID(sectNode, 1);
                int q = beaverMDI.NcTree.NODE_FindParent(p, o);
                if (q > 0) sectNode = q;
            }
            else if (beaverMDI.NcTree.NODE_GetMachineNumber(sectNode) == (int)NcMachineTypesDn.eTpPanelRoofType)
            {
                //oder wenn das panel ist, orientieren wir uns in der Farbeliste
                o = new longArrayW();
                // For a panel roof type the parent is searched from the component itself within
                // the element range, first inclusive and last exclusive.
                for (int i = (int)NcMachineTypesDn.eTpElementsFirst; i < (int)NcMachineTypesDn.eTpElementsLast; i++)
                    o.Add(i);

                int q = beaverMDI.NcTree.NODE_FindParent(mTreeID, o);
                if (q > 0) sectNode = q;
            }

            longArrayW theBoughFilter = new longArrayW();
            // Bar types from the first parallel bar up to but excluding the last bar, plus roof
            // and sheet putting, select which boughs enter the section.
            for (int i = (int)NcMachineTypesDn.eTpFirstParallelBar; i < (int)NcMachineTypesDn.eTpLastBar; i++)
                theBoughFilter.Add(i);

            theBoughFilter.Add((int)NcMachineTypesDn.eTpRoof);
            theBoughFilter.Add((int)NcMachineTypesUp.eTpSheetPutting);

            longArrayW theBoughIds = beaverMDI.NcTree.BOUGH_GetTreeIDArray(sectNode, theBoughFilter);
            // The ids are copied into a collection because the model-cache call takes them in that
            // form.
            longCollectionW Ids = new longCollectionW(theBoughIds.Count);
            foreach (int Id in theBoughIds.mArray)
            {
                Ids.Add(Id);
            }

            // The profile mode is computed first to find out what form the component takes in this
            // section.
            g.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(graphics2D, eDisplayModes.Profil_InGreatHeight,
                null, g.mViewAngles, null, null, Ids, true);

            // Stays true only if every object of this component is a vertical surface, and also
            // when none of the objects belongs to the component.
            bool allSurface = true;
            foreach (Obj2D index in g.Objs2D)
            {
                if (index.mTreeID == mTreeID)
                {
                    if (!(index is Obj2DVerticalSurface)) allSurface = false;

                    index.mEdgeColor = Color.Red;
                    index.mFillColor = Color.Red;
                }
                else if (index.typ == eObj2DTypes.eO2DSurface)
                {
                    index.mEdgeColor = Color.Black;     //was in Drawing gesetzt wurde wieder auf Black setzen
                }
            }

            // In that case the view is recomputed in high-quality mode, replacing the profile
            // result, and the colours are applied again to the new objects.
            if (allSurface)
            {
                //wenn alles noch Girder ist, die 3-Sicht Profil errechnen
                g.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(graphics2D, eDisplayModes.HighQuality,
                    null, g.mViewAngles, null, null, Ids, true);

                foreach (Obj2D index in g.Objs2D)
                {
                    if (index.mTreeID == mTreeID)
                    {
                        index.mEdgeColor = Color.Red;
                        index.mFillColor = Color.Red;
                    }
                    else if (index.typ == eObj2DTypes.eO2DSurface)
                    {
                        index.mEdgeColor = Color.Black;     //was in Drawing gesetzt wurde wieder auf Black setzen
                    }
                }
            }
        }

        /// <summary>
        /// Adds two three-segment triangles to the auto-measure list, converted to device
        /// coordinates with g's transform, one marking the side-view and one the top-view
        /// direction.
        /// </summary>
        private void PlaceViewTriangles(D2DPartialGraphics g)
        {
            Line2D l;
            //Seitenansicht
            VecXY pos = new VecXY(-mBoxModelMin.Y, 0.5 * (mBoxModelMax.Z + mBoxModelMin.Z));
            l = new Line2D(pos, new VecXY(pos.X + 0.02, pos.Y + 0.03));   //Wippe: 20, 30mm
            l.mFilterNumber = (int)NcFilterNumbers.eAfAutoTriangle;
            l.mPenStyle = 0;                    //nur schwarze Linien
            l.mPenIndex = mBoxStyle.mPenIndex;
            l.mEdgeColor = Color.Blue;
            // The same Line2D is reused by moving its endpoints, and each converted copy is added
            // after every change.
            mGraphics.theAutoMeasureObjs.Add(l.TransCoordinates(g.mTransMatrix, g));
            l.mP1 = new VecXY(pos.X + 0.02, pos.Y + 0.03);
            l.mP2 = new VecXY(pos.X + 0.02, pos.Y - 0.03);
            mGraphics.theAutoMeasureObjs.Add(l.TransCoordinates(g.mTransMatrix, g));
            l.mP1 = new VecXY(pos.X + 0.02, pos.Y - 0.03);
            l.mP2 = new VecXY(pos.X, pos.Y);
            mGraphics.theAutoMeasureObjs.Add(l.TransCoordinates(g.mTransMatrix, g));

            //Draufsicht
            pos = new VecXY(-0.5 * (mBoxModelMax.Y + mBoxModelMin.Y), mBoxModelMax.Z);
            // Top-view marker: apex at the box top, with a 0.06-wide base 0.02 above it; brown,
            // keeping the filter and pen set for the first triangle.
            l.mEdgeColor = Color.Brown;
            l.mP1 = new VecXY(pos.X, pos.Y);
            l.mP2 = new VecXY(pos.X - 0.03, pos.Y + 0.02);
            mGraphics.theAutoMeasureObjs.Add(l.TransCoordinates(g.mTransMatrix, g));
            l.mP1 = new VecXY(pos.X - 0.03, pos.Y + 0.02);
            l.mP2 = new VecXY(pos.X + 0.03, pos.Y + 0.02);
            mGraphics.theAutoMeasureObjs.Add(l.TransCoordinates(g.mTransMatrix, g));
            l.mP1 = new VecXY(pos.X + 0.03, pos.Y + 0.02);
            l.mP2 = new VecXY(pos.X, pos.Y);
            mGraphics.theAutoMeasureObjs.Add(l.TransCoordinates(g.mTransMatrix, g));
        }

        /// <summary>
        /// Only reserves partial 4's page area; no objects are added to it here.
        /// </summary>
        private void DisplayMachineAnglesView(VecXY PageBorder, double dWidth, double dHeigth)
        {
            var dViewItem = 4;

            D2DPartialGraphics g = mGraphics[dViewItem];
            // The right strip between 40 % and 20 % of the printable height.
            g.mScreenRectMeter = new RectangleXY(0.8 * dWidth + PageBorder.X, 0.4 * dHeigth + PageBorder.Y,
                                                                  dWidth + PageBorder.X, 0.2 * dHeigth + PageBorder.Y);

        }

        /// <summary>
        /// Only reserves partial 5's area, from 20 % of the height down to the bottom margin plus
        /// the inset.
        /// </summary>
        private void DisplayProjectDataView(VecXY PageBorder, double dWidth, double dHeigth)
        {
            var dRand = 0.0005;     //2mm Abzugsrand

            var dViewItem = 5;

            D2DPartialGraphics g = mGraphics[dViewItem];
            g.mScreenRectMeter = new RectangleXY(0.8 * dWidth + PageBorder.X, 0.2 * dHeigth + PageBorder.Y,
                                                dWidth + PageBorder.X, PageBorder.Y + dRand);
        }

        //setze Center und Measure
        private void SetCenterAndMeasure(double dMeasure, double dMeasureCrossView, double dMeasureBuildSecView)
        {
            // Each partial is centred the same way: the world rectangle's centre divided by the
            // scale is subtracted from half the partial's size, e.g. width 0.2, centre X 3.0,
            // scale 20 gives 0.1 - 0.15 = -0.05.
            D2DPartialGraphics g = mGraphics[mSideViewItem];
            RectangleXY rc = g.worldRect;
            double dCX = rc.Right - 0.5 * rc.Width;
            double dCY = rc.Top - 0.5 * rc.Height;
            double dW1 = 0.5 * g.WidthMeter;
            double dH1 = 0.5 * g.HeightMeter;
            // Side view uses the shared side/top scale.
            g.SetOrigin(dMeasure, dW1 - dCX / dMeasure, dH1 - dCY / dMeasure);

            g = mGraphics[mTopViewItem];
            rc = g.worldRect;
            dCX = rc.Right - 0.5 * rc.Width;
            dCY = rc.Top - 0.5 * rc.Height;
            dW1 = 0.5 * g.WidthMeter;
            dH1 = 0.5 * g.HeightMeter;
            g.SetOrigin(dMeasure, dW1 - dCX / dMeasure, dH1 - dCY / dMeasure);

            // The cross view gets its own scale because its extent differs from the side and top
            // views.
            g = mGraphics[mCrossViewItem];
            rc = g.worldRect;
            dCX = rc.Right - 0.5 * rc.Width;
            dCY = rc.Top - 0.5 * rc.Height;
            dW1 = 0.5 * g.WidthMeter;
            dH1 = 0.5 * g.HeightMeter;
            g.SetOrigin(dMeasureCrossView, dW1 - dCX / dMeasureCrossView, dH1 - dCY / dMeasureCrossView);

            // Partial 3, the build section, gets the scale measured for it in CreateDrawing or the
            // cross scale in CreateDrawingNeme.
            g = mGraphics[mCrossViewItem + 1];
            rc = g.worldRect;
            dCX = rc.Right - 0.5 * rc.Width;
            dCY = rc.Top - 0.5 * rc.Height;
            dW1 = 0.5 * g.WidthMeter;
            dH1 = 0.5 * g.HeightMeter;
            g.SetOrigin(dMeasureBuildSecView, dW1 - dCX / dMeasureBuildSecView, dH1 - dCY / dMeasureBuildSecView);

            // Partials 4 and 5 hold no model geometry, so they are centred at scale 1.0 with no
            // division.
            g = mGraphics[mCrossViewItem + 2];
            rc = g.worldRect;
            dCX = rc.Right - 0.5 * rc.Width;
            dCY = rc.Top - 0.5 * rc.Height;
            dW1 = 0.5 * g.WidthMeter;
            dH1 = 0.5 * g.HeightMeter;
            g.SetOrigin(1.0, dW1 - dCX, dH1 - dCY);     //center wieder auf Null

            g = mGraphics[mCrossViewItem + 3];
            rc = g.worldRect;
            dCX = rc.Right - 0.5 * rc.Width;
            dCY = rc.Top - 0.5 * rc.Height;
            dW1 = 0.5 * g.WidthMeter;
            dH1 = 0.5 * g.HeightMeter;
            g.SetOrigin(1.0, dW1 - dCX, dH1 - dCY);     //center wieder auf Null
        }
    }
}

/*
 * Draws a 2D drawing onto a Device2D and picks objects and snap points under the mouse. The
 * drawing is made of page layout objects, model-space partials and their layers, an anchored title
 * block, running objects and box and grip objects. It can draw straight to the screen, into a
 * cached bitmap, into a metafile or onto a print page. SetView works out a world view box from the
 * visible layer extents and the page frame and passes it to the device together with the client
 * rectangle. Draw copies the cached bitmap made by CreateBitmapBuffer, or draws the static objects
 * directly when no bitmap exists, and then draws the running objects on top. Picking casts a
 * vertical ray at the mouse point, gathers edge hits, and FindEdge reduces them to one object and
 * snap point, which are kept in the mCurrend* fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using BeaverDll.Common;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Drawing.Printing;

#nullable enable

namespace BeaverDll.View2D
{
    /// <summary>
    /// Each instance is tied to one Device2D. Methods that read mParent (the SetView overloads, the
    /// bitmap builders and the control-based metafile builders) need an instance made by one of the
    /// two control constructors, because the print constructor sets mParent to null.
    /// </summary>
    public class D2DGraphics
    {
        /// <summary>
        /// Filled by InitObjects2DDrawFormatList, which only the first constructor calls.
        /// </summary>
        public Objects2DDrawFormatList mDrawFormats;
        /// <summary>
        /// When set, visible solid layers (TypeNum &lt; 0) that are not locked are drawn with
        /// DrawSolidObjectsWireframe instead of DrawSolidObjects.
        /// </summary>
        public bool mbDrawWireframe;
        /// <summary>
        /// When set, DrawStatics draws only the partial at index mTheExtObjs.miPartial normally and
        /// draws every other partial with the inactive black pen and brush.
        /// </summary>
        public bool mbActivePartial;

        protected Device2D mDevice;//当前设备环境
        protected Bitmap? mBitmap;//当前绘图缓冲位图
        protected Control mParent;//父类窗口
        protected DrawingObjects mTheExtObjs;//model space
        /// <summary>
        /// The accessors read fixed slots from it: index 0 for theObjs, 1 for theAutoMeasureObjs,
        /// and 2 for theBattenInfoObjs, which is read only when there are at least three entries.
        /// </summary>
        protected PartialObjects mCurrentPartial;//当前分库引用
        protected LayerObjects mCurrentLayer;//当前图层
        /// <summary>
        /// DrawStatics draws these right after the background paper, before any model-space layer,
        /// so layers paint over them.
        /// </summary>
        protected Obj2DList mThePageObjs = new Obj2DList();//page space parent
        /// <summary>
        /// CreateBitmapBuffer outlines each of these with DrawBox, using a 2 px red pen, or a 1 px
        /// green pen when mMaterialItem is 2. PickEdge also tests them in wireframe pick mode.
        /// </summary>
        protected Obj2DList mTheBoxObjs = new Obj2DList();
        /// <summary>
        /// These are drawn after the static content, both by Draw and by DrawRunnings, so they can
        /// be redrawn without rebuilding the bitmap.
        /// </summary>
        protected Obj2DList mTheRunningObjs = new Obj2DList();
        /// <summary>
        /// PlaceAnchoredObjs moves these to the inner frame corner. They are drawn and picked only
        /// while mDrawTitleBlock is set.
        /// </summary>
        protected LayerObjects mTheAnchoredObjs = new LayerObjects();//page space anchored
        /// <summary>
        /// Drawn in blue by CreateBitmapBuffer, but only inside the branch taken when mTheBoxObjs
        /// is not empty.
        /// </summary>
        public Obj2DList mTheGripObjs = new();
        /// <summary>
        /// SetView(bool) grows this box from the layer extents when it is not null, and rebuilds it
        /// from the first visible layer when it is null.
        /// </summary>
        public RectangleXY? mViewBox;//当前显示窗口的世界坐标范围
        protected Color mBackGroundColor = Control.DefaultBackColor;//控制背景颜色
        protected PageDimension mPageDim = new(ePrintPageTypes.A4Q);//page parent
        /// <summary>
        /// Subtracted from the client height in SetView(bool), so the view is fitted to the area
        /// above that panel.
        /// </summary>
        public int mBottomPanelPixHeight;//底部面板高度
        protected bool mDrawPageBorder;//是否绘制图框
        protected bool mDrawTitleBlock;//是否绘制标题栏
        /// <summary>
        /// Set by Pick from the solid model's parameter, and read by IsUnPick(Obj2D).
        /// </summary>
        private PickParameter? mPickInfoRef;//当前pick强度引用
        /// <summary>
        /// In layout mode the window is filled with mBackGroundColor, paper sheets with shadows are
        /// drawn, and SetView widens the view box to include the page. Otherwise the fill is white
        /// and no paper is drawn.
        /// </summary>
        public bool mIsLayout = true;
        /// <summary>
        /// Number of paper sheets, and of inner frames, that DrawBackGroundPaper stacks downward
        /// from the first one.
        /// </summary>
        public int mSheetCount = 1;

        /// <summary>
        /// The three mCurrend* fields are cleared by Pick and set by PickEdge from the chosen pick.
        /// They are read through the newCurr* accessors, which return EqPlane.Clone, new VecXYZ or
        /// EqRay.Clone results instead of the fields themselves.
        /// </summary>
        protected EqPlane mCurrendInterpoint = new();//当前鼠标落点(与空间几何体面相交的实体点)
        protected VecXYZ mCurrendModelpoint = new();//当前鼠标落点对应的实体中的点(拾取到的点)
        protected EqRay mCurrendEdge = new();//求含有当前鼠标落点的空间几何体面与路径视线相交的平面，然后求平面与几何面某一边的交点
        /// <summary>
        /// Rebuilt by SetCurrentViewRay on every pick. PickEdge stores the pick type in its Tag
        /// before the edges are tested.
        /// </summary>
        public EqRay mCurViewRay = new();
        /// <summary>
        /// Starts at -1 and is only stored and returned through currWallLayerNumber.
        /// </summary>
        private int mCurrWallLayerNumber = -1;
        /// <summary>
        /// Binds a new Device2D to the control and style tables, then loads the draw formats. The
        /// model-space collection is assigned later through theDrawingObjs.
        /// </summary>
        public D2DGraphics(Control ParentForm, D2DStyleTables NormStyles)
        {
            mParent = ParentForm;
            mDevice = new(ParentForm, NormStyles);

            InitObjects2DDrawFormatList();
        }

        /// <summary>
        /// Builds a device on another control and takes over d2's sheet count and page layout list.
        /// The draw formats and the model-space objects are not taken from d2.
        /// </summary>
        public D2DGraphics(D2DGraphics d2, Control ParentCon, D2DStyleTables NormStyles)
        {
            mParent = ParentCon;
            mDevice = new(ParentCon, NormStyles);
            mSheetCount = d2.mSheetCount;
            mThePageObjs = d2.mThePageObjs;
        }

        /// <summary>
        /// Print constructor: it builds a device around PrintRect and takes over the drawing
        /// collections and flags of OrginalGraph. It then computes an offset m that centres the
        /// drawing page on the printer paper when the page is being printed from preview, and hands
        /// everything to SetView.
        /// </summary>
        public D2DGraphics(D2DMultyGraphics OrginalGraph, PrintPageEventArgs e, PageSettings? currPageSettings, Rectangle PrintRect, Rectangle PageRect, RectangleXY worldBox)
        {
            mParent = null;
            Graphics g = e.Graphics!;
            mDevice = new Device2D(PrintRect, OrginalGraph.theDevice.normTableStyles);
            mDevice.Offset = OrginalGraph.theDevice.Offset;
            mTheExtObjs = OrginalGraph.mTheExtObjs;
            thePageLayoutObjs = OrginalGraph.thePageLayoutObjs;
            mTheAnchoredObjs = OrginalGraph.mTheAnchoredObjs;
            pageDimension = OrginalGraph.pageDimension;
            drawPageBorder = OrginalGraph.drawPageBorder;
            drawTitleBlock = OrginalGraph.drawTitleBlock;
            mSheetCount = OrginalGraph.mSheetCount;
            mbDrawWireframe = OrginalGraph.mbDrawWireframe;
            mbActivePartial = OrginalGraph.mbActivePartial;

            // m stays (0, 0) unless the preview flag is set and page settings are given.
            VecXY m = new(0, 0);
            if (pageDimension.mPrintInPreview && currPageSettings != null)
            {
                // Scales the paper size into the same unit as widthMeter and heightMeter, so that
                // the two can be subtracted below.
                double PageW = currPageSettings!.PaperSize.Width * 0.0002541044959798455;
                double PageH = currPageSettings.PaperSize.Height * 0.0002541044959798455;
                // With a landscape page the two sizes are swapped, so PageW is compared with the
                // page width and PageH with the page height.
                if (e.PageSettings.Landscape) { double temp = PageW; PageW = PageH; PageH = temp; }//横向页面
                double DeltaW = PageW - pageDimension.widthMeter;
                double DeltaH = PageH - pageDimension.heightMeter;
                // Half the leftover paper goes on each side. For example, PageW 0.30 and
                // widthMeter 0.28 give DeltaW 0.02 and m.X 0.01. Y is negated, so the shift in Y
                // runs the opposite way.
                m.X = 0.5 * DeltaW;
                m.Y = -0.5 * DeltaH;
            }
            // Cleared after it has been read into m, so later code reading this instance's
            // pageDimension sees the flag off.
            pageDimension.mPrintInPreview = false;

            // The device maps worldBox into PrintRect at the printer's DPI, shifted by m.
            mDevice.SetView(g.DpiX, g.DpiY, PrintRect, PageRect, worldBox, m!);
        }

        #region 绘制及拾取图形对象相关
        /// <summary>
        /// With NoFilter every object is drawn. Otherwise only objects whose typ equals
        /// ExcludeFilter are drawn.
        /// </summary>
        protected void DrawObj2DList(Obj2DList toDrawObjs, eObj2DTypes ExcludeFilter)
        {
            foreach (Obj2D obj in toDrawObjs)
            {
                if (ExcludeFilter == eObj2DTypes.NoFilter || obj.typ == ExcludeFilter)
                {
                    obj.Draw(mDevice);
                }
            }
        }
        /// <summary>
        /// Draws two short ticks for one fold position, one at each page edge. Exactly one of hM
        /// and vM is non-zero, so each tick runs along a single axis. In landscape the ticks are
        /// vertical at x = FromLeft, for example FromLeft 0.02, height 0.21 and margin 0.01 give
        /// (0.02,0)-(0.02,0.01) and (0.02,0.20)-(0.02,0.21). In portrait they are horizontal at y =
        /// height - FromLeft, running in from x = 0 and from width - margin.
        /// </summary>
        private void InternalDrawFoldMarkVert(Device2D dev, PageDimension pageD, double FromLeft)
        {
            double x1 = 0, x2 = 0;                                   // init verticals
            double y1 = 0, y2 = 0;                                   // init verticals
            double hM = 0, vM = 0;
            if (pageD.landscape)
            {                                  // we are horizontal
                hM = pageD.marginBottomMeter;                             // distance
                x1 = FromLeft;                                            // from left edge
                x2 = FromLeft;                                            // from left edge
                y2 = pageD.heightMeter - hM;
            }
            else
            {                                                              // we are vertical
                vM = pageD.marginBottomMeter;                             // distance
                y1 = pageD.heightMeter - FromLeft;                       // from top edge
                y2 = pageD.heightMeter - FromLeft;                       // from top edge
                x2 = pageD.widthMeter - vM;
            }
            dev.DrawLine(x1, y1, x1 + vM, y1 + hM);
            dev.DrawLine(x2, y2, x2 + vM, y2 + hM);
        }
        /// <summary>
        /// Draws a single tick. In landscape it is vertical at x = FromLeftDiag and spans the top
        /// margin below the top edge. In portrait it is horizontal at y = height - FromLeftDiag and
        /// spans the right margin at the right edge.
        /// </summary>
        private void InternalDrawFoldMarkDiag(Device2D dev, PageDimension pageD, double FromLeftDiag)
        {
            //方向为左下——右上
            double x1 = 0;
            double y1 = 0;
            double hM = 0, vM = 0;
            if (pageD.landscape)
            {                                  // we are horizontal
                hM = pageD.marginTopMeter;                             // distance
                x1 = FromLeftDiag;                                      // from left edge
                y1 = pageD.heightMeter - hM;
            }
            else
            {                                                              // we are vertical
                vM = pageD.marginRightMeter;                             // distance
                y1 = pageD.heightMeter - FromLeftDiag;                       // from top edge
                x1 = pageD.widthMeter - vM;
            }
            dev.DrawLine(x1, y1, x1 + vM, y1 + hM);
        }

        /// <summary>
        /// Draws two ticks for one bottom-measured fold. In landscape both are horizontal at y =
        /// FromBottom, each marginRight long: one ends at marginLeft and the other ends at the page
        /// width. In portrait both are vertical at x = FromBottom, each marginBottom long: one
        /// starts at height - marginTop and the other starts at y = 0.
        /// </summary>
        private void InternalDrawFoldMarkHorz(Device2D dev, PageDimension pageD, double FromBottom)
        {
            double x1 = 0, x2 = 0;                                       // prepare horizontals
            double y1 = 0, y2 = 0;                                       // prepare horizontals
            double hM = 0, vM = 0;
            if (pageD.landscape)
            {                                  // we are horizontal
                vM = pageD.marginRightMeter;                            // distance
                y1 = FromBottom;
                y2 = FromBottom;
                x1 = pageD.marginLeftMeter - vM;
                x2 = pageD.widthMeter - vM;
            }
            else
            {                                                              // we are vertical
                hM = pageD.marginBottomMeter;                            // distance
                x1 = FromBottom;
                x2 = FromBottom;
                y1 = pageD.heightMeter - pageD.marginTopMeter;
                y2 = pageD.marginBottomMeter - hM;
            }
            dev.DrawLine(x1, y1, x1 + vM, y1 + hM);
            dev.DrawLine(x2, y2, x2 + vM, y2 + hM);
        }
        /// <summary>
        /// 绘制折角线
        /// </summary>
        /// <param name="dev">绘图设备</param>
        /// <param name="pageD">页面尺寸</param>
        private void InternalDrawFoldMarks(Device2D dev, PageDimension pageD)
        {
            // dTmpLeft and dTmpBottom are running sums. Each array entry is the gap from the
            // previous mark, not an absolute position.
            double dTmpLeft = 0;                                             // prepare calculation
            double dTmpRight;

            if (pageD.landscape)
            {
                // The right fold is measured back from the far edge. That edge is the width in
                // landscape and the height in portrait, matching the axis the vertical marks use.
                dTmpRight = pageD.widthMeter - pageD.FoldMarkRight;                // (papierbreite - faltmarkerechts)
            }
            else
            {
                dTmpRight = pageD.heightMeter - pageD.FoldMarkRight;
            }

            foreach (double offset in pageD.Array_FoldMark_FromLeft)
            {
                // For example, offsets {0.105, 0.19} put marks at 0.105 and then 0.295.
                dTmpLeft += offset; 	// from left edge
                InternalDrawFoldMarkVert(dev, pageD, dTmpLeft);
            }

            double dTmpBottom = 0;

            foreach (double offset in pageD.Array_FoldMark_FromBottom)
            {
                dTmpBottom += offset;
                InternalDrawFoldMarkHorz(dev, pageD, dTmpBottom);
            }

            // The right mark is drawn only for a positive FoldMarkRight. With 0, dTmpRight is
            // still the page edge and is still used by the middle fold below.
            if (pageD.FoldMarkRight > 0)
            {                                    // if Fold 2 is defined
                InternalDrawFoldMarkVert(dev, pageD, dTmpRight);                           // set second fold mark
            }
            if (pageD.DoFoldBetween)
            {
                // The middle fold lies halfway between the last left mark and the right mark. For
                // example, dTmpLeft 0.295, width 0.42 and FoldMarkRight 0.02 give dTmpRight 0.40
                // and a fold at 0.3475.
                double DoFoldInMiddle = (dTmpLeft + dTmpRight) / 2;
                InternalDrawFoldMarkVert(dev, pageD, DoFoldInMiddle);
            }
            // FoldMarkExtra is passed as an absolute distance, not added to the running sums.
            if (pageD.FoldMarkExtra > 0)
            {                                    // if an additional fold mark is needed
                InternalDrawFoldMarkDiag(dev, pageD, pageD.FoldMarkExtra);                              // draw now
            }
        }

        /// <summary>
        /// Moves every anchored object so that the right and bottom of its box line up with the
        /// right and bottom of the page's inner frame. Each list entry is replaced with the
        /// translated object that TransCoordinates returns.
        /// </summary>
        public void PlaceAnchoredObjs()
        {
            RectangleXY Border = pageDimension.GetInnerFrameInMeter();
            // Border is moved from page coordinates into the device's offset coordinate system
            // once, before it is compared with the objects' boxes.
            Border.trans(Matrix32.Translation(-mDevice.Offset.X, -mDevice.Offset.Y));//From mm to cemter-offset coord system
            // Null entries and objects whose GetBox returns null are left where they are.
            for (int i = 0; i < mTheAnchoredObjs.Count; i++)
            {
                Obj2D ts = mTheAnchoredObjs[i];
                if (ts != null)
                {
                    RectangleXY theBound = ts.GetBox();
                    if (theBound != null)
                    {
                        // For example, Border.Right 0.40 and a box Right of 0.35 give DeltaX 0.05.
                        // The translation has no Z part, and the object's partialGraphics is
                        // passed along.
                        double DeltaX = Border.Right - theBound.Right;
                        double DeltaY = Border.Bottom - theBound.Bottom;
                        mTheAnchoredObjs[i] = ts.TransCoordinates(Matrix43.Translation(DeltaX, DeltaY, 0), ts.partialGraphics);
                    }
                }
            }
        }
        /// <summary>
        /// Draws in page coordinates, with the device's internal matrix switched off until the end.
        /// On screen in layout mode it paints one white sheet with a 2 mm black shadow on the
        /// bottom and right for each sheet. When the page border is on, it then draws fold marks
        /// and an inner frame for each sheet.
        /// </summary>
        private void DrawBackGroundPaper(Device2D dev)
        {
            try
            {
                dev.SetInternalMatrix(false);
                double offsetShadow = 0.002;//2mm
                RectangleXY innerRect;
                // On screen with a border the paper is the outer frame, so the border sits inside
                // it. When printing, or with no border, the paper is the inner frame.
                if (!dev.mIsPrint && mDrawPageBorder)
                {
                    innerRect = mPageDim.GetOuterFrameInMeter();
                }
                else
                {
                    innerRect = mPageDim.GetInnerFrameInMeter();
                }

                // GetPenWidth is given a width of 1 for the current Graphics.
                dev.pen = new(Color.Black, dev.GetPenWidth(dev.graph, 1));

                if (!dev.mIsPrint && mIsLayout)
                {
                    // The rectangle is rebuilt from its centre, width and height before the sheets
                    // are stacked by moving centerPt.
                    if (mSheetCount != 1)
                    {
                        innerRect = new RectangleXY(innerRect.centerPt, innerRect.Width, innerRect.Height);
                    }

                    //第一个图册
                    dev.brush = Brushes.White;
                    dev.DrawAndFillRect(innerRect);//组白色框
                    dev.brush = Brushes.Black;
                    dev.DrawAndFillRect(new RectangleXY(innerRect.Left + offsetShadow, innerRect.Bottom - offsetShadow, innerRect.Right + offsetShadow, innerRect.Bottom));//下阴影
                    dev.DrawAndFillRect(new RectangleXY(innerRect.Right, innerRect.Bottom - offsetShadow, innerRect.Right + offsetShadow, innerRect.Top - offsetShadow));//右阴影

                    if (mSheetCount != 1)
                    {
                        // Without a border the paper is the inner frame, so the gap of outer minus
                        // inner height spaces the sheets one outer frame height apart. For
                        // example, outer 0.297 and inner 0.277 give a gap of 0.02 and a step of
                        // 0.297. With a border the paper is already the outer frame and the gap
                        // stays 0.
                        double yGap = 0;
                        if (!mDrawPageBorder)
                        {
                            yGap = mPageDim.GetOuterFrameInMeter().Height - innerRect.Height;
                        }
                        for (int i = 1; i < mSheetCount; i++)
                        {
                            // Each extra sheet is one paper height plus the gap below the previous
                            // one.
                            innerRect.centerPt = new VecXY(innerRect.centerPt.X, innerRect.centerPt.Y - (innerRect.Height + yGap));
                            dev.brush = Brushes.White;
                            dev.DrawAndFillRect(innerRect);//组白色框
                            dev.brush = Brushes.Black;
                            dev.DrawAndFillRect(new RectangleXY(innerRect.Left + offsetShadow, innerRect.Bottom - offsetShadow, innerRect.Right + offsetShadow, innerRect.Bottom));//下阴影
                            dev.DrawAndFillRect(new RectangleXY(innerRect.Right, innerRect.Bottom - offsetShadow, innerRect.Right + offsetShadow, innerRect.Top - offsetShadow));//右阴影
                        }
                    }
                }
                else
                {
                    // When printing or outside layout mode no paper is painted. Only the brush is
                    // set, for the fold marks and frames.
                    dev.brush = Brushes.Black;
                }

                if (mDrawPageBorder)
                {
                    // Fold marks use page coordinates, so they are drawn once, for the first sheet
                    // only.
                    InternalDrawFoldMarks(dev, mPageDim);
                    //外框
                    double yHeight = innerRect.Height;
                    // yHeight was taken from the paper rectangle before it is replaced here, so
                    // each stacked inner frame moves down by the paper height, not by its own
                    // height.
                    innerRect = mPageDim.GetInnerFrameInMeter();
                    dev.DrawRect(innerRect);
                    if (mSheetCount != 1)
                    {
                        for (int i = 1; i < mSheetCount; i++)
                        {
                            innerRect.centerPt = new VecXY(innerRect.centerPt.X, innerRect.centerPt.Y - yHeight);
                            dev.DrawRect(innerRect);
                        }
                    }
                }

                dev.pen.Dispose();
                dev.SetInternalMatrix(true);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
        /// <summary>
        /// Reads the draw formats from XmlFiles\Obj2DDrawFormats.xml under Globals.mStandardPath.
        /// The path is joined by plain string concatenation, so mStandardPath has to end with a
        /// separator.
        /// </summary>
        private void InitObjects2DDrawFormatList()
        {

            XmlSerializer xml;
            FileStream? fs = null;
            try
            {
                xml = new XmlSerializer(typeof(Objects2DDrawFormatList));
                fs = new(Globals.mStandardPath + @"XmlFiles\Obj2DDrawFormats.xml", FileMode.Open);
                mDrawFormats = (Objects2DDrawFormatList)xml.Deserialize(fs)!;
            }
            catch
            {
                // Any failure, such as a missing file or XML that cannot be deserialised, falls
                // back to the built-in list from InitDrawFormatList.
                mDrawFormats = new Objects2DDrawFormatList();
                mDrawFormats.InitDrawFormatList();
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }
        /// <summary>
        /// 刷新所有动态2D物件，因为动态物件所占比例小，所以刷新快
        /// </summary>
        public void DrawRunnings()
        {
            // Draws only the running objects, leaving the static content as it is. Errors are
            // passed to Globals.AddError.
            try
            {
                mDevice.DrawRunnings(mTheRunningObjs);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// 绘制静态所有图像对象
        /// </summary>
        protected void DrawStatics()
        {
            // Drawing order is paper, page layout objects, model-space layers, and then anchored
            // objects, so each group paints over the previous one. Within a layer, TypeNum < 0
            // marks solid objects, and a locked layer is drawn with the inactive black pen and
            // brush.
            try
            {
                DrawBackGroundPaper(mDevice);
                mDevice.Draw2dObjects(mThePageObjs);
                Pen blackPen = new(Device2D.DefaultColor);
                Brush blackBrush = new SolidBrush(Device2D.DefaultColor);
                if (mbActivePartial)
                {
                    // m counts the partials in the order of enumeration. The post-increment
                    // compares before it counts up, so miPartial 0 selects the first partial and 1
                    // the second.
                    int m = 0;
                    foreach (PartialObjects ts in mTheExtObjs)
                    {
                        if (m++ == mTheExtObjs.miPartial)
                        {
                            foreach (LayerObjects element in ts)
                            {
                                if (element.Visible)
                                {
                                    // In the active partial, solid layers are drawn inactive when
                                    // locked, as wireframe when mbDrawWireframe is set, and fully
                                    // otherwise.
                                    if (element.TypeNum < 0)
                                    {
                                        if (element.Locked)
                                        {
                                            mDevice.DrawSolidObjectsInactive(element, blackPen);
                                        }
                                        else if (mbDrawWireframe)
                                        {
                                            mDevice.DrawSolidObjectsWireframe(element);
                                        }
                                        else
                                        {
                                            mDevice.DrawSolidObjects(element);
                                        }

                                    }
                                    else
                                    {
                                        if (element.Locked)
                                            mDevice.Draw2dObjectsInactive(element, blackPen, blackBrush);
                                        else
                                            mDevice.Draw2dObjects(element);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Every partial other than the active one is drawn inactive, whether
                            // its layers are locked or not.
                            foreach (LayerObjects element in ts)
                            {
                                if (element.Visible)
                                {
                                    if (element.TypeNum < 0)
                                    {
                                        mDevice.DrawSolidObjectsInactive(element, blackPen);
                                    }
                                    else
                                    {
                                        mDevice.Draw2dObjectsInactive(element, blackPen, blackBrush);
                                    }
                                }
                            }
                        }
                    }
                    if (mDrawTitleBlock && mTheAnchoredObjs.Count != 0)
                    {
                        // The title block is drawn normally only while the first partial is
                        // active. Otherwise it is greyed like the other inactive content.
                        if (mTheExtObjs.miPartial == 0)
                            mDevice.Draw2dObjects(mTheAnchoredObjs);
                        else
                            mDevice.Draw2dObjectsInactive(mTheAnchoredObjs, blackPen, blackBrush);
                    }
                    blackPen.Dispose();
                    blackBrush.Dispose();
                }
                else
                {
                    // Without active-partial mode all partials get the same treatment: locked
                    // layers inactive, solids as wireframe or full, and other objects drawn
                    // normally.
                    foreach (PartialObjects ts in mTheExtObjs)
                    {
                        foreach (LayerObjects element in ts)
                        {
                            if (element.Visible)
                            {
                                if (element.TypeNum < 0)
                                {
                                    if (element.Locked)
                                    {
                                        mDevice.DrawSolidObjectsInactive(element, blackPen);
                                    }
                                    else if (mbDrawWireframe)
                                    {
                                        mDevice.DrawSolidObjectsWireframe(element);
                                    }
                                    else
                                    {
                                        mDevice.DrawSolidObjects(element);
                                    }

                                }
                                else
                                {
                                    if (element.Locked)
                                        mDevice.Draw2dObjectsInactive(element, blackPen, blackBrush);
                                    else
                                        mDevice.Draw2dObjects(element);
                                }
                            }
                        }
                    }
                    if (mDrawTitleBlock && mTheAnchoredObjs.Count != 0)
                    {
                        mDevice.Draw2dObjects(mTheAnchoredObjs);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Replaces matrixWorld with its product with matrix, so repeated calls accumulate instead
        /// of resetting the world transform.
        /// </summary>
        public void Trans(Matrix32 matrix)
        {
            mDevice.matrixWorld = mDevice.matrixWorld * matrix;
        }
        /// <summary>
        /// 绘制图像对象，实际原理就是把Bitmap复制到当前图形对象中，如果Bitmap为null，直接绘制静态物件
        /// </summary>
        /// <param name="g">当前绘制图形对象</param>
        public void Draw(Graphics g)
        {
            // Errors from either step are passed to Globals.AddError, and Draw returns normally.
            try
            {
                //1.创建静态画布
                if (mBitmap != null)
                {
                    // The cached bitmap is copied at 1:1 from the top-left corner. It is built at
                    // the parent control's size by CreateBitmapBuffer.
                    g.DrawImage(mBitmap, 0, 0, mBitmap.Width, mBitmap.Height);
                }
                else
                {
                    // DrawStatics draws through mDevice and whatever Graphics it currently holds.
                    // g is used only for the bitmap copy.
                    DrawStatics();//如果没有创建静态画布，直接绘制物件
                }
                //2.创建动态画布
                if (mTheRunningObjs.Count != 0)
                {
                    // Running objects are not part of the bitmap, so they are drawn on top on each
                    // call.
                    mDevice.DrawRunnings(mTheRunningObjs);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Fits the device to the drawing. ShowAll discards the previous box so it is rebuilt from
        /// the visible layers. Without ShowAll, the existing box is only grown. The cached bitmap
        /// is disposed first, so CreateBitmapBuffer has to run again. The method returns true on
        /// every path shown.
        /// </summary>
        public bool SetView(bool ShowAll)
        {
            DisposeBitmapBuffer();
            if (ShowAll) mViewBox = null;

            #region 根据图像对象自动获取范围
            // The guard checks the current partial's first list and the current layer, while the
            // loop walks every partial in mTheExtObjs.
            if (theObjs.Count != 0 || theExtObjs.Count != 0)
            {
                foreach (PartialObjects ts in mTheExtObjs)
                {
                    foreach (LayerObjects element in ts)
                    {
                        if (mViewBox == null)//mViewBox为null，新建一个
                        {
                            // The first visible layer creates the box with GetBox(70001, false).
                            // Later visible layers widen it in place through ChangeBox.
                            if (element.Visible) mViewBox = element.GetBox(70001, false);
                        }
                        else//否则直接合并同一个RectangleXY
                        {
                            if (element.Visible) element.ChangeBox(ref mViewBox);
                        }
                    }
                }
            }
            #endregion

            // With no visible layers the view falls back to the full page size.
            if (mViewBox == null) mViewBox = new(0, 0, pageDimension.widthMeter, pageDimension.heightMeter);

            //页布局模式下增加页的范围
            if (mIsLayout)
            {
                // The inner frame is moved into the device offset system before merging. Top takes
                // the maximum and Bottom the minimum, so Y grows upward. For example, Left 0.05,
                // frame Left 0.01 and Offset.X 0 give Left 0.01.
                RectangleXY innerRect = pageDimension.GetInnerFrameInMeter();
                mViewBox.Left = Math.Min(mViewBox.Left, innerRect.Left - mDevice.Offset.X);
                mViewBox.Right = Math.Max(mViewBox.Right, innerRect.Right - mDevice.Offset.X);
                mViewBox.Top = Math.Max(mViewBox.Top, innerRect.Top - mDevice.Offset.Y);
                mViewBox.Bottom = Math.Min(mViewBox.Bottom, innerRect.Bottom - mDevice.Offset.Y);
            }

            Rectangle visibleRect;
            // The device gets only the part of the client area above the bottom panel. For
            // example, a client height of 600 and a panel of 120 leave 480 pixels.
            if (mBottomPanelPixHeight > 0)
            {
                Size routSize = new Size(mParent.ClientRectangle!.Size.Width, mParent.ClientRectangle.Size.Height - mBottomPanelPixHeight);
                visibleRect = new(mParent.ClientRectangle.Location, routSize);
            }
            else
            {
                visibleRect = new(mParent.ClientRectangle.Location, mParent.ClientRectangle.Size);
            }

            mDevice.SetClientRectangle(visibleRect);
            // ShowAll is passed through to the device along with the box.
            mDevice.SetView(mViewBox, ShowAll);

            return true;
        }
        /// <summary>
        /// 窗口变大或变小调用，重设客户区
        /// </summary>
        public void SetView()
        {
            // Sets the view to the page area inside the margins, shifted into the device offset
            // system. It uses the full client rectangle, without the bottom panel. Unlike the
            // other overloads, it leaves the bitmap buffer alone.
            mViewBox = new(mPageDim.marginLeftMeter, mPageDim.marginBottomMeter,
                mPageDim.widthMeter - mPageDim.marginRightMeter, mPageDim.heightMeter - mPageDim.marginTopMeter);
            mViewBox.mPointMin.X -= mDevice.Offset.X;
            mViewBox.mPointMax.X -= mDevice.Offset.X;
            mViewBox.mPointMin.Y -= mDevice.Offset.Y;
            mViewBox.mPointMax.Y -= mDevice.Offset.Y;
            mDevice.SetClientRectangle(mParent.ClientRectangle!);
            // The second argument true asks the device to adjust the visible range so the drawing
            // keeps its proportions.
            mDevice.SetView(mViewBox, true);//true会修正一个当前可视范围，以防止变形
        }
        /// <summary>
        /// 窗口变大或变小调用，重设客户区
        /// </summary>
        /// <param name="rect">客户区范围</param>
        /// <returns>成功返回true，否则返回false</returns>
        public bool SetView(Rectangle rect)
        {
            // The bitmap is disposed even when the checks below return false.
            DisposeBitmapBuffer();
            if (rect.Size.IsEmpty) return false;
            if (mParent.ClientSize.IsEmpty) return false;

            // The rectangle may be given with Right < Left or Bottom < Top. For example, Left 300
            // and Right 100 become x2 100 and x3 300, giving w 200.
            int x2 = rect.Left, x3 = rect.Right;
            if (x2 > x3) { x2 = rect.Right; x3 = rect.Left; }//矫正
            int y2 = rect.Top, y3 = rect.Bottom;
            if (y3 < y2) { y2 = rect.Bottom; y3 = rect.Top; }//矫正
            int w = x3 - x2, h = y3 - y2;

            // The top-left corner is converted from screen to client coordinates, so rect is
            // expected in screen coordinates.
            Rectangle srect = new(mParent.PointToClient(new Point(x2, y2)), new Size(w, h));

            return mDevice.SetView(srect);
        }
        /// <summary>
        /// 释放mBitmap画布
        /// </summary>
        protected void DisposeBitmapBuffer()
        {
            // Once mBitmap is null, Draw falls back to drawing the static objects directly.
            if (mBitmap != null)
            {
                mBitmap.Dispose();
                mBitmap = null;//设为null
            }
        }
        /// <summary>
        /// 将Metafile图形转换为位图
        /// </summary>
        /// <param name="mf">当前矢量图</param>
        /// <returns>Bitmap位图</returns>
        protected Bitmap MetafileToBitmap(Metafile mf)
        {
            // The bitmap is created with the control's Graphics so it takes the screen resolution.
            // The metafile is then drawn into it at its own pixel size.
            Graphics g = mParent.CreateGraphics();
            int width = mf.Width;
            int height = mf.Height;
            Bitmap bm_dest = new(width, height, g);
            g.Dispose();

            Graphics gDest = Graphics.FromImage(bm_dest);
            gDest.DrawImage(mf, 0, 0, width, height);
            gDest.Dispose();

            return bm_dest;
        }
        /// <summary>
        /// 由物件组合产生矢量图像到内存中
        /// </summary>
        /// <returns>新建的unlocked矢量图</returns>
        public virtual Metafile? CreateMetafileMemory()
        {
            // Records the static drawing into an in-memory metafile sized to the parent control in
            // pixels. The control's device context is used only as the reference for the metafile.
            // The recording Graphics is disposed in finally, which ends the recording. Errors go
            // to AddError and the method returns null.
            Graphics? g = null;
            try
            {
                g = mParent.CreateGraphics();
                IntPtr ip = g.GetHdc();
                Metafile tm = new(new MemoryStream(), ip, new Rectangle(0, 0, mParent.Width, mParent.Height), MetafileFrameUnit.Pixel);
                g.ReleaseHdc(ip);
                g.Dispose();

                g = Graphics.FromImage(tm);
                // mDevice keeps this Graphics as its drawing target after the call.
                g.PageUnit = GraphicsUnit.Pixel;//You must set the pageUnit to pixels or pioxel will have values showed as if they are 100 dpi
                mDevice.SetDevice(g);
                DrawStatics();
                return tm;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            finally
            {
                g.Dispose();
            }
        }
        /// <summary>
        /// 由物件组合产生矢量图像
        /// </summary>
        /// <param name="filename">矢量图文件名如(path/filename.emf),可以是绝对或相对目录</param>
        /// <returns>新建的locked矢量图,若函数要求文件名目录必须存在，不然抛出异常并返回null</returns>
        public virtual Metafile? CreateMetafileMemory(string filename)
        {
            // Same as the in-memory version, but the metafile is written to filename as
            // EmfPlusDual.
            Graphics g;
            try
            {
                g = mParent.CreateGraphics();
                IntPtr ip = g.GetHdc();
                Metafile tm = new(filename, ip, new Rectangle(0, 0, mParent.Width, mParent.Height), MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                g.ReleaseHdc(ip);
                g.Dispose();

                g = Graphics.FromImage(tm);
                g.PageUnit = GraphicsUnit.Pixel;
                mDevice.SetDevice(g);
                DrawStatics();
                // The recording Graphics is disposed before the metafile is returned.
                g.Dispose();  //必须先结束当前绘图，否则在当前文件释放之前会抛出异常
                return tm;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        /// <summary>
        /// Records against the caller's Graphics with PrintRect as the frame. The caller keeps
        /// ownership of g, and only the recording Graphics rg is disposed here.
        /// </summary>
        public virtual Metafile? CreateMetafileMemory(Graphics g, Rectangle PrintRect)
        {
            try
            {
                nint ip = g.GetHdc();
                Metafile tm = new(new MemoryStream(), ip, PrintRect, MetafileFrameUnit.Pixel);
                g.ReleaseHdc(ip);

                Graphics rg = Graphics.FromImage(tm);
                rg.PageUnit = GraphicsUnit.Pixel;//You must set the pageUnit to pixels or pioxel will have values showed as if they are 100 dpi
                mDevice.SetDevice(rg);
                DrawStatics();
                rg.Dispose();
                return tm;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
        /// <summary>
        /// Same as the parameterless version, but the metafile frame and reference device context
        /// come from crtl instead of mParent.
        /// </summary>
        public virtual Metafile? CreateMetafileMemory(Control crtl)
        {
            Graphics? g = null;
            try
            {
                g = crtl.CreateGraphics();
                IntPtr ip = g.GetHdc();
                Metafile tm = new(new MemoryStream(), ip, new Rectangle(0, 0, crtl.Width, crtl.Height), MetafileFrameUnit.Pixel);
                g.ReleaseHdc(ip);
                g.Dispose();

                g = Graphics.FromImage(tm);
                g.PageUnit = GraphicsUnit.Pixel;
                mDevice.SetDevice(g);
                DrawStatics();
                return tm;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// 建立静态图像buffer，一般用WindowsFrom_Paint调用
        /// </summary>
        /// <returns>成功建立返回true，否则返回false</returns>
        public virtual bool CreateBitmapBuffer()
        {
            // Rebuilds mBitmap at the parent control's size. It paints the background, the static
            // objects, then the box outlines and grips. Running objects are left out so that Draw
            // can add them on every repaint. Returns false if anything throws. The Graphics and
            // the two pens are disposed in finally in either case.
            Graphics? g = null;
            Pen? redPen = null;
            Pen? greenPen = null;
            try
            {
                DisposeBitmapBuffer();//1.释放上一次的缓冲

                //2.重设缓冲
                mBitmap = new(mParent.Width, mParent.Height);
                g = Graphics.FromImage(mBitmap);
                // The Graphics is assigned directly to mDevice.graph, and disposed in finally once
                // the bitmap is complete.
                mDevice.graph = g;
                if (mIsLayout)
                {
                    g.FillRectangle(new SolidBrush(mBackGroundColor), 0, 0, mParent.Width, mParent.Height);
                }
                else
                {
                    g.FillRectangle(new SolidBrush(Color.White), 0, 0, mParent.Width, mParent.Height);
                }
                DrawStatics();
                if (mTheBoxObjs.Count != 0)
                {
                    mDevice.brush = Brushes.Red;
                    redPen = new(Color.Red, 2);
                    greenPen = new(Color.Green, 1);
                    foreach (Obj2D ts in mTheBoxObjs)
                    {
                        // mMaterialItem 2 gets the thin green pen. Every other value gets the 2 px
                        // red pen.
                        if (ts.mMaterialItem != 2) mDevice.pen = redPen;
                        else mDevice.pen = greenPen;
                        ts.DrawBox(mDevice);
                    }
                    if (mTheGripObjs.Count != 0)
                    {
                        mDevice.brush = Brushes.Blue;
                        foreach (Obj2D ts in mTheGripObjs)
                        {
                            ts.Draw(mDevice);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
            finally
            {
                if (g != null) g.Dispose();
                if (redPen != null) redPen.Dispose();
                if (greenPen != null) greenPen.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Returns a new bitmap that the caller owns; mBitmap is not touched. It contains the
        /// background, the paper in layout mode, and the static objects. Box outlines, grips and
        /// running objects are left out. On error the partial bitmap is disposed and null is
        /// returned.
        /// </summary>
        public virtual Bitmap? CreateBitmap()
        {
            Bitmap? bm = null;
            Graphics? g = null;

            try
            {
                bm = new(mParent.Width, mParent.Height);
                g = Graphics.FromImage(bm);

                if (mIsLayout)
                {
                    g.FillRectangle(new SolidBrush(mBackGroundColor), 0, 0, mParent.Width, mParent.Height);//底色
                    g.PageUnit = GraphicsUnit.Pixel;
                    mDevice.SetDevice(g);
                    DrawBackGroundPaper(mDevice);//白纸
                }
                else
                {
                    g.FillRectangle(new SolidBrush(Color.White), 0, 0, mParent.Width, mParent.Height);//底色
                    g.PageUnit = GraphicsUnit.Pixel;
                    mDevice.SetDevice(g);
                }

                DrawStatics();//画物件
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                if (bm != null) bm.Dispose(); bm = null;
                return null;
            }
            finally
            {
                if (g != null) g.Dispose();
            }
            return bm;
        }
        /// <summary>
        /// 根据图像对象的次坐标变换取得世界坐标点，主要用于添加物件
        /// </summary>
        /// <param name="obj">图像对象</param>
        /// <param name="graphicPoint">次坐标交点</param>
        /// <returns>返回世界坐标系中的坐标点</returns>
        public static VecXYZ GraphicsToWourld(Obj2D obj, VecXYZ graphicPoint)
        {
            // Maps a point in an object's own graphics space to world coordinates through its
            // partialGraphics. Returns null when either the point or the partialGraphics is null.
            D2DPartialGraphics pg = obj.partialGraphics;
            if (graphicPoint != null && pg != null)
            {
                return pg.GetWourldPoint3D(graphicPoint);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Both ray points go through the inverse transform, so the ray keeps its two defining
        /// points in world space.
        /// </summary>
        public static EqRay GraphicsToWourld(Obj2D obj, EqRay graphicRay)
        {
            D2DPartialGraphics pg = obj.partialGraphics;
            if (graphicRay != null && pg != null)
            {
                return new EqRay(true, pg.transMatrixInvRef.MultPoint(graphicRay.Org), pg.transMatrixInvRef.MultPoint(graphicRay.NewP2));
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The point and the normal are mapped separately, with MultPoint and MultNormal.
        /// </summary>
        public static EqPlane GraphicsToWourld(Obj2D obj, EqPlane graphicPlane)
        {
            D2DPartialGraphics pg = obj.partialGraphics;
            if (graphicPlane != null && pg != null)
            {
                return new EqPlane(pg.transMatrixInvRef.MultPoint(graphicPlane.P), pg.transMatrixInvRef.MultNormal(graphicPlane.N));
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Only M11 of the inverse transform is used, taken as an absolute value. For example, M11
        /// = -0.5 and a distance of 10 give 5. Without partialGraphics the distance is returned
        /// unchanged.
        /// </summary>
        public static double GraphicsToWourld(Obj2D obj, double dDistanceX)
        {
            D2DPartialGraphics pg = obj.partialGraphics;
            if (pg != null)
            {
                return Math.Abs(pg.transMatrixInvRef.M11 * dDistanceX);
            }
            else
            {
                return dDistanceX;
            }
        }
        #region 拾取相关属性和方法
        /// <summary>
        /// Uses the pick parameter stored by the last Pick call.
        /// </summary>
        public bool IsUnPick(Obj2D obj)
        {
            return IsUnPick(obj, mPickInfoRef);
        }
        /// <summary>
        /// A pick list in mPickFilter wins over everything else: with one set, only objects whose
        /// filterNumber is listed can be picked. Otherwise, an unpick list excludes the objects it
        /// names and also any object whose mFilterNumber is 83013. With neither list set, every
        /// object can be picked.
        /// </summary>
        public bool IsUnPick(Obj2D obj, PickParameter pickParam)
        {
            if (pickParam.mPickFilter != null)
            {
                foreach (intObj filter in pickParam.mPickFilter)
                {
                    if (obj.filterNumber == filter.mVal)
                        return false;
                }
                return true;
            }
            if (pickParam.mUnPickFilter != null)
            {
                foreach (intObj filter in pickParam.mUnPickFilter)
                {
                    if (obj.filterNumber == filter.mVal)
                        return true;
                }

                return obj.mFilterNumber == 83013;
            }
            return false;
        }
        /// <summary>
        /// Tests each shown, pickable object against the view ray. Every hit is appended to
        /// PickHelps with its result type, edge, sounder point, intersection plane and distance.
        /// The out variables are reused from one object to the next.
        /// </summary>
        private void PickEdges(PickParameter PickInfo, EqRay viewRay, Obj2DList Objs, double catchRadius, ref PickHelpElementCollection PickHelps)
        {
            EqRay? theEqRay = null;
            VecXYZ? SounderPoint = null;
            EqPlane? InterPoint = null;
            double dis = 0; ePickResults result = ePickResults.nothing;
            foreach (Obj2D obj in Objs)
            {
                if (!obj.mbShow) continue;
                if (IsUnPick(obj, PickInfo)) continue;
                result = obj.PickEdge(viewRay, catchRadius, ref theEqRay, ref SounderPoint, ref InterPoint, ref dis);
                if (result != ePickResults.nothing)
                    PickHelps.Add(new PickHelpElement(obj, result, theEqRay, SounderPoint, InterPoint, dis));
            }
        }
        /// <summary>
        /// Picks the nearest hit and works out a snap point in modelPoint, setting
        /// pickInfo.mPickResultTyp to match. Whole solids return at once. For edges, snaps are
        /// tried in order: endpoints, then midpoint, then intersections with the other hits, then
        /// the hit point on the edge. Which snaps are tried depends on the Globals.mPick* switches.
        /// </summary>
        public static PickHelpElement? FindEdge(PickHelpElementCollection picks, double catchRadius, ref PickParameter pickInfo, ref VecXYZ modelPoint)
        {
            try
            {
                //1.根据pickInfo的最小值做选择最佳对象1st(选择整个对象(实体)通过第3步实现)
                //a.pickInfo.mPickResultTyp == ePickResults.edge->所选的点
                //b.picks列表保存pickInfo.mPickResultTyp的所有点
                PickHelpElement? thePick = null;
                // 1e16 is a start value larger than any real distance. The strict < keeps the
                // first of two equal distances.
                double disMin = 1e16;
                foreach (PickHelpElement pick in picks)//1st
                {
                    if (pick.mDis < disMin)
                    {
                        disMin = pick.mDis;
                        thePick = pick;
                    }
                }
                if (thePick != null)//所有最终情况都需要移除
                {
                    // The winner is removed, so the intersection search below compares it only
                    // against the other hits.
                    picks.Remove(thePick);
                }
                else
                {
                    return null;
                }

                // A solid hit, or pick type all or solid, skips snapping and uses the sounder
                // point directly.
                if (thePick.mTyp == ePickResults.solid
                    || pickInfo.mPickTyp == ePickTypes.all
                    || pickInfo.mPickTyp == ePickTypes.solid)//不需要看1st情况
                {
                    pickInfo.mPickResultTyp = thePick.mTyp;
                    modelPoint = thePick.mSounderPoint;
                    return thePick;
                }
                else if (Globals.mPickCenterpoint && thePick.mTyp == ePickResults.center_Rect)
                {
                    // The centre snaps do not return here. They reach the final check, which
                    // returns the pick when the sounder point is not null.
                    pickInfo.mPickResultTyp = ePickResults.center_Rect;//这里只是对长方形中心位置有效
                    modelPoint = thePick.mSounderPoint;
                }
                else if (Globals.mPickCenterpoint && thePick.mTyp == ePickResults.center_Circle)
                {
                    pickInfo.mPickResultTyp = ePickResults.center_Circle;//这里只是对圆形中心位置有效
                    modelPoint = thePick.mSounderPoint;
                }
                else if (thePick.mTyp == ePickResults.edge)
                {
                    // An edge on an object with filter number 81032 skips endpoint and midpoint
                    // snapping and goes straight to the intersection step.
                    if (thePick.mObj2DRef!.mFilterNumber == 81032)//不需要任何处理
                    {
                        //所有的处理都忽略
                    }
                    else if (Globals.mPickEndpoint && !Globals.mPickCenterpoint)
                    {
                        double c1 = VecXYZ.GetDistanceXY(thePick.mEdge.Org, thePick.mIP.P);
                        double c2 = VecXYZ.GetDistanceXY(thePick.mEdge.NewP2, thePick.mIP.P);
                        // The endpoint nearer to the hit wins if it is inside the catch radius.
                        // For example, radius 0.005, c1 0.002 and c2 0.01 snap to Org. If c1
                        // fails, NewP2 is accepted on its own distance.
                        if (c1 < catchRadius && c1 < c2)//[1]
                        {
                            //设置pickInfo.mPickResultTyp
                            pickInfo.mPickResultTyp = ePickResults.edge_point;
                            //设置modelPoint
                            modelPoint = thePick.mEdge.Org;
                            return thePick;
                        }
                        else if (c2 < catchRadius)//[2]
                        {
                            pickInfo.mPickResultTyp = ePickResults.edge_point;
                            modelPoint = thePick.mEdge.NewP2;
                            return thePick;
                        }
                    }
                    else if (Globals.mPickEndpoint && Globals.mPickCenterpoint)
                    {
                        //[2]
                        modelPoint = (thePick.mEdge.Org + thePick.mEdge.NewP2) * 0.5;//3
                        // Here the midpoint competes as well: an endpoint must also be closer than
                        // the midpoint, and the midpoint wins only if neither endpoint qualifies.
                        double c1 = VecXYZ.GetDistanceXY(thePick.mEdge.Org, thePick.mIP.P);
                        double c2 = VecXYZ.GetDistanceXY(thePick.mEdge.NewP2, thePick.mIP.P);
                        double c3 = VecXYZ.GetDistanceXY(modelPoint, thePick.mIP.P);
                        if (c1 < catchRadius && c1 < c2 && c1 < c3)
                        {
                            //设置pickInfo.mPickResultTyp
                            pickInfo.mPickResultTyp = ePickResults.edge_point;
                            //设置modelPoint
                            modelPoint = thePick.mEdge.Org;
                            return thePick;
                        }
                        else if (c2 < catchRadius && c2 < c3)
                        {
                            pickInfo.mPickResultTyp = ePickResults.edge_point;
                            modelPoint = thePick.mEdge.NewP2;
                            return thePick;
                        }
                        else if (c3 < catchRadius)//[3]
                        {
                            pickInfo.mPickResultTyp = ePickResults.center_Line;
                            return thePick;
                        }
                        else
                        {
                            // No snap qualified, so modelPoint is cleared and the intersection and
                            // edge-point steps decide.
                            modelPoint = null;
                        }
                    }
                    else if (Globals.mPickCenterpoint)
                    {
                        // With only centre snapping on, the midpoint of the edge is the one
                        // candidate.
                        modelPoint = (thePick.mEdge.Org + thePick.mEdge.NewP2) * 0.5;
                        if (VecXYZ.GetDistanceXY(modelPoint, thePick.mIP.P) < catchRadius)
                        {
                            pickInfo.mPickResultTyp = ePickResults.center_Line;
                            return thePick;
                        }
                        else
                        {
                            modelPoint = null;
                        }
                    }

                    //2.获取所有线的交点[3]
                    VecXY Intersection = null;
                    // Intersection is reused as the out value of IntersectionPoint and then as the
                    // best candidate.
                    List<VecXY> Intersections = new();
                    if (Globals.mPickInterpoint)
                    {
                        // Objects with filter number 81032 or 81037 are handled as circles: the
                        // edge's Org is the centre and the length of its Dir is the radius.
                        if (thePick.mObj2DRef!.mFilterNumber == 81032
                            || thePick.mObj2DRef!.mFilterNumber == 81037)
                        {
                            //圆与其它边的交点
                            foreach (PickHelpElement pick in picks)//1st匹配
                            {
                                // Only other hits of type edge take part. Solid and centre hits
                                // are ignored.
                                if (pick.mTyp == ePickResults.edge)
                                {
                                    if (pick.mObj2DRef!.mFilterNumber == 81032
                                        || pick.mObj2DRef!.mFilterNumber == 81037)
                                    {
                                        Intersections.AddRange(
                                            VecXY.GetInterPoint_Circle_Circle(new VecXY(thePick.mEdge.Org), new VecXY(pick.mEdge.Org), thePick.mEdge.Dir.Length(), pick.mEdge.Dir.Length())
                                            );
                                    }
                                    else
                                    {
                                        Intersections.AddRange(
                                            VecXY.GetInterPoint_Circle_Line(new VecXY(thePick.mEdge.Org), new VecXY(pick.mEdge.Org), new VecXY(pick.mEdge.Dir), thePick.mEdge.Dir.Length())
                                            );
                                    }
                                }
                            }
                        }
                        else
                        {
                            //直线与其它边的交点
                            VecXY p2 = new(thePick.mEdge.Org), p3 = new(thePick.mEdge.NewP2);
                            // The straight edge is handled as the segment from Org to NewP2 for
                            // line-line tests. For line-circle tests it is passed as origin and
                            // direction.
                            foreach (PickHelpElement pick in picks)
                            {
                                if (pick.mTyp == ePickResults.edge)
                                {
                                    if (pick.mObj2DRef!.mFilterNumber == 81032
                                        || pick.mObj2DRef!.mFilterNumber == 81037)
                                    {
                                        Intersections.AddRange(
                                            VecXY.GetInterPoint_Circle_Line(new VecXY(pick.mEdge.Org), new VecXY(thePick.mEdge.Org), new VecXY(thePick.mEdge.Dir), pick.mEdge.Dir.Length())
                                            );
                                    }
                                    else
                                    {
                                        VecXY.IntersectionPoint(p2, p3, new VecXY(pick.mEdge.Org), new VecXY(pick.mEdge.NewP2), out Intersection);
                                        // Intersection is reset after each use, so a null result
                                        // from the next test is not mistaken for an old point.
                                        if (Intersection != null) { Intersections.Add(Intersection); Intersection = null; }
                                    }
                                }
                            }
                        }
                    }

                    //2(补充1).[2]和[3]只允许取一个
                    if (Intersections.Count != 0)
                    {
                        // The intersection nearest to the hit point wins, but only inside the
                        // catch radius.
                        disMin = 1e16;
                        double dis;
                        foreach (VecXY v in Intersections)
                        {
                            if (v != null)
                            {
                                dis = v.GetDistanceTo(thePick.mIP.P);
                                if (dis < catchRadius && dis < disMin)
                                {
                                    disMin = dis; Intersection = v;
                                }
                            }
                        }
                    }

                    //允许查找对象：区分圆形还是直线
                    if (Intersection != null)
                    {
                        // Circles and lines give the same XY snap. Only lines recompute Z below.
                        if (
                            (thePick.mObj2DRef!.mFilterNumber == 81032
                            || thePick.mObj2DRef!.mFilterNumber == 81037))
                        {
                            pickInfo.mPickResultTyp = ePickResults.edge_intersection;
                            modelPoint = new VecXYZ(Intersection);
                        }
                        else
                        {
                            pickInfo.mPickResultTyp = ePickResults.edge_intersection;
                            modelPoint = new VecXYZ(Intersection);

                            VecXYZ interPoint = thePick.mEdge.NewP2;

                            // Z is interpolated linearly along the edge by XY distance. For
                            // example, Org.Z 0, NewP2.Z 3, an XY length of 6 and an intersection 2
                            // from Org give Z 1.
                            modelPoint.Z = thePick.mEdge.Org.Z + (interPoint.Z - thePick.mEdge.Org.Z) / VecXYZ.GetDistanceXY(thePick.mEdge.Org, interPoint) * VecXYZ.GetDistanceXY(thePick.mEdge.Org, modelPoint);
                        }
                    }//3.如果未找到[3]，选择[1]
                    else if (Globals.mPickEdgepoint)
                    {
                        if (
                            (thePick.mObj2DRef!.mFilterNumber == 81032
                            || thePick.mObj2DRef!.mFilterNumber == 81037))
                        {
                            // A circle accepts the hit point on its edge only inside the catch
                            // radius. A straight edge accepts it without a distance check.
                            if (VecXYZ.GetDistanceXY(thePick.mSounderPoint, thePick.mIP.P) < catchRadius)
                            {
                                pickInfo.mPickResultTyp = ePickResults.edge;
                                modelPoint = thePick.mSounderPoint;
                            }
                        }
                        else
                        {
                            pickInfo.mPickResultTyp = ePickResults.edge;
                            modelPoint = thePick.mSounderPoint;
                        }
                    }
                }
                // Success depends only on modelPoint not being null, so a value it held on entry
                // also counts when no branch above assigned it. Pick clears mCurrendModelpoint
                // before it gets here.
                if (modelPoint != null) return thePick;
                return null;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        /// <summary>
        /// 切面拾取
        /// </summary>
        /// <param name="pickInfo">拾取参数</param>
        /// <param name="x">坐标X</param>
        /// <param name="y">坐标Y</param>
        /// <param name="catchRadius">捕捉半径</param>
        /// <returns></returns>
        public Obj2D PickEdge(PickParameter pickInfo, int x, int y, double catchRadius)
        {
            //1.获取拾取视线
            Globals.mPickLines = pickInfo.mPickTyp == ePickTypes.lines || pickInfo.mPickTyp == ePickTypes.wireframe;//处理线框交叉录入
            // Collects edge hits from the visible model-space layers, then from the box objects in
            // wireframe mode, then from the title block if nothing was hit yet. FindEdge reduces
            // them to one object and stores its snap data in the mCurrend* fields. Returns null
            // when nothing qualifies, and then the plane and edge fields keep their earlier
            // values. It also sets Globals.mPickLines for lines and wireframe picks.
            pickInfo.mPickResultTyp = ePickResults.nothing;
            Obj2D thePick = null;
            PickHelpElementCollection picks = new();

            SetCurrentViewRay(x, y);
            // The ray's Tag carries the pick type so that each object's PickEdge can read it.
            mCurViewRay.Tag = pickInfo.mPickTyp;//pick类型数据传递到EqualRay

            //2.拾取当前分库实体
            foreach (PartialObjects ts in mTheExtObjs)//实体分库
            {
                foreach (LayerObjects element in ts)//实体层
                {
                    if (element.Visible)
                    {
                        // Locked layers can be picked only in lines or wireframe mode.
                        if (!element.Locked || (element.Locked && Globals.mPickLines))
                            PickEdges(pickInfo, mCurViewRay, element, catchRadius, ref picks);
                    }
                }
            }
            //3.拾取线框
            if (pickInfo.mPickTyp == ePickTypes.wireframe)
                PickEdges(pickInfo, mCurViewRay, mTheBoxObjs, catchRadius, ref picks);
            //4.拾取标题栏
            if (mDrawTitleBlock && picks.Count < 1)
            {
                // The title block is only a fallback, so model geometry in front of it takes
                // priority.
                PickEdges(pickInfo, mCurViewRay, mTheAnchoredObjs, catchRadius, ref picks);
            }

            //5.取得拾取点
            if (picks.Count >= 1)
            {
                // mCurrendModelpoint is passed by ref and receives the snap point directly.
                PickHelpElement? thePickHelpElement = FindEdge(picks, catchRadius, ref pickInfo, ref mCurrendModelpoint);
                if (thePickHelpElement != null)
                {
                    mCurrendInterpoint = thePickHelpElement.mIP;
                    mCurrendEdge = thePickHelpElement.mEdge;
                    thePick = thePickHelpElement.mObj2DRef!;
                    return thePick;//最后返回
                }
            }
            return thePick;
        }

        /// <summary>
        /// The ray starts at Z = 500 above the world point under the pixel and points along (0, 0,
        /// -1), giving a straight-down line of sight for a top view.
        /// </summary>
        private void SetCurrentViewRay(int x, int y)
        {
            //0.世界坐标
            VecXY wourldV = mDevice.GetWorldPoint(x, y);
            //1.包含视点的平面方程的法线不能是绝对深度方向，不然无法求解拾取点坐标
            mCurViewRay = new EqRay(false, wourldV.X, wourldV.Y, 500, 0, 0, -1);
        }

        /// <summary>
        /// 三维点liner card的拾取
        /// </summary>
        /// <param name="pickInfo"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="dCatchRadius"></param>
        /// <returns></returns>
        public Obj2D? Pick(View3D.D3DSolidModel pickInfo, int x, int y, double dCatchRadius)
        {
            // The last pick's state is cleared first, and the parameter is stored for
            // IsUnPick(Obj2D). Pick type nothing only updates the view ray and returns null. The
            // four other listed types all go through PickEdge. Any other value returns null.
            mCurrendInterpoint = null;
            mCurrendModelpoint = null;
            mCurrendEdge = null;
            mPickInfoRef = pickInfo.mParameter;
            pickInfo.mParameter.mPickResultTyp = ePickResults.nothing;
            switch (pickInfo.mParameter.mPickTyp)
            {
                case ePickTypes.nothing:
                    SetCurrentViewRay(x, y);
                    return null;
                case ePickTypes.all:
                    return PickEdge(pickInfo.mParameter, x, y, dCatchRadius);
                case ePickTypes.solid:
                    return PickEdge(pickInfo.mParameter, x, y, dCatchRadius);
                case ePickTypes.wireframe:
                    return PickEdge(pickInfo.mParameter, x, y, dCatchRadius);
                case ePickTypes.lines:
                    return PickEdge(pickInfo.mParameter, x, y, dCatchRadius);
            }
            return null;
        }
        #endregion

        #region 参数属性访问器
        /// <summary>
        /// Slot 0 of the current partial.
        /// </summary>
        public Obj2DList theObjs
        {
            get
            {
                return mCurrentPartial[0];
            }
        }
        /// <summary>
        /// Slot 1 of the current partial.
        /// </summary>
        public LayerObjects theAutoMeasureObjs
        {
            get
            {
                return mCurrentPartial[1];
            }
        }
        /// <summary>
        /// Slot 2 of the current partial, or null when the partial has fewer than three entries.
        /// </summary>
        public LayerObjects? theBattenInfoObjs
        {
            get
            {
                if (mCurrentPartial.Count < 3) return null;
                return mCurrentPartial[2];
            }
        }
        public PartialObjects thePartialObjs
        {
            get
            {
                return mCurrentPartial;
            }
        }
        /// <summary>
        /// Returns the current layer. The whole model-space collection is exposed as theDrawingObjs
        /// instead.
        /// </summary>
        public LayerObjects theExtObjs
        {
            get
            {
                return mCurrentLayer;
            }
        }
        /// <summary>
        /// The collection that DrawStatics, SetView and PickEdge walk partial by partial.
        /// </summary>
        public DrawingObjects theDrawingObjs
        {
            get
            {
                return mTheExtObjs;
            }
            set
            {
                mTheExtObjs = value;
            }
        }
        /// <summary>
        /// The setter replaces the list that Draw and DrawRunnings overlay.
        /// </summary>
        public Obj2DList theRunningObjs
        {
            get
            {
                return mTheRunningObjs;
            }
            set
            {
                mTheRunningObjs = value;
            }
        }
        /// <summary>
        /// The setter replaces the list that CreateBitmapBuffer outlines and that wireframe picking
        /// tests.
        /// </summary>
        public Obj2DList TheBoxObjs
        {
            get
            {
                return mTheBoxObjs;
            }
            set
            {
                mTheBoxObjs = value;
            }
        }
        /// <summary>
        /// The print constructor copies this from the original so the print shows the same page
        /// layout.
        /// </summary>
        public Obj2DList thePageLayoutObjs
        {
            get
            {
                return mThePageObjs;
            }
            set
            {
                mThePageObjs = value;
            }
        }
        /// <summary>
        /// The setter swaps the whole anchored list, so PlaceAnchoredObjs has to run again to align
        /// the new entries.
        /// </summary>
        public LayerObjects theAnchoredObjs
        {
            get
            {
                return mTheAnchoredObjs;
            }
            set
            {
                mTheAnchoredObjs = value;
            }
        }
        /// <summary>
        /// Stored here only. No drawing or picking code in this class reads it.
        /// </summary>
        public int currWallLayerNumber
        {
            get
            {
                return mCurrWallLayerNumber;
            }
            set
            {
                mCurrWallLayerNumber = value;
            }
        }
        /// <summary>
        /// Returns EqPlane.Clone of the last picked intersection, or null after Pick cleared it.
        /// </summary>
        public EqPlane? newCurrInterPoint
        {
            get
            {
                if (mCurrendInterpoint != null)
                    return EqPlane.Clone(mCurrendInterpoint);
                return null;
            }
        }
        /// <summary>
        /// Returns a new VecXYZ made from the last snap point, or null when none was found.
        /// </summary>
        public VecXYZ? newCurrModelPoint
        {
            get
            {
                if (mCurrendModelpoint != null)
                    return new(mCurrendModelpoint);
                return null;
            }
        }
        /// <summary>
        /// Returns EqRay.Clone of the last picked edge, or null after Pick cleared it.
        /// </summary>
        public EqRay? newCurrModelEdge
        {
            get
            {
                if (mCurrendEdge != null)
                    return EqRay.Clone(mCurrendEdge);
                return null;
            }
        }
        /// <summary>
        /// Replacing the device also replaces its view, client rectangle and Graphics. The print
        /// constructor reads OrginalGraph.theDevice for its styles and offset.
        /// </summary>
        public Device2D theDevice
        {
            get
            {
                return mDevice;
            }
            set
            {
                mDevice = value;
            }
        }
        /// <summary>
        /// Page size, margins, frames, fold mark settings and the preview flag come from here.
        /// </summary>
        public PageDimension pageDimension
        {
            get
            {
                return mPageDim;
            }
            set
            {
                mPageDim = value.Clone();
            }
        }
        /// <summary>
        /// Switches the paper to the outer frame on screen, and turns on the fold marks and inner
        /// frames in DrawBackGroundPaper.
        /// </summary>
        public bool drawPageBorder
        {
            get
            {
                return mDrawPageBorder;
            }
            set
            {
                mDrawPageBorder = value;
            }
        }

        /// <summary>
        /// Controls whether the anchored objects are drawn in DrawStatics and tested as the
        /// fallback in PickEdge.
        /// </summary>
        public bool drawTitleBlock
        {
            get
            {
                return mDrawTitleBlock;
            }
            set
            {
                mDrawTitleBlock = value;
            }
        }
        #endregion
    }
}

using BeaverDll.Common;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BeaverDll.View2D
{
    /// <summary>
    /// Basis viewclass, handels drawing in the 2D geometry
    /// </summary>
    public class Device2D
    {
        /// <summary>
        /// Style tables for the visuals obj2d-object types.
        /// </summary>
        protected D2DStyleTables mNormTableRef;

		/// <summary>
		/// mCurrentPen and mCurrentBrush are a shadow of  mPenRep.pen and mBrushRep.brush when DrawObj2D draws the Objects
		/// </summary>
		protected System.Drawing.Pen mCurrentPen;

        /// <summary>
        /// mCurrentPen and mCurrentBrush are a shadow of  mPenRep.pen and mBrushRep.brush when DrawObj2D draws the Objects
        /// </summary>
        protected System.Drawing.Brush mCurrentBrush;

        /// <summary>
        /// Used to draw the Line in the View
        /// </summary>
        private System.Drawing.Graphics mGraphics;

        /// <summary>
        /// reference to the parent form, used for Invalidate only.
        /// </summary>
        protected System.Windows.Forms.Control mParent;

        internal System.Drawing.Rectangle mClientRectangle;

        protected double mZoomFacOrg = 0;
        protected double mScalFactor;
        protected System.Drawing.Point mViewCenter;
        public VecXY mWorldCenter;

        public double mZoomFactor = 1;
        protected eDisplayModes mDisplayMode = eDisplayModes.texture_and_edges;
        protected VecXY mOffset = new VecXY(0, 0);

        protected Matrix32 mMatView = Matrix32.Init();
        protected Matrix32 mMatWorld = Matrix32.Init();
        protected Matrix32 mMatMasure = Matrix32.Init();

        protected Matrix32 mInternalMatrix = Matrix32.Init();
        protected Matrix32 mInternalMatrixInvers = Matrix32.Init();
        public bool mIsPrint = false;

        public const float CM_INCH = 2.541045f;//Inch-CM-Umrechnung
        public const float MM_INCH = 25.41045f;//Inch-MM-Umrechnung
        public const float M_INCH = 0.02541045f;//Inch-M-Umrechnung
        public const float M100_INCH = 0.0002541045f;//Inch-100M-Umrechnung


        /// <summary>
        /// Device2D constructor
        /// </summary>
        /// <param name="ParentForm">the parent form</param>
        /// <param name="NormStyles">reference to the style tables</param>
        public Device2D(System.Windows.Forms.Control ParentForm, D2DStyleTables NormStyles)
        {
            mParent = ParentForm;
            mNormTableRef = NormStyles;
            mClientRectangle = new System.Drawing.Rectangle(ParentForm.ClientRectangle.Location, ParentForm.ClientRectangle.Size);
            mCurrentPen = System.Drawing.Pens.Black;
            mCurrentBrush = System.Drawing.Brushes.Yellow;
            mViewCenter = new System.Drawing.Point(0, 0);

            // mMatMasure is set only by this constructor.
            mMatMasure = Matrix32.Scal(0.01, 0.01);
        }

        /// <summary>
        /// Device2D constructor
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="NormStyles">reference to the style tables</param>
        public Device2D(System.Drawing.Rectangle rect, D2DStyleTables NormStyles)
        {
            // Without a parent, CheckClientRectangle cannot run, so Zoom, ZoomUp and ZoomRectangle
            // cannot be used with this constructor.
            mParent = null;
            mNormTableRef = NormStyles;
            mClientRectangle = new System.Drawing.Rectangle(rect.Location, rect.Size);
            mCurrentPen = System.Drawing.Pens.Black;
            mCurrentBrush = System.Drawing.Brushes.Yellow;
            mViewCenter = new System.Drawing.Point(0, 0);
        }

        /// <summary>
        /// Creates the GDI pen for the color, the style item and the pen item.
        /// </summary>
        public virtual Pen CreatePen(System.Drawing.Color c, int styleItem, byte penItem)
        {
            try
            {
                Pen pen;
                // In print mode GetPenWidth reads mGraphics.DpiY, so a graph must be set first. If
                // it is missing, the exception is caught there and the width falls back to 1.
                float width = GetPenWidth(mGraphics, penItem);
                if (mIsPrint)
                {
                    // When printing, the style pen gets the reciprocal of the pen's millimetre
                    // width. On screen it gets zoom / width * 0.001; example zoom 500 and width 2
                    // give 0.25. In both cases Width is overwritten below, so the final width
                    // always comes from GetPenWidth.
                    pen = mNormTableRef.mPens[styleItem].GetGdiPen(c, (1f / (float)D2DPenMM.GetWidth(penItem)));
                }
                else
                {
                    pen = mNormTableRef.mPens[styleItem].GetGdiPen(c, (float)(mZoomFactor) / width * 0.001f);
                }

                pen.Width = width;

                return pen;
            }
            catch
            {
                return new Pen(c);
            }
        }

        public static Color DefaultColor;

        /// <summary>
        /// Zeichnet alle Solid Bodies
        /// </summary>
        /// <param name="objs">Liste mit Solid-Objekten</param>
        public void DrawSolidObjects(Obj2DList objs)
        {
            foreach (Obj2D o2d in objs)
            {
                if (o2d.Visible)
                {
                    if ((o2d.boxTyp == eBoxTypes.inactive) || (o2d.boxTyp == eBoxTypes.inactiveW))
                    {
                        // Inactive boxes draw in DefaultColor with style 0, whatever their own
                        // edge color and style.
                        mCurrentPen = CreatePen(DefaultColor, 0, o2d.mPenIndex);
                    }
                    else
                    {
                        mCurrentPen = CreatePen(o2d.mEdgeColor, o2d.mPenStyle, o2d.mPenIndex);
                    }

                    // Styles above 52 are free hatches rendered into a bitmap sized to the
                    // object's screen box. Triangle groups and circles get a blank 1x1 texture
                    // instead.
                    if (o2d.mHatchStyle > 52)
                    {
                        if (o2d is Obj2DTriangleGroup || (o2d is Circle2D))
                        {
                            mCurrentBrush = new TextureBrush(new Bitmap(1, 1));
                        }
                        else
                        {
                            RectangleXY rc = o2d.GetBox();
                            float asd = 1f;
                            if (!mIsPrint)
                            {
                                // On screen the hatch scale follows the zoom in pixels per inch
                                // times 50 / masure. When printing only 50 / masure is used,
                                // because the hatch bitmap is built at printer resolution.
                                asd = (float)mZoomFactor * M_INCH / graph.DpiY * (float)(50 / o2d.partialGraphics.masure);
                            }
                            else
                            {
                                asd = (float)(50 / o2d.partialGraphics.masure);
                            }
                            Bitmap hatchBitmap = rc == null ? null : FreeHatch.GetFreeHatchImage(GetViewDistance(rc.Width), GetViewDistance(rc.Height), o2d.mEdgeColor, o2d.mFillColor, (eFreeHatches)o2d.mHatchStyle, asd, graph);
                            mCurrentBrush = new TextureBrush(hatchBitmap ?? new Bitmap(1, 1));
                        }
                    }
                    else if (o2d.mHatchName != null || o2d.mHatchStyle > 52)
                    {
                        try
                        {
                            // mHatchName is loaded as an image file; if loading fails, the fill
                            // drops back to a solid fill color.
                            mCurrentBrush = new TextureBrush(new Bitmap(o2d.mHatchName));
                        }
                        catch
                        {
                            mCurrentBrush = new SolidBrush(o2d.mFillColor);
                        }
                    }
                    else if (o2d.mHatchStyle < 0)
                        mCurrentBrush = new SolidBrush(o2d.mFillColor);
                    else
                        mCurrentBrush = new HatchBrush((HatchStyle)o2d.mHatchStyle, ((Obj2D)o2d).mEdgeColor, ((Obj2D)o2d).mFillColor);

                    o2d.Draw(this);
                    // Pen and brush are created per object and owned by this loop. They are
                    // disposed right after drawing, so Draw must not keep them.
                    mCurrentPen.Dispose();
                    mCurrentBrush.Dispose();
                }
            }
        }

        public void DrawSolidObjectsInactive(Obj2DList objs, Pen pen)
        {
            // A system brush is shared and is never disposed by these loops.
            mCurrentBrush = Brushes.White;
            foreach (Obj2D o2d in objs)
            {
                if (o2d.Visible)
                {
                    // Only pens created here are disposed. The pen passed in by the caller is used
                    // for style 0 and left to the caller.
                    if (o2d.mPenStyle != 0)
                    {
                        mCurrentPen = CreatePen(DefaultColor, o2d.mPenStyle, o2d.mPenIndex);
                        o2d.DrawInactive(this);
                        mCurrentPen.Dispose();
                    }
                    else
                    {
                        mCurrentPen = pen;
                        o2d.DrawInactive(this);
                    }
                }
            }
        }

        public void DrawSolidObjectsWireframe(Obj2DList objs)
        {
            mCurrentBrush = Brushes.Transparent;
            foreach (Obj2D o2d in objs)
            {
                if (o2d.Visible)
                {
                    if (o2d.boxTyp == eBoxTypes.inactive || o2d.boxTyp == eBoxTypes.inactiveW)
                    {
                        mCurrentPen = CreatePen(DefaultColor, 0, o2d.mPenIndex);
                    }
                    else
                    {
                        mCurrentPen = CreatePen(o2d.mEdgeColor, o2d.mPenStyle, o2d.mPenIndex);
                    }

                    o2d.DrawWireframe(this);
                    mCurrentPen.Dispose();
                }
            }
        }

        /// <summary>
        /// Zeichnet alle 2D-Objekten (CAD-Plan-Zeichen module)
        /// </summary>
        /// <param name="objs">Liste mit 2D-Objekten</param>
        public void Draw2dObjects(Obj2DList objs)
        {
            foreach (Obj2D o2d in objs)
            {
                if (o2d.mbShow)
                {
                    mCurrentPen = CreatePen(o2d.mEdgeColor, o2d.mPenStyle, o2d.mPenIndex);
                    if (o2d.mHatchStyle > 52)
                    {
                        if (o2d is Obj2DTriangleGroup || (o2d is Circle2D))
                        {
                            mCurrentBrush = new TextureBrush(new Bitmap(1, 1));
                        }
                        else
                        {
                            RectangleXY rc = o2d.GetBox();
                            Bitmap bitmap = null;
                            // GetBox may return null, and FreeHatch may return null; either way a
                            // 1x1 bitmap stands in, because TextureBrush needs an image.
                            if (rc != null)
                            {
                                float asd = 1f;
                                if (!mIsPrint)
                                {
                                    asd = (float)mZoomFactor * M_INCH / graph.DpiY * (float)(50 / o2d.partialGraphics.masure);
                                }
                                else
                                {
                                    asd = (float)(50 / o2d.partialGraphics.masure);
                                }
                                bitmap = FreeHatch.GetFreeHatchImage(GetViewDistance(rc.Width), GetViewDistance(rc.Height), o2d.mEdgeColor, o2d.mFillColor, (eFreeHatches)o2d.mHatchStyle, asd, graph);
                            }


                            if (bitmap == null)
                            {
                                bitmap = new Bitmap(1, 1);
                            }

                            mCurrentBrush = new TextureBrush(bitmap);
                        }
                    }
                    else if (o2d.mHatchName != null)
                    {
                        try
                        {
                            mCurrentBrush = new TextureBrush(new Bitmap(o2d.mHatchName));
                        }
                        catch
                        {
                            mCurrentBrush = new SolidBrush(o2d.mFillColor);
                        }
                    }
                    else if (o2d.mHatchStyle < 0)
                        mCurrentBrush = new SolidBrush(o2d.mFillColor);
                    else
                        mCurrentBrush = new HatchBrush((HatchStyle)o2d.mHatchStyle, ((Obj2D)o2d).mEdgeColor, ((Obj2D)o2d).mFillColor);
                    o2d.Draw(this);
                    mCurrentPen.Dispose();
                    mCurrentBrush.Dispose();
                }
            }
        }

        public void Draw2dObjectsInactive(Obj2DList objs, Pen pen, Brush brush)
        {
            mCurrentBrush = brush;
            foreach (Obj2D o2d in objs)
            {
                if (o2d.mbShow)
                {
                    if (o2d.mPenStyle != 0)
                    {
                        mCurrentPen = CreatePen(DefaultColor, o2d.mPenStyle, o2d.mPenIndex);
                        o2d.DrawInactive(this);
                        mCurrentPen.Dispose();
                    }
                    else
                    {
                        mCurrentPen = pen;
                        o2d.DrawInactive(this);
                    }
                }
            }
        }


        /// <summary>
        /// Zeichnet die laufenden Bewegungen im 3D-Modul
        /// </summary>
        /// <param name="objs2D">Bewegungsliste</param>
        public void DrawRunnings(Obj2DList objs2D)
        {
            foreach (Obj2D o2d in objs2D)
            {
                mCurrentPen = CreatePen(o2d.mEdgeColor, o2d.mPenStyle, o2d.mPenIndex);
                if (o2d.mHatchStyle > 52)
                {
                    if (o2d is Obj2DTriangleGroup || (o2d is Circle2D))
                    {
                        mCurrentBrush = new TextureBrush(new Bitmap(1, 1));
                    }
                    else
                    {
                        RectangleXY rc = o2d.GetBox();
                        float asd = 1f;
                        float partialMasure = 1f;
                        // Without mPartialRef the masure ratio stays 1. When printing, asd stays
                        // 1.
                        if (o2d.mPartialRef != null)
                        {
                            partialMasure = (float)(50 / o2d.partialGraphics.masure);
                        }
                        if (!mIsPrint)
                        {
                            asd = (float)mZoomFactor * M_INCH / graph.DpiY * partialMasure;
                        }
                        Bitmap bmp = rc == null ? null : FreeHatch.GetFreeHatchImage(GetViewDistance(rc.Width), GetViewDistance(rc.Height), o2d.mEdgeColor, o2d.mFillColor, (eFreeHatches)o2d.mHatchStyle, asd, graph);
                        if (bmp == null)
                        {
                            bmp = new Bitmap(1, 1);
                        }
                        mCurrentBrush = new TextureBrush(bmp);
                    }
                }
                else if (o2d.mHatchName != null)
                    mCurrentBrush = new TextureBrush(new Bitmap(o2d.mHatchName));
                else if (o2d.mHatchStyle < 0)
                    brush = new SolidBrush(o2d.mFillColor);
                else
                    brush = new HatchBrush((HatchStyle)o2d.mHatchStyle, ((Obj2D)o2d).mEdgeColor, ((Obj2D)o2d).mFillColor);

                o2d.Draw(this);
                mCurrentPen.Dispose();
                mCurrentBrush.Dispose();
            }
        }


        /// <summary>
        /// Setzt den Betrachtungspunkt und den Zoomfaktor
        /// </summary>
        /// <param name="worldBox">das Objekt, das angezeigt werden soll</param>
        /// <param name="ShowAll">Das Objekt wird so angezeigt, daß es vollstandig in den Zeichenbereich paßt, wenn wahr</param>
        public void SetView(RectangleXY worldBox, bool ShowAll)
        {
            SetView(worldBox, mClientRectangle.Size, ShowAll);
        }

        /// <summary>
        /// Setzt den Betrachtungspunkt und den Zoomfaktor
        /// </summary>
        /// <param name="worldBox">das Objekt, das angezeigt werden soll</param>
        /// <param name="ShowAll">Das Objekt wird so angezeigt, daß es vollstandig in den Zeichenbereich paßt, wenn wahr</param>
        public void SetView(RectangleXY worldBox, System.Drawing.Size printSize, bool ShowAll)
        {
            // An empty box would divide by zero, so the view is left unchanged.
            if (worldBox.IsEmpty()) return;

            try
            {
                if (ShowAll)
                {
                    mMatView = Matrix32.Init();
                    mMatWorld = Matrix32.Init();

                    double ClientWidth = printSize.Width;
                    double ClientHeight = printSize.Height;

                    // The 1.05 leaves a 2.5 % margin on each side. Example: 1050 px across and a
                    // box 100 units wide give 10 px per unit; the box then fills 1000 px with 25
                    // px to spare on each side.
                    double FactW = ClientWidth / (worldBox.Width * 1.05);
                    double FactH = ClientHeight / (worldBox.Height * 1.05);

                    // The fit-all factor is kept in mZoomFacOrg because ZoomUp scales from it, not
                    // from the current zoom.
                    mZoomFactor = mZoomFacOrg = Math.Min(FactW, FactH);


                    mMatView = Matrix32.Translation(0.5 * ClientWidth, 0.5 * ClientHeight);
                    mMatView = Matrix32.Scal(mZoomFactor, mZoomFactor) * mMatView;

                    VecXY Center = new VecXY(0.5 * (worldBox.Left + worldBox.Right), 0.5 * (worldBox.Bottom + worldBox.Top));
                    // The offset is added to the center before it is negated, and
                    // SetInternalTransformations adds the offset again. The two cancel, so the box
                    // center always ends up at the client center whatever mOffset holds.
                    Center = Matrix32.Translation(mOffset.X, mOffset.Y).MultPoint(Center);

                    mMatWorld = Matrix32.Init();
                    mMatWorld *= Matrix32.Translation(-Center.X, -Center.Y);

                    SetInternalTransformations();
                    mViewCenter = new System.Drawing.Point(printSize.Width / 2, printSize.Height / 2);

                }
                else
                {
                    // A zero mViewCenter, as the constructors leave it, means no centered view was
                    // set up yet. A resize is then ignored; otherwise the view is shifted by how
                    // far the client center moved.
                    if (!mViewCenter.IsEmpty)
                    {
                        System.Drawing.Point mCenter = new System.Drawing.Point(printSize.Width / 2, printSize.Height / 2);
                        int dx = mCenter.X - mViewCenter.X;
                        int dy = mCenter.Y - mViewCenter.Y;
                        matrixView *= Matrix32.Translation(dx, dy);
                        mViewCenter = new System.Drawing.Point(mCenter.X, mCenter.Y);
                    }
                }
            }

            catch (Exception er)
            {
                Common.Globals.AddError(er);
            }
        }

        /// <summary>
        /// Setzt den Betrachtungspunkt und den Zoomfaktor
        /// </summary>
        /// <param name="rect">die Rekt-Angabe, die im Bildschirmbereich angezeigt werden soll</param>
        /// <returns>immer true.</returns>
        public bool SetView(System.Drawing.Rectangle rect)
        {
            System.Drawing.Point ul = rect.Location;
            System.Drawing.Point BoxCenter = new System.Drawing.Point(ul.X + rect.Size.Width / 2, ul.Y + rect.Size.Height / 2);
            System.Drawing.Point ClientCenter = new System.Drawing.Point(mClientRectangle.Size.Width / 2, mClientRectangle.Size.Height / 2);

            VecXY WP = GetWorldPoint(BoxCenter.X, BoxCenter.Y);
            VecXY WPout = VecXY.Subtract(GetWorldPoint(ClientCenter.X, ClientCenter.Y), WP);

            // The smaller ratio keeps the whole selection visible. Example: client 800x600 and
            // rect 400x200 give 2 and 3, so scale 2. A rect with zero width or height makes a
            // ratio infinite.
            double xScale = (double)mClientRectangle.Size.Width / rect.Size.Width;
            double yScale = (double)mClientRectangle.Size.Height / rect.Size.Height;

            double scale = Math.Min(xScale, yScale);
            //Move
            matrixWorld *= Matrix32.Translation(WPout.X, WPout.Y);
            //Zoom
            matrixView = Matrix32.Scal(scale, scale) * matrixView;

            // The zoom factor is read back as the length of the transformed unit X vector, so it
            // stays positive whatever the axis signs.
            VecXY t = mMatView.MultNormal(1, 0);
            mZoomFactor = t.Length();
            mViewCenter = new Point(ClientCenter.X, ClientCenter.Y);
            return true;
        }

        private void CheckClientRectangle()
        {
            // Only the size is compared. The new rectangle takes effect when
            // SetInternalTransformations runs next. mParent is read here, so Zoom methods need the
            // control-based constructor.
            if (mParent.ClientRectangle.Height != mClientRectangle.Height || mParent.ClientRectangle.Width != mClientRectangle.Width)
            {
                SetClientRectangle(mParent.ClientRectangle);
            }
        }

        /// <summary>
        /// Setzt den Zoomfaktor
        /// </summary>
        /// <param name="s">der Zoomfaktor</param>
        public void Zoom(double s)
        {
            CheckClientRectangle();
            VecXY worldCenter = GetWorldPoint(mClientRectangle.Size.Width / 2, mClientRectangle.Size.Height / 2);

            //Move
            mMatWorld.m[4] = -worldCenter.X - mOffset.X;
            mMatWorld.m[5] = -worldCenter.Y - mOffset.Y;

            // Zoom
            mMatView.m[0] *= s;
            mMatView.m[3] *= s;

            // Reading the zoom back from m[0] holds only while the view matrix is a pure scale
            // plus translation.
            mZoomFactor = mMatView.m[0];
            SetInternalTransformations();
        }

        /// <summary>
        /// Setzt den Zoomfaktor
        /// </summary>
        /// <param name="P">der Zentralpunkt, der gezeichnet werden soll</param>
        /// <param name="s">der Zoomfaktor</param>
        public void Zoom(Point P, double s)
        {
            CheckClientRectangle();
            VecXY worldCenter = GetWorldPoint(P.X, P.Y);

            //Move
            mMatWorld.m[4] = -worldCenter.X - mOffset.X;
            mMatWorld.m[5] = -worldCenter.Y - mOffset.Y;

            // Zoom
            mMatView.m[0] *= s;
            mMatView.m[3] *= s;
            // The world translation moves the point under P to the view origin, and this
            // translation brings that origin back to P after the Y mirror, so the spot under the
            // cursor stays put while the scale changes.
            mMatView.m[4] = P.X;
            mMatView.m[5] = mClientRectangle.Bottom - P.Y;

            mZoomFactor = mMatView.m[0];
            SetInternalTransformations();
        }

        /// <summary>
        /// Informiert das Objekt, daß ziwschen der UpDown-Position und der UP-Position gezeichnet werden soll
        /// </summary>
        /// <param name="P"></param>
        /// <param name="s"></param>
        public void ZoomUp(Point P, double s)
        {
            // mWorldCenter doubles as the "zoomed up" flag. While it is set, further ZoomUp calls
            // do nothing until ZoomBack restores the saved world translation, view translation and
            // scale and clears it.
            if (mWorldCenter == null)
            {

                CheckClientRectangle();
                mScalFactor = mZoomFactor;
                mWorldCenter = new VecXY(mMatWorld.m[4], mMatWorld.m[5]);
                // The saved view translation is cut to whole pixels, because ZoomBack restores it
                // from this Point.
                mViewCenter = new Point((int)mMatView.m[4], (int)mMatView.m[5]);

                VecXY worldCenter = GetWorldPoint(P.X, P.Y);

                // Move
                mMatWorld.m[4] = (-worldCenter.X - mOffset.X);
                mMatWorld.m[5] = (-worldCenter.Y - mOffset.Y);

                //Zoom
                mMatView.m[0] = mMatView.m[3] = mZoomFacOrg * s;
                mMatView.m[4] = P.X;
                mMatView.m[5] = mClientRectangle.Bottom - P.Y;
                mZoomFactor = mMatView.m[0];

                SetInternalTransformations();
            }
        }

        /// <summary>
        /// Informiert das Objekt, daß wieder die Normalposition gezeichnet werden soll
        /// </summary>
        public void ZoomBack()
        {
            if (mWorldCenter != null)
            {
                mMatWorld.m[4] = mWorldCenter.X;
                mMatWorld.m[5] = mWorldCenter.Y;
                mMatView.m[0] = mScalFactor;
                mMatView.m[3] = mScalFactor;
                mMatView.m[4] = mViewCenter.X;
                mMatView.m[5] = mViewCenter.Y;
                mWorldCenter = null;
                mZoomFactor = mScalFactor;
                SetInternalTransformations();

            }
        }

        /// <summary>
        /// Legt die Projektion des Parameterrechtecks auf den Bildschirm fest.
        /// </summary>
        /// <param name="rect">das zu projezierende Parallelogramm</param>
        public void ZoomRectangle(Rectangle rect)
        {
            CheckClientRectangle();
            VecXY worldCenter = GetWorldPoint(rect.X, rect.Y);

            //Move
            mMatWorld.m[4] = -worldCenter.X - mOffset.X;
            mMatWorld.m[5] = -worldCenter.Y - mOffset.Y;

            // Zoom
            double xf = mClientRectangle.Width / (double)rect.Width;
            double yf = mClientRectangle.Height / (double)rect.Height;
            double zoom = Math.Min(xf, yf);

            mMatView.m[0] *= zoom;
            mMatView.m[3] *= zoom;
            mMatView.m[4] = mClientRectangle.Width * 0.5;
            mMatView.m[5] = mClientRectangle.Height * 0.5;

            mZoomFactor = mMatView.m[0];
            SetInternalTransformations();

        }


        /// <summary>
        /// sets the Betrachtungspunkt und den Zoomfaktor fur den Druck
        /// </summary>
        /// <param name="PrintDpiX">printer-ppiX</param>
        /// <param name="PrintDpiY">printer-ppiY</param>

        /// <param name="PageRect">Druckbereich en " 1:1"</param>
        /// <param name="worldBox">das Objekt, das angezeigt werden soll</param>
        public bool SetView(float PrintDpiX, float PrintDpiY, Rectangle PrintRect, Rectangle PageRect, RectangleXY worldBox, VecXY BorderOffset)
        {
            // Printer pixels per world unit, taking the world unit as the meter, as M_INCH does.
            // Example: 600 dpi / 0.02541045 ≈ 23612 px per unit.
            double xscale1 = PrintDpiX / (double)M_INCH;
            double yscale1 = PrintDpiY / (double)M_INCH;

            System.Drawing.Rectangle worldRect = new System.Drawing.Rectangle(0, 0, PrintRect.Width, PrintRect.Height);
            // This must be set before SetInternalTransformations, which mirrors Y about this
            // rectangle's Bottom.
            mClientRectangle = worldRect;

            //WeltView-Transformation erstellen.
            mMatWorld = Matrix32.Translation(BorderOffset.X, BorderOffset.Y);
            mMatView = Matrix32.Scal(xscale1, yscale1);
            SetInternalTransformations();

            double rw = (double)PrintRect.Width;
            double rh = (double)PrintRect.Height;


            double FactW = rw / (worldBox.Width);
            double FactH = rh / (worldBox.Height);

            // mZoomFactor is not applied to mMatView here. It only feeds code that reads it, such
            // as pen widths, hatch scale and text size. A worldBox with zero width or height makes
            // the factor infinite.
            mZoomFactor = Math.Min(FactW, FactH);

            return true;
        }




        /// <summary>
        /// moves the view by the mouse-value
        /// </summary>
        /// <param name="MoveX">dx</param>
        /// <param name="MoveY">dy</param>
        /// <returns>always true.</returns>
        public bool MoveView(int MoveX, int MoveY)
        {
            System.Drawing.Point ClientCenter = new System.Drawing.Point(mClientRectangle.Size.Width / 2, mClientRectangle.Size.Height / 2);
            // The shift is the world length spanned by the pixel move at the current scale.
            // Example: 2 px per unit and MoveX 10 give 5 units.
            VecXY WPout = GetWorldPoint(0, 0) - GetWorldPoint(MoveX, MoveY);

            //Move-Translation
            matrixWorld *= Matrix32.Translation(WPout.X, WPout.Y);
            mViewCenter = new Point(ClientCenter.X, ClientCenter.Y);

            return true;
        }


        /// <summary>
        /// Berechnet die Interna-Matrixbasierend auf die Maus -Zoom Einstellungen
        /// </summary>
        protected virtual void SetInternalTransformations()
        {

            try
            {

                // A client area with no height or width cannot be mapped, so both matrices fall
                // back to identity.
                if (mClientRectangle.Height < 1 || mClientRectangle.Width < 1)
                {
                    mInternalMatrix = Matrix32.Init();
                    mInternalMatrixInvers = Matrix32.Init();
                    return;
                }

                int height = mClientRectangle.Bottom;

                Matrix32 mat = Matrix32.Translation(mOffset.X, mOffset.Y);

                // The product maps world through offset and view; the mirror and the shift by
                // Bottom come after, so view y 0 lands on the bottom edge and y grows upward.
                // Example: Bottom 600, view y 100 gives screen y 500. Zoom(Point) and ZoomUp rely
                // on this when they store Bottom - P.Y as the view translation.
                mInternalMatrix = mMatWorld * mat * mMatView;
                mInternalMatrix *= Matrix32.Scal(1, -1); ;							// YAchse Spiegeln
                mInternalMatrix *= Matrix32.Translation(0, height); // Korrektur der YAchse


                // If inversion throws, the catch below logs the error and resets both matrices to
                // identity, so GetWorldPoint and GetViewPoint stay consistent.
                mInternalMatrixInvers = Matrix32.Invert(mInternalMatrix);


            }
            catch (Exception er)
            {
                Globals.AddError(er);
                mInternalMatrix = Matrix32.Init();
                mInternalMatrixInvers = Matrix32.Init();
            }
        }

        /// <summary>
        /// Berechnet die Interna-Matrix
        /// </summary>
        /// <param name="UseOffset">mit Add Offset</param>
        public void SetInternalMatrix(bool UseOffset)
        {
            try
            {

                if (mClientRectangle.Height < 1 || mClientRectangle.Width < 1)
                {
                    mInternalMatrix = Matrix32.Init();
                    mInternalMatrixInvers = Matrix32.Init();
                    return;
                }

                int height = mClientRectangle.Bottom;

                // Same as SetInternalTransformations, but the offset can be left out.
                if (UseOffset)
                    mInternalMatrix = mMatWorld * Matrix32.Translation(mOffset.X, mOffset.Y) * mMatView;
                else
                    mInternalMatrix = mMatWorld * mMatView;


                mInternalMatrix *= Matrix32.Scal(1, -1); ;							// YAchse Spiegeln
                mInternalMatrix *= Matrix32.Translation(0, height); // Korrektur der YAchse					
                mInternalMatrixInvers = Matrix32.Invert(mInternalMatrix);

            }
            catch (Exception er)
            {
                Globals.AddError(er);
                mInternalMatrix = Matrix32.Init();
                mInternalMatrixInvers = Matrix32.Init();

            }
        }



        /// <summary>
        /// Returns the Style-tables from the Init-routines.
        /// </summary>
        /// <value>The style tables.</value>
        public D2DStyleTables normTableStyles
        {
            get
            {
                return mNormTableRef;
            }
            set
            {
                mNormTableRef = value;
            }
        }

        /// <summary>
        /// Returns the Graph Object of the view.
        /// </summary>
        /// <value>The graph object.</value>
        public System.Drawing.Graphics graph
        {
            get
            {
                return mGraphics;
            }
            set
            {
                mGraphics = value;
            }
        }

        /// <summary>
        /// Returns the Parent Form.
        /// </summary>
        /// <value>The parent Form.</value>
        public System.Windows.Forms.Control parent
        {
            get
            {
                return mParent;
            }
        }

        /// <summary>
        /// The current pen of the (GDI) view.
        /// </summary>
        /// <value>The pen.</value>
        public System.Drawing.Pen pen
        {
            get
            {
                return mCurrentPen;
            }
            set
            {
                mCurrentPen = value;
            }
        }

        /// <summary>
        ///  The current Brush of the (GDI) view.
        /// </summary>
        /// <value>The brush.</value>
        public System.Drawing.Brush brush
        {
            get
            {
                return mCurrentBrush;
            }
            set
            {
                mCurrentBrush = value;
            }
        }

        /// <summary>
        ///  The current display mode (Texture+Edges, Wireframe or Invisible)
        /// </summary>
        /// <value>The display mode.</value>
        public eDisplayModes displayMode
        {
            get
            {
                return mDisplayMode;
            }
            set
            {
                mDisplayMode = value;
            }
        }

        /// <summary>
        ///  World Transformationsmatrix
        /// </summary>
        /// <value>The matrix world.</value>
        public Matrix32 matrixWorld
        {
            get
            {
                // Getters return copies, so "matrixWorld *= m" builds a new matrix and the setter
                // recomputes the internal matrices. Direct writes to mMatWorld.m need an explicit
                // SetInternalTransformations.
                return Matrix32.Clone(mMatWorld);
            }

            set
            {
                // The value is copied so later changes to the caller's matrix do not reach the
                // view.
                mMatWorld = Matrix32.Clone(value);
                SetInternalTransformations();

            }
        }

        /// <summary>
        ///  View Transformationsmatrix
        /// </summary>
        /// <value>The matrix view.</value>
        public Matrix32 matrixView
        {
            get
            {
                return Matrix32.Clone(mMatView);
            }

            set
            {
                mMatView = Matrix32.Clone(value);
                SetInternalTransformations();
            }
        }



        /// <summary>
        /// Returns and set the private Offset
        /// </summary>
        /// <value>The Offset</value>
        public VecXY Offset
        {
            get
            {
                // The live vector is returned; changing it takes effect only after the matrices
                // are recomputed.
                return mOffset;
            }
            set
            {
                // The setter copies the vector but does not recompute the internal matrices; the
                // new offset applies from the next SetInternalTransformations.
                mOffset = new VecXY(value);
            }
        }

        #region ScreenTools
        /// <summary>
        /// Converts an point from Screen to World coordinates.
        /// </summary>
        /// <param name="g">Graph object from the current view.</param>
        /// <param name="screenPoint">point</param>
        /// <returns>World-Data in Meter's</returns>
        public static VecXY PixelToMeter(System.Drawing.Graphics g, System.Drawing.Point screenPoint)
        {
            // Pixels to meters through dpi. Example: 96 px at 96 dpi gives 0.0254 m.
            return new VecXY(screenPoint.X * (double)M_INCH / g.DpiX, screenPoint.Y * (double)M_INCH / g.DpiY);
        }

        /// <summary>
        /// Converts an point from  World into Screen coordinates.
        /// </summary>
        /// <param name="g">Graph object from the current view.</param>
        /// <param name="worldPoint">Vector in Meters</param>
        /// <returns>Pixel-Data</returns>
        public static System.Drawing.Point MeterToPixel(System.Drawing.Graphics g, VecXY worldPoint)
        {
            return new System.Drawing.Point((int)(g.DpiX * worldPoint.X / M_INCH), (int)(g.DpiY * worldPoint.Y / M_INCH));
        }

        /// <summary>
        /// Converts an point from  World into Screen coordinates.
        /// </summary>
        /// <param name="g">Graph object from the current view.</param>
        /// <param name="worldPoint">Vector in centimeters</param>
        /// <returns>Pixel-Data</returns>
        public static System.Drawing.Point CMToPixel(System.Drawing.Graphics g, VecXY worldPoint)
        {
            return new System.Drawing.Point((int)(g.DpiX * worldPoint.X / CM_INCH), (int)(g.DpiY * worldPoint.Y / CM_INCH));
        }

        /// <summary>
        /// Converts an point from  World into Screen(-Pixel) coordinates.
        /// </summary>
        /// <param name="g">Graph object from the current view.</param>
        /// <param name="worldPoint">World-Point</param>
        /// <returns>Pixel-Data</returns>
        public static System.Drawing.Point MMToPixel(System.Drawing.Graphics g, VecXY worldPoint)
        {
            return new System.Drawing.Point((int)(g.DpiX * worldPoint.X / MM_INCH), (int)(g.DpiY * worldPoint.Y / MM_INCH));
        }

        /// <summary>
        /// Converts the vector into Screen coordinates.
        /// </summary>
        /// <param name="WP">Position in World-Units</param>
        /// <returns></returns>
        public System.Drawing.Point GetViewPoint(VecXY WP)
        {
            return new System.Drawing.Point(
                ToInt(WP.X * mInternalMatrix.m11 + WP.Y * mInternalMatrix.m12 + mInternalMatrix.m13),
                ToInt(WP.X * mInternalMatrix.m12 + WP.Y * mInternalMatrix.m22 + mInternalMatrix.m23));


        }

        /// <summary>
        /// Converts the distance from world into the view scale.
        /// </summary>
        /// <param name="dist">Distance in World-Units</param>
        /// <returns>Pixel-Distance</returns>
        public int GetViewDistance(double dist)
        {
            // Only m11 is used, so this holds for uniform scaling. Example: m11 = 2 px per unit
            // and dist 1.3 give 2.6, which rounds to 3.
            return ToInt(dist * mInternalMatrix.m11);
        }

        /// <summary>
        /// Converts the distance from screen into the world.
        /// </summary>
        /// <param name="dist">Distance in Pixel</param>
        /// <returns>Anount in Units</returns>
        public double GetWorldDistance(int dist)
        {
            VecXY zerPointXY = GetWorldPoint(0, 0);
            // Measured along the screen Y axis through the inverse matrix; Length makes the result
            // independent of the mirror's sign.
            return (GetWorldPoint(0, dist) - zerPointXY).Length();
        }

        /// <summary>
        /// Converts the vector into Screen coordinates.
        /// </summary>
        /// <param name="x">x from WP</param>
        /// <param name="y">x from WP</param>
        /// <returns></returns>
        public System.Drawing.Point GetViewPoint(double x, double y)
        {
            return new System.Drawing.Point(
                ToInt(x * mInternalMatrix.m11 + y * mInternalMatrix.m12 + mInternalMatrix.m13),
                ToInt(x * mInternalMatrix.m12 + y * mInternalMatrix.m22 + mInternalMatrix.m23));

        }

        /// <summary>
        /// Converts the World-Vector into Screen coordinates.
        /// </summary>
        /// <param name="x">x from WP</param>
        /// <param name="y">x from WP</param>
        /// <returns></returns>
        public virtual VecXY GetViewPointD(double x, double y)
        {
            return new VecXY(
                x * mInternalMatrix.m11 + y * mInternalMatrix.m12 + mInternalMatrix.m13,
                x * mInternalMatrix.m12 + y * mInternalMatrix.m22 + mInternalMatrix.m23);


        }

        /// <summary>
        /// Converts the World-Vector into Screen coordinates.
        /// </summary>
        /// <param name="x">x from WP</param>
        /// <param name="y">x from WP</param>
        /// <returns></returns>
        public PointF GetViewPointF(double x, double y)
        {
            return new PointF(
                (float)(x * mInternalMatrix.m11 + y * mInternalMatrix.m12 + mInternalMatrix.m13),
                (float)(x * mInternalMatrix.m12 + y * mInternalMatrix.m22 + mInternalMatrix.m23));


        }

        /// <summary>
        /// Converts the point from Screen into the World coordinates.
        /// </summary>
        /// <param name="x">Screen-Param x</param>
        /// <param name="y">Screen-Param y</param>
        /// <returns>the World-Point</returns>
        public VecXY GetWorldPoint(int x, int y)
        {
            return new VecXY(
                x * mInternalMatrixInvers.m11 + y * mInternalMatrixInvers.m12 + mInternalMatrixInvers.m13,
                x * mInternalMatrixInvers.m12 + y * mInternalMatrixInvers.m22 + mInternalMatrixInvers.m23);
        }

        public RectangleXY GetViewRectD(RectangleXY BoundingRect)
        {
            VecXY a, b;
            a = GetViewPointD(BoundingRect.Left, BoundingRect.Top);
            b = GetViewPointD(BoundingRect.Right, BoundingRect.Bottom);
            double x1 = Math.Min(a.X, b.X);
            double y1 = Math.Min(a.Y, b.Y);
            double x2 = Math.Max(a.X, b.X);
            double y2 = Math.Max(a.Y, b.Y);
            return new RectangleXY(x1, y1, x2, y2);
        }

        /// <summary>
        /// Converts the Worldsystem-Object into the Screen-Box
        /// </summary>
        /// <param name="BoundingRect">Rectanlge in World-Units</param>
        /// <returns>Screen-Rectangle</returns>
        public System.Drawing.Rectangle GetViewRect(RectangleXY BoundingRect)
        {
            System.Drawing.Point a, b;
            a = GetViewPoint(BoundingRect.Left, BoundingRect.Top);
            b = GetViewPoint(BoundingRect.Right, BoundingRect.Bottom);

            // Because of the Y mirror, world Top maps below world Bottom on screen, so the corners
            // are reordered to give a positive width and height.
            int x1 = Math.Min(a.X, b.X);
            int y1 = Math.Min(a.Y, b.Y);

            int x2 = Math.Max(a.X, b.X);
            int y2 = Math.Max(a.Y, b.Y);

            return new System.Drawing.Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// Calculate the Rectangle in World.
        /// </summary>
        /// <param name="rect">Screen-Box</param>
        /// <returns>World-Rectangle</returns>
        public RectangleXY GetWorldRect(System.Drawing.Rectangle rect)
        {
            // Screen bottom holds the low world Y, so Left pairs with Bottom and Right with Top.
            VecXY a = GetWorldPoint(rect.Left, rect.Bottom);
            VecXY b = GetWorldPoint(rect.Right, rect.Top);
            return new RectangleXY(a, b);
        }
        #endregion

        #region Draw-Routines
        /// <summary>
        /// Draw the parts of a composite, defined by name.
        /// </summary>
        /// <param name="name">Name of Drawing group</param>
        public virtual void DrawBegingGroup(string name)
        {
        }

        /// <summary>
        /// End a group (comoposte) drawing, the sms wiil be drawn for all objects as Sub of the group.
        /// </summary>
        public virtual void DrawEndGroup()
        {
        }

        /// <summary>
        /// Draw a line, with the parameter coorditinates and the current pen.
        /// </summary>
        /// <param name="x1">V1 x</param>
        /// <param name="y1">V1 y</param>
        /// <param name="x2">V2 x</param>
        /// <param name="y2">V2 y</param>
        public virtual void DrawLine(double x1, double y1, double x2, double y2)
        {
            mGraphics.DrawLine(mCurrentPen, GetViewPoint(x1, y1), GetViewPoint(x2, y2));
        }

        /// <summary>
        /// Draw a line wirh both parameters and the current pen.
        /// </summary>
        /// <param name="worldPoint1">first vactor V1 for the line</param>
        /// <param name="worldPoint2">second vactor V1 for the line</param>
        public virtual void DrawLine(VecXY worldPoint1, VecXY worldPoint2)
        {
            mGraphics.DrawLine(mCurrentPen, GetViewPoint(worldPoint1), GetViewPoint(worldPoint2));
        }

        /// <summary>
        /// Fills a triangle filled by the parameters.
        /// </summary>
        /// <param name="P1">Pt1</param>
        /// <param name="P2">Pt2</param>
        /// <param name="P3">Pt3</param>
        public virtual void FillTriangle(VecXYZ P1, VecXYZ P2, VecXYZ P3)
        {
            System.Drawing.Point[] p = { GetViewPoint(P1.X, P1.Y), GetViewPoint(P2.X, P2.Y), GetViewPoint(P3.X, P3.Y) };

            mGraphics.FillPolygon(mCurrentBrush, p);
        }

        /// <summary>
        /// Fills a triangle filled by the parameters.
        /// </summary>
        /// <param name="P1">Pt1</param>
        /// <param name="P2">Pt2</param>
        /// <param name="P3">Pt3</param>
        public virtual void FillTriangle(VecXY P1, VecXY P2, VecXY P3)
        {
            System.Drawing.Point[] p = { GetViewPoint(P1), GetViewPoint(P2), GetViewPoint(P3) };
            mGraphics.FillPolygon(mCurrentBrush, p);
        }


        

        /// <summary>
        /// Draw a Polygon defined by the array-points with the active pen.
        /// </summary>
        /// <param name="PolyPoints">the Vactor-Array for the Points</param>
        public void DrawPoly(VecXY[] PolyPoints)
        {
            // Fewer than two points draw nothing.
            if (PolyPoints.Length < 2)
                return;

            System.Drawing.Point[] p = new System.Drawing.Point[PolyPoints.Length];

            for (int i = 0; i < PolyPoints.Length; i++)
                p[i] = GetViewPoint(PolyPoints[i]);

            mGraphics.DrawPolygon(mCurrentPen, p);
        }

        /// <summary>
        /// Draw and Fills a Polygon defined by the array-points with the active pen and brush.
        /// </summary>
        /// <param name="PolyPoints">the Vactor-Array for the Points</param>
        public void DrawAndFillPoly(VecXY[] PolyPoints)
        {
            if (PolyPoints.Length < 2)
                return;
            System.Drawing.Point[] p = new System.Drawing.Point[PolyPoints.Length];

            for (int i = 0; i < PolyPoints.Length; i++)
                p[i] = GetViewPoint(PolyPoints[i]);

            // Fill before outline so the outline stays visible.
            mGraphics.FillPolygon(mCurrentBrush, p);
            mGraphics.DrawPolygon(mCurrentPen, p);
        }

        /// <summary>
        /// Fills a Polygon defined by the array-points with the active brush.
        /// </summary>
        /// <param name="PolyPoints">he Vactor-Array for the Points</param>
        public void FillPoly(VecXY[] PolyPoints)
        {
            if (PolyPoints.Length < 2)
                return;
            System.Drawing.Point[] p = new System.Drawing.Point[PolyPoints.Length];

            for (int i = 0; i < PolyPoints.Length; i++)
                p[i] = GetViewPoint(PolyPoints[i]);

            mGraphics.FillPolygon(mCurrentBrush, p);
        }

        /// <summary>
        /// Draws a Circle with the active pen.
        /// </summary>
        /// <param name="CenterPoint">Center position</param>
        /// <param name="radius">Radius in World-Unit's</param>
        public void DrawCircle(VecXY CenterPoint, double radius)
        {
            VecXY p1, p2;
            p1 = new VecXY(CenterPoint.X - radius, CenterPoint.Y - radius);
            p2 = new VecXY(CenterPoint.X + radius, CenterPoint.Y + radius);
            System.Drawing.Point q1, q2;
            q1 = GetViewPoint(p1);
            q2 = GetViewPoint(p2);

            int x1 = Math.Min(q1.X, q2.X);
            int y1 = Math.Min(q1.Y, q2.Y);
            int x2 = Math.Max(q1.X, q2.X);
            int y2 = Math.Max(q1.Y, q2.Y);

            int w = x2 - x1;
            int h = y2 - y1;
            // Circles narrower or lower than 2 pixels are not drawn.
            if (w < 2 || h < 2)
                return;

            mGraphics.DrawEllipse(mCurrentPen, x1, y1, w, h);
        }

        /// <summary>
        /// Fills a Circle with the active Brush.
        /// </summary>
        /// <param name="CenterPoint">Center position</param>
        /// <param name="radius">Radius in World-Unit's</param>
        public void FillCircle(VecXY CenterPoint, double radius)
        {
            VecXY p1, p2;
            p1 = new VecXY(CenterPoint.X - radius, CenterPoint.Y - radius);
            p2 = new VecXY(CenterPoint.X + radius, CenterPoint.Y + radius);
            System.Drawing.Point q1, q2;
            q1 = GetViewPoint(p1);
            q2 = GetViewPoint(p2);

            int x1 = Math.Min(q1.X, q2.X);
            int y1 = Math.Min(q1.Y, q2.Y);
            int x2 = Math.Max(q1.X, q2.X);
            int y2 = Math.Max(q1.Y, q2.Y);

            int w = x2 - x1;
            int h = y2 - y1;
            if (w < 2 || h < 2)
                return;

            mGraphics.FillEllipse(mCurrentBrush, x1, y1, w, h);
        }

        /// <summary>
        /// Draws a Circle with the active pen and brush.
        /// </summary>
        /// <param name="CenterPoint">Center world-point</param>
        /// <param name="radius">Circle Radius in World-Unit's</param>
        public void DrawAndFillCircle(VecXY CenterPoint, double radius)
        {
            VecXY p1, p2;
            p1 = new VecXY(CenterPoint.X - radius, CenterPoint.Y - radius);
            p2 = new VecXY(CenterPoint.X + radius, CenterPoint.Y + radius);
            System.Drawing.Point q1, q2;
            q1 = GetViewPoint(p1);
            q2 = GetViewPoint(p2);

            int x1 = Math.Min(q1.X, q2.X);
            int y1 = Math.Min(q1.Y, q2.Y);
            int x2 = Math.Max(q1.X, q2.X);
            int y2 = Math.Max(q1.Y, q2.Y);

            int w = x2 - x1;
            int h = y2 - y1;
            if (w < 2 || h < 2)
                return;

            mGraphics.FillEllipse(mCurrentBrush, x1, y1, w, h);
            mGraphics.DrawEllipse(mCurrentPen, x1, y1, w, h);
        }

        /// <summary>
        /// Draws a Elipse with the active pen, falls in square.
        /// </summary>
        /// <param name="BoundingRect">Rect werld-value</param>
        public void DrawEllipse(RectangleXY BoundingRect)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            mGraphics.DrawEllipse(mCurrentPen, rect);
        }

        /// <summary>
        /// Fills a Elipse with the active brush falls in square.
        /// </summary>
        /// <param name="BoundingRect">Rect werld-value</param>
        public void FillEllipse(RectangleXY BoundingRect)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            mGraphics.FillEllipse(mCurrentBrush, rect);
        }

        /// <summary>
        /// Draws and falls a Elipse with the active pen and the active brush fill in square.
        /// </summary>
        /// <param name="BoundingRect">Rect werld-value</param>
        public void DrawAndFillEllipse(RectangleXY BoundingRect)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            mGraphics.FillEllipse(mCurrentBrush, rect);
            mGraphics.DrawEllipse(mCurrentPen, rect);
        }

        /// <summary>
        /// Draws an arc with the active pen.
        /// </summary>
        /// <param name="centerPt">Center Point</param>
        /// <param name="radius">Arc-radius</param>
        /// <param name="startAngle">Start value as angle in degree's</param>
        /// <param name="sweepAngle">End angle in degree's</param>
        public void DrawArc(VecXY centerPt, double radius, double startAngle, double sweepAngle)
        {
            try
            {
                Point startPoint1 = GetViewPoint(centerPt.X - radius, centerPt.Y - radius);
                Point endPoint1 = GetViewPoint(centerPt.X + radius, centerPt.Y + radius);
                float x1, x2;
                float y1, y2;
                if (startPoint1.X < endPoint1.X)
                {
                    x1 = startPoint1.X;
                    x2 = endPoint1.X;
                }
                else
                {
                    x1 = endPoint1.X;
                    x2 = startPoint1.X;
                }
                if (startPoint1.Y < endPoint1.Y)
                {
                    y1 = startPoint1.Y;
                    y2 = endPoint1.Y;
                }
                else
                {
                    y1 = endPoint1.Y;
                    y2 = startPoint1.Y;
                }

                mGraphics.DrawArc(mCurrentPen, x1, y1, x2 - x1, y2 - y1, (float)startAngle, (float)sweepAngle);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws a polyline with active Pen.
        /// </summary>
        /// <param name="points">Array it the vectors</param>
        public void DrawPolyline(VecXY[] points)
        {
            System.Drawing.Point[] points2 = new System.Drawing.Point[points.Length];
            int i = 0;
            foreach (VecXY v in points)
            {
                points2[i++] = GetViewPoint(v.X, v.Y);
            }
            mGraphics.DrawLines(mCurrentPen, points2);
        }

        public void DrawBitmap(System.Drawing.Bitmap b, RectangleXY BoundingRect, System.Drawing.Size sTitleBlock, string ds, bool isDock, double x, double y)
        {
            try
            {
                System.Drawing.Rectangle rect = GetViewRect(BoundingRect);

                System.Drawing.RectangleF rectf = new System.Drawing.RectangleF(rect.X, rect.Y,
                        rect.Width, rect.Height);

                System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

                // One factor for both axes keeps the aspect ratio. Example: rect 200x100 and
                // bitmap 400x100 give 0.5 and 1, so f = 0.5 and the image becomes 200x50.
                double asd = (double)rectf.Width / (double)b.Width;
                double asd2 = (double)rectf.Height / (double)b.Height;
                double f = Math.Min(asd, asd2);

                int mWidht = (int)(b.Width * f);
                int mHeight = (int)(b.Height * f);

                System.Drawing.Bitmap nb = new System.Drawing.Bitmap(b, mWidht, mHeight);

                double unten = BoundingRect.Right;
                double linksRzu = BoundingRect.Top;

                PointF bpf = GetViewPoint(unten, linksRzu);

                Point pp = new Point((int)(bpf.X + 1), (int)(bpf.Y + 2));

                if (isDock)
                {
                    pp = new Point((int)(bpf.X + 3), (int)(bpf.Y + 2 - rectf.Height));
                }
                else
                {
                    pp = new Point((int)(bpf.X + 3 - rectf.Width * 0.46), (int)(bpf.Y + 2));

                }



                // f takes the limiting side, so normally only that side of the scaled image equals
                // the rectangle. If int truncation leaves neither side equal, no dock adjustment
                // is applied.
                if (rectf.Height == mHeight)
                {
                    // ds is compared with DockStyle names. Any other string takes the final else
                    // branch.
                    if (ds.Equals(System.Windows.Forms.DockStyle.Bottom.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht) / 2), (int)(pp.Y - 5 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Fill.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht) / 2), (int)(pp.Y + ((rectf.Height - mHeight) / 2) - 5 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Left.ToString()))
                        pp = new Point((int)(pp.X - 5 * f), (int)(pp.Y - ((rectf.Height - mHeight) / 2) - 5 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Right.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht)), (int)(pp.Y - ((rectf.Height - mHeight) / 2) - 5 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Top.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht) / 2), (int)(pp.Y - (rectf.Height - mHeight) - 10 * f));
                    else
                        pp = new Point((int)(pp.X - 5 * f), (int)(pp.Y - (rectf.Height - mHeight) - 10 * f));
                }
                else if (rectf.Width == mWidht)
                {
                    if (ds.Equals(System.Windows.Forms.DockStyle.Bottom.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht) / 2), (int)(pp.Y + (rectf.Height - mHeight) - 2 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Fill.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht) / 2), (int)(pp.Y + ((rectf.Height - mHeight) / 2) - 5 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Left.ToString()))
                        pp = new Point((int)(pp.X - 3 * f), (int)(pp.Y + ((rectf.Height - mHeight) / 2) - 5 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Right.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht)), (int)(pp.Y + ((rectf.Height - mHeight) / 2) - 5 * f));
                    else if (ds.Equals(System.Windows.Forms.DockStyle.Top.ToString()))
                        pp = new Point((int)(pp.X + (rectf.Width - mWidht) / 2), (int)(pp.Y - (rectf.Height - mHeight) + 10 * f));
                    else
                        pp = new Point((int)(pp.X - 5 * f), (int)(pp.Y - (rectf.Height - mHeight) + 10 * f));
                }



                // A negative X would start off screen, so the image is placed one rectangle width
                // left of the anchor instead.
                if (pp.X < 0)
                {

                    pp = new Point((int)(bpf.X - rectf.Width), (int)(pp.Y - 5 * f));
                }
                mGraphics.DrawImage(nb, pp);
            }
            catch (Exception r)
            {
                Globals.AddError(r);
            }
        }

        /// <summary>
        /// Returns the Screen-Width of the String.
        /// </summary>
        /// <param name="text">String for the messurment.</param>
        /// <param name="iFont">The current Font</param>
        /// <returns></returns>
        public double GetTextLength(string text, byte iFont)
        {
            D2DFont obj2DFont = mNormTableRef.mFontList[iFont];

            // MeasureString width scaled by the font's Scal; it needs mGraphics to be set.
            return mGraphics.MeasureString(text, obj2DFont.mFont).Width * obj2DFont.Scal;
        }

        /// <summary>
        /// Returns the Screen-Width of the String.
        /// </summary>
        /// <param name="text">String for the messurment.</param>
        /// <param name="iFont">The current Font</param>
        /// <returns></returns>
        public double GetTextLengthRenderer(string text, byte iFont)
        {
            D2DFont obj2DFont = mNormTableRef.mFontList[iFont];

            // Measured with GDI through TextRenderer, so it does not use mGraphics and applies no
            // Scal.
            return System.Windows.Forms.TextRenderer.MeasureText(text, obj2DFont.mFont).Width;
        }


        /// <summary>
        /// Draw the string with the current brush and font into the Viewport.
        /// </summary>
        /// <param name="text">String for the messurment.</param>
        /// <param name="iFont">The font needed for rendering.</param>
        /// <param name="Pt">Placemark or LeftTop enumerations value to draw/fill the rect.</param>
        /// <param name="x">point in world-coords</param>
        /// <param name="y">point in world-coords</param>
        /// <param name="a">align in raidans</param>
        public virtual void DrawText(string text, byte iFont, eTextPlacePoint Pt, double x, double y, double a)
        {

            // Text is scaled by zoom times inches per world unit over the device dpi, so it keeps
            // its world size as the view zooms.
            mNormTableRef.mFontList[iFont].DrawText(mGraphics, text, Pt, mCurrentBrush, GetViewPoint(x, y), (float)a, (float)(mZoomFactor * M_INCH / mGraphics.DpiY));

        }

        /// <summary>
        /// Draw the string with the current brush and font into the Viewport.
        /// </summary>
        /// <param name="text">String for the messurment.</param>
        /// <param name="iFont">The font needed for rendering.</param>
        /// <param name="Pt">Placemark or-LeftTop enumerations value to draw/fill the rect.</param>
        /// <param name="rect">Bouind-Rect in World-Coords.</param>
        /// <param name="x">point in world-coords</param>
        /// <param name="y">point in world-coords</param>
        /// <param name="angle">angle in degree</param>
        public virtual void DrawText(string text, byte iFont, eTextPlacePoint Pt, RectangleXY rect, double x, double y, double angle)
        {

            double aAbs = Math.Abs(angle);
            // Within 0.1° of 0 or ±90 the white background is an axis-aligned rectangle. Other
            // angles get a parallelogram whose slant comes from the font height.
            if (aAbs < 0.1 || Math.Abs(aAbs - 90) < 0.1)
            {
                mGraphics.FillRectangle(System.Drawing.Brushes.White, GetViewRect(rect));
            }
            else
            {
                aAbs = aAbs * Math.PI / 180;
                double th = mNormTableRef.mFontList[iFont].mHeightM;
                double d1 = th * Math.Sin(aAbs);
                double d2 = th * Math.Cos(aAbs);
                if (angle > 0)
                {
                    mGraphics.FillPolygon(System.Drawing.Brushes.White, new Point[] { GetViewPoint(rect.Left + d1, rect.Bottom), GetViewPoint(rect.Right, rect.Top - d2), GetViewPoint(rect.Right - d1, rect.Top), GetViewPoint(rect.Left, rect.Bottom + d2) });
                }
                else
                {
                    mGraphics.FillPolygon(System.Drawing.Brushes.White, new Point[] { GetViewPoint(rect.Left, rect.Top - d2), GetViewPoint(rect.Right - d1, rect.Bottom), GetViewPoint(rect.Right, rect.Bottom + d2), GetViewPoint(rect.Left + d1, rect.Top) });
                }
            }
            mNormTableRef.mFontList[iFont].DrawText(mGraphics, text, Pt, mCurrentBrush, GetViewPoint(x, y), (float)angle, (float)(mZoomFactor * M_INCH / mGraphics.DpiY));
        }



        /// <summary>
        /// Draws a Rectangle.
        /// </summary>
        /// <param name="BoundingRect">Bounding Box in Meters</param>
        public void DrawRect(RectangleXY BoundingRect)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            mGraphics.DrawRectangle(mCurrentPen, rect);
        }

        /// <summary>
        /// Fills a Rectangle.
        /// </summary>
        /// <param name="BoundingRect">Bounding Box in Meters</param>
        public void FillRect(RectangleXY BoundingRect)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            mGraphics.FillRectangle(mCurrentBrush, rect);
        }

        /// <summary>
        /// Draws and Fills a Rectangle.
        /// </summary>
        /// <param name="BoundingRect">Bounding Box in Meters</param>
        public virtual void DrawAndFillRect(RectangleXY BoundingRect)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            mGraphics.FillRectangle(mCurrentBrush, rect);
            mGraphics.DrawRectangle(mCurrentPen, rect);
        }
        #region RoundRects

        /// <summary>
        /// Draws a Rectangle.
        /// </summary>
        /// <param name="BoundingRect">Bounding Box in Meters</param>
        /// <param name="roundEdgeX">Radius of arc of the round edge</param>
        /// <param name="roundEdgeY">Radius of arc of the round edge</param>
        public void DrawRoundRect(RectangleXY BoundingRect, double roundEdgeX, double roundEdgeY)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            int rx = GetViewDistance(roundEdgeX);
            int ry = GetViewDistance(roundEdgeY);
            int rx2 = rx + rx;
            int ry2 = ry + ry;
            if (rx2 > 0 && ry2 > 0)
            {
                // GDI+ angles run clockwise from the +X axis, so 180..270 is the top-left quarter
                // and the others follow clockwise.
                mGraphics.DrawArc(mCurrentPen, rect.Left, rect.Top, rx2, ry2, 180, 90);
                mGraphics.DrawArc(mCurrentPen, rect.Right - rx2, rect.Top, rx2, ry2, 270, 90);
                mGraphics.DrawArc(mCurrentPen, rect.Right - rx2, rect.Bottom - ry2, rx2, ry2, 0, 90);
                mGraphics.DrawArc(mCurrentPen, rect.Left, rect.Bottom - ry2, rx2, ry2, 90, 90);

            }
            // Straight edges are shortened by the radius so they meet the arcs. With a zero radius
            // they meet at the corners.
            mGraphics.DrawLine(mCurrentPen, rect.Left + rx, rect.Top, rect.Right - rx, rect.Top);
            mGraphics.DrawLine(mCurrentPen, rect.Right, rect.Top + ry, rect.Right, rect.Bottom - ry);
            mGraphics.DrawLine(mCurrentPen, rect.Left + rx, rect.Bottom, rect.Right - rx, rect.Bottom);
            mGraphics.DrawLine(mCurrentPen, rect.Left, rect.Top + ry, rect.Left, rect.Bottom - ry);

        }

        /// <summary>
        /// Fills a Rectangle.
        /// </summary>
        /// <param name="BoundingRect">Bounding Box in Meters</param>
        /// <param name="roundEdgeX">Radius of arc of the round edge</param>
        /// <param name="roundEdgeY">Radius of arc of the round edge</param>
        public void FillRoundRect(RectangleXY BoundingRect, double roundEdgeX, double roundEdgeY)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            int rx = GetViewDistance(roundEdgeX);
            int ry = GetViewDistance(roundEdgeY);
            int rx2 = rx + rx;
            int ry2 = ry + ry;
            if (rx2 > 0 && ry2 > 0)
            {
                mGraphics.FillPie(mCurrentBrush, rect.Left, rect.Top, rx2, ry2, 180, 90);
                mGraphics.FillPie(mCurrentBrush, rect.Right - rx2, rect.Top, rx2, ry2, 270, 90);
                mGraphics.FillPie(mCurrentBrush, rect.Right - rx2, rect.Bottom - ry2, rx2, ry2, 0, 90);
                mGraphics.FillPie(mCurrentBrush, rect.Left, rect.Bottom - ry2, rx2, ry2, 90, 90);
            }
            // Two overlapping bands make a cross that leaves the four corners to the pies.
            // Example: 100x60 with rx = ry = 10 gives an 80x60 band and a 100x40 band. With a zero
            // radius, the bands cover the whole rectangle.
            mGraphics.FillRectangle(mCurrentBrush, rect.Left + rx, rect.Top, rect.Width - rx2, rect.Height);
            mGraphics.FillRectangle(mCurrentBrush, rect.Left, rect.Top + ry, rect.Width, rect.Height - ry2);
        }

        /// <summary>
        /// Draws and Fills a Rectangle.
        /// </summary>
        /// <param name="BoundingRect">Bounding Box in Meters</param>
        /// <param name="roundEdgeX">Radius of arc of the round edge</param>
        /// <param name="roundEdgeY">Radius of arc of the round edge</param>
        public virtual void DrawAndFillRoundRect(RectangleXY BoundingRect, double roundEdgeX, double roundEdgeY)
        {
            Rectangle rect = GetViewRect(BoundingRect);
            int rx = GetViewDistance(roundEdgeX);
            int ry = GetViewDistance(roundEdgeY);
            int rx2 = rx + rx;
            int ry2 = ry + ry;
            // Fills come first and outlines last, so the brush never covers the pen.
            bool arc = rx2 > 0 && ry2 > 0;
            if (arc)
            {
                mGraphics.FillPie(mCurrentBrush, rect.Left, rect.Top, rx2, ry2, 180, 90);
                mGraphics.FillPie(mCurrentBrush, rect.Right - rx2, rect.Top, rx2, ry2, 270, 90);
                mGraphics.FillPie(mCurrentBrush, rect.Right - rx2, rect.Bottom - ry2, rx2, ry2, 0, 90);
                mGraphics.FillPie(mCurrentBrush, rect.Left, rect.Bottom - ry2, rx2, ry2, 90, 90);

            }
            mGraphics.FillRectangle(mCurrentBrush, rect.Left + rx, rect.Top, rect.Width - rx2, rect.Height);
            mGraphics.FillRectangle(mCurrentBrush, rect.Left, rect.Top + ry, rect.Width, rect.Height - ry2);

            if (arc)
            {
                mGraphics.DrawArc(mCurrentPen, rect.Left, rect.Top, rx2, ry2, 180, 90);
                mGraphics.DrawArc(mCurrentPen, rect.Right - rx2, rect.Top, rx2, ry2, 270, 90);
                mGraphics.DrawArc(mCurrentPen, rect.Right - rx2, rect.Bottom - ry2, rx2, ry2, 0, 90);
                mGraphics.DrawArc(mCurrentPen, rect.Left, rect.Bottom - ry2, rx2, ry2, 90, 90);

            }
            mGraphics.DrawLine(mCurrentPen, rect.Left + rx, rect.Top, rect.Right - rx, rect.Top);
            mGraphics.DrawLine(mCurrentPen, rect.Right, rect.Top + ry, rect.Right, rect.Bottom - ry);
            mGraphics.DrawLine(mCurrentPen, rect.Left + rx, rect.Bottom, rect.Right - rx, rect.Bottom);
            mGraphics.DrawLine(mCurrentPen, rect.Left, rect.Top + ry, rect.Left, rect.Bottom - ry);
        }
        #endregion
        #endregion

        /// <summary>
        /// Fallback routine to convert the pen-Index into a Pen-Position size
        /// </summary>
        /// <param name="g">Graphics Object</param>
        /// <param name="penIndex">The internal pen-Index.</param>
        /// <returns>the Width of the Pen in Pixeln</returns>
        public virtual float GetPenWidth(System.Drawing.Graphics g, byte penIndex)
        {
            try
            {
                if (mIsPrint)
                {
                    // Millimetres to printer pixels. Example: 0.5 mm at 600 dpi gives 0.5 * 600 /
                    // 25.41045 ≈ 11.8 px.
                    return (float)(D2DPenMM.GetWidth(penIndex) * g.DpiY / MM_INCH);
                }
                else
                {
                    // Pen index 10 is always 2 px on screen. Other indices get their table width
                    // only when Globals.mShowPenWidth is set, else 1 px.
                    if (penIndex == 10)
                        return 2;
                    else if (Globals.mShowPenWidth)
                    {
                        switch (penIndex)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                                return 1;
                            case 4:
                            case 5:
                                return 2;
                            case 6:
                                return 3;
                            case 7:
                                return 4;
                            default:
                                return 1;
                        }
                    }
                    return 1;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return 1;
            }
        }

        /// <summary>
        /// Returns the Pixel-Calculation from the Masure-Position.
        /// </summary>
        /// <param name="g">the current drawable GDI-object</param>
        public float factorMM_to_Pixel(System.Drawing.Graphics g)
        {
            try
            {
                if (mZoomFactor < 1.0E-005)
                    return (float)(g.DpiX / (MM_INCH * 10000.0));
                // Zoom factors below 1e-5 count as 1 so the factor never collapses to zero.
                // Example: 96 dpi at zoom 1 gives 96 / 254104.5 ≈ 0.000378 px per unit.
                return (float)(g.DpiX * mZoomFactor / (MM_INCH * 10000.0));
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Set the graph object for the display.
        /// </summary>
        /// <param name="g">GDI drawable object.</param>
        public void SetDevice(System.Drawing.Graphics g)
        {
            mGraphics = g;
            // Recomputed so the matrices match the current client rectangle before drawing on the
            // new device.
            SetInternalTransformations();

        }

        /// <summary>
        /// Exchange the clientRect from the pane.
        /// </summary>
        /// <param name="r">the new valid rectangle.</param>
        public void SetClientRectangle(System.Drawing.Rectangle r)
        {
            // The internal matrices are not recomputed here; the next zoom, view change or
            // SetDevice uses the new Bottom.
            mClientRectangle = new System.Drawing.Rectangle(r.X, r.Y, r.Width, r.Height);
        }

        private int ToInt(double d)
        {
            // Rounds half away from zero: 2.5 gives 3, -2.5 gives -3, 2.4 gives 2. A bare cast
            // would cut toward zero and turn -2.7 into -2.
            return (int)(d + 0.5 * Math.Sign(d));
        }


        /// <summary>
        /// GetBoundingTextRectangle zur präzisen Erfassung von Zeichenbereichen.
        /// </summary>
        /// <param name="text">to Text</param>
        /// <param name="iFont">SystemFontType</param>
        /// <param name="P">Points</param>
        /// <param name="Pt">Placemark</param>
        /// <param name="a">Winkel</param>
        /// <returns>returnValue</returns>
        public RectangleXY GetBoundingTextRectangle(string text, byte iFont, VecXY P, eTextPlacePoint Pt, double a)
        {
            try
            {
                double l = GetTextLength(text, iFont);
                double h = mNormTableRef.mFontList[iFont].mHeightM;

                double sa = Math.Sin(a);
                double ca = Math.Cos(a);
                switch (Pt)
                {
                    case eTextPlacePoint.bottom_center:
                        // P is shifted in place, which changes the caller's vector; the offsets
                        // move it from the placement point by half the rotated text extents.
                        P.X -= h * sa * 0.5;
                        P.Y += h * ca * 0.5;
                        break;
                    case eTextPlacePoint.center_left:
                        P.X += l * ca * 0.5;
                        P.Y += l * sa * 0.5;
                        break;
                    case eTextPlacePoint.center_rigth:
                        P.X -= l * ca * 0.5;
                        P.Y -= l * sa * 0.5;
                        break;
                    case eTextPlacePoint.top_center:
                        P.X += h * sa * 0.5;
                        P.Y -= h * ca * 0.5;
                        break;
                    case eTextPlacePoint.bottom_left:
                        P.X += (l * ca - h * sa) * 0.5;
                        P.Y += (h * ca + l * sa) * 0.5;
                        break;
                    case eTextPlacePoint.bottom_rigth:
                        P.X -= (l * ca + h * sa) * 0.5;
                        P.Y += (h * ca - l * sa) * 0.5;
                        break;
                    case eTextPlacePoint.top_left:
                        P.X += (l * ca + h * sa) * 0.5;
                        P.Y += (l * sa - h * ca) * 0.5;
                        break;
                    case eTextPlacePoint.top_rigth:
                        P.X += (h * sa - l * ca) * 0.5;
                        P.Y -= (l * sa + h * ca) * 0.5;
                        break;
                }

                sa = Math.Abs(sa);
                ca = Math.Abs(ca);

                // A rotated l x h box spans l|cos| + h|sin| by l|sin| + h|cos|. Example: l = 4, h
                // = 1 at 90° give 1 wide and 4 high.
                return new RectangleXY(P, l * ca + h * sa, l * sa + h * ca);
            }
            catch (Exception er)
            {
                Globals.AddError(er);
            }
            // Returns null when measuring or the font lookup fails; the error is logged.
            return null;
        }

        /// <summary>
        /// GetBoundingPolygon zur präzisen Erfassung von Zeichenbereichen.
        /// </summary>
        /// <param name="text">to Text</param>
        /// <param name="iFont">SystemFontType</param>
        /// <param name="P">Points</param>
        /// <param name="Pt">Placemark</param>
        /// <param name="a">Winkel</param>
        /// <returns>returnValue</returns>
        public Polygon2D GetBoundingTextPolygon(string text, byte iFont, VecXY P, eTextPlacePoint Pt, double a)
        {
            double l = GetTextLength(text, iFont);
            double h = mNormTableRef.mFontList[iFont].mHeightM;

            double sa = Math.Sin(a);
            double ca = Math.Cos(a);

            double ahm = h * sa;
            double yhm = h * ca;

            h = l * sa;
            l *= ca;

            // P is shifted in place here too. bottom_left has no case and keeps P as given.
            switch (Pt)
            {
                case eTextPlacePoint.bottom_center:
                    P.X -= 0.5 * l;
                    P.Y -= 0.5 * h;
                    break;
                case eTextPlacePoint.center_left:
                    P.X += 0.5 * ahm;
                    P.Y -= 0.5 * yhm;
                    break;
                case eTextPlacePoint.center_rigth:
                    P.X += 0.5 * ahm - l;
                    P.Y -= 0.5 * yhm + h;
                    break;
                case eTextPlacePoint.top_center:
                    P.X -= 0.5 * l - ahm;
                    P.Y -= 0.5 * h + yhm;
                    break;
                case eTextPlacePoint.bottom_rigth:
                    P.X -= l;
                    P.Y -= yhm;
                    break;
                case eTextPlacePoint.top_left:
                    P.X += ahm;
                    P.Y -= yhm;
                    break;
                case eTextPlacePoint.top_rigth:
                    P.X -= l - ahm;
                    P.Y -= h + yhm;
                    break;
            }

            return new Polygon2D((D2DPartialGraphics)null, (Object2DDrawFormat)null, new VecXY[] { P, new VecXY(P.X + l, P.Y + h), new VecXY(P.X + l - ahm, P.Y + h + yhm), new VecXY(P.X - ahm, P.Y + yhm) }, true);
        }


        internal void DrawPath(GraphicsPath path, VecXYZ p1, VecXYZ p2, VecXYZ p3, Pen thePen, Brush fill, bool fillPoly = true)
        {
            GraphicsPath pth1 = new GraphicsPath();
            PointF[] pts = new PointF[3];
            pts[0] = GetViewPointF(p1.X, p1.Y);
            pts[1] = GetViewPointF(p2.X, p2.Y);
            pts[2] = GetViewPointF(p3.X, p3.Y);
            pth1.AddPolygon(pts);

            if (fillPoly)
            {
                if (fill != null)
                {
                    this.graph.FillPolygon(fill, pts);
                }
                else
                {
                    // A null fill still paints the triangle white.
                    this.graph.FillPolygon(Brushes.White, pts);
                }
                    
            }

            // The path is clipped to the triangle so only its part inside the triangle shows.
            // ResetClip is needed, or every later draw call would stay clipped.
            this.graph.SetClip(pth1);
            this.graph.DrawPath(thePen, path);
            this.graph.ResetClip();
        }


    }
}

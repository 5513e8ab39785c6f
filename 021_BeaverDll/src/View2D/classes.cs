/*
 * Describes a printed sheet in metres: paper size, four margins and fold-mark positions. Init
 * fills the size and fold data from a page type, and the constructors, the static properties and
 * SetPageDimensionTypeFromWidthHeight all go through it. Margins come from .NET page settings in
 * hundredths of an inch and go back out the same way through GetMargins. The sheet is turned into
 * frames in pixels for a given resolution, or into frames in metres. For sheets of any size, it
 * can borrow the folds of the nearest standard size that still contains them. Font2D keeps its own
 * copy of a GDI font and compares two of them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
    [Serializable()]
    public class PageDimension
    {
        /// <summary>
        /// Besides shrinking the printable area, this also serves as the matching tolerance in
        /// SetPageDimensionTypeFromWidthHeight: sizes within 1 mm of a standard type count as that
        /// type.
        /// </summary>
        public const double CONST_PrintableAreaReduction = 0.001;   //  so viel weniger als die Druckseite ist der druckbereich [m]
        /// <summary>
        /// Public, and read back through the typ property. The width and height setters change the
        /// size without touching this type.
        /// </summary>
        public ePrintPageTypes mTyp = ePrintPageTypes.A4Q;
        /// <summary>
        /// Sizes and margins are in metres. Init sets the size but never the margins, so margins
        /// survive a change of page type.
        /// </summary>
        private double mWidthMeter = 0.21;
        private double mHeightMeter = 0.297;
        private double mMarginTop = 0.005;
        private double mMarginBottom = 0.005;
        private double mMarginLeft = 0.015;
        private double mMarginRight = 0.005;

        /// <summary>
        /// Fold positions in metres, as listed in Init for each standard type. They stay empty for
        /// A4 and user-defined sheets. Clone and GetFoldsFromNearestNorm copy them element by
        /// element rather than sharing the array.
        /// </summary>
        public double[] Array_FoldMark_FromLeft = new double[] { };
        public double[] Array_FoldMark_FromBottom = new double[] { };
        /// <summary>
        /// -1 is the value Init leaves when a type sets no such mark, as for A4 and user-defined
        /// sheets.
        /// </summary>
        public double FoldMarkRight = -1;
        public double FoldMarkExtra = -1;

        public bool DoFoldBetween = false; // z.B. A0 - line fold in middle

        public bool mPrintInPreview = false;

        public PageDimension(ePrintPageTypes Typ)
        {
            Init(Typ);
        }
        /// <summary>
        /// Init runs first, so the margins taken from the page settings are the last word. Init
        /// never resets them anyway.
        /// </summary>
        public PageDimension(ePrintPageTypes Typ, PageSettings ps)
        {
            Init(Typ);
            SetMarginsFromPageSettings(ps);
        }
        /// <summary>
        /// Only Clone uses this. It leaves every field at its initializer until Clone overwrites
        /// it.
        /// </summary>
        private PageDimension()
        {
        }
        #region Init
        /// <summary>
        /// Builds a temporary instance of each standard type and compares its size with the given
        /// one. The first type within 1 mm in both directions is taken, and the method returns
        /// true. For example, 0.2105 x 0.297 matches A4H. The upright types are tried before the
        /// turned ones, but no two types share a width and height pair, so the order never changes
        /// the result.
        /// </summary>
        public bool SetPageDimensionTypeFromWidthHeight(double userWidthMeter, double userHeightMeter) // otherwise: sets USER_DEFINED
        {
            ePrintPageTypes[] types = new ePrintPageTypes[] {
                ePrintPageTypes.A0H, ePrintPageTypes.A1H, ePrintPageTypes.A2H, ePrintPageTypes.A3H, ePrintPageTypes.A4H,
                ePrintPageTypes.A0Q, ePrintPageTypes.A1Q, ePrintPageTypes.A2Q, ePrintPageTypes.A3Q, ePrintPageTypes.A4Q};

            for (int i = 0; i < types.Length; i++)
            {
                PageDimension pt = new PageDimension(types[i]);

                if ((Math.Abs(userWidthMeter - pt.mWidthMeter) < CONST_PrintableAreaReduction)
                    && (Math.Abs(userHeightMeter - pt.mHeightMeter) < CONST_PrintableAreaReduction))
                {
                    Init(types[i]);
                    return true;
                }
            }
            // When there is no match, the type becomes userDefined with its 0.297 x 0.210 default.
            // The given size replaces that default only if both values exceed 10 cm in magnitude.
            // Either way, the method reports false.
            Init(ePrintPageTypes.userDefined);
            if ((Math.Abs(userWidthMeter) > 0.1)
                && (Math.Abs(userHeightMeter) > 0.1))
            {
                mWidthMeter = userWidthMeter;
                mHeightMeter = userHeightMeter;
            }

            return false;
        }
        /// <summary>
        /// Resets the fold marks to their defaults, then overwrites only the fields its case sets.
        /// Margins stay as they were. This matters when an existing instance is
        /// re-initialised, as in SetPageDimensionTypeFromWidthHeight.
        /// </summary>
        private void Init(ePrintPageTypes Typ)
        {
            PrintDocument p = null;
            try
            {
                mTyp = Typ;
                Array_FoldMark_FromLeft = new double[] { };
                Array_FoldMark_FromBottom = new double[] { };
                FoldMarkRight = -1;
                FoldMarkExtra = -1;
                DoFoldBetween = false;
                // The A0 and A1 types set DoFoldBetween, and A2 sets a bottom fold. A3 only sets a
                // left fold and a right mark, and A4 and user-defined sheets keep the reset values
                // above.
                switch (Typ)
                {
                    case ePrintPageTypes.A0H:
                        mWidthMeter = 0.841;        // [m]
                        mHeightMeter = 1.189;       // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.21, 0.19, 0.19, 0.19 };
                        Array_FoldMark_FromBottom = new double[] { 0.297, 0.297 };
                        FoldMarkExtra = 0.105;
                        DoFoldBetween = true;
                        FoldMarkRight = 0.19;
                        break;
                    case ePrintPageTypes.A0Q:
                        mWidthMeter = 1.189;        // [m]
                        mHeightMeter = 0.841;       // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.21, 0.19, 0.19, 0.19 };
                        Array_FoldMark_FromBottom = new double[] { 0.297, 0.297 };
                        FoldMarkExtra = 0.105;
                        DoFoldBetween = true;
                        FoldMarkRight = 0.19;
                        break;
                    case ePrintPageTypes.A1H:
                        mWidthMeter = 0.594;        // [m]
                        mHeightMeter = 0.841;       // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.21, 0.19 };
                        Array_FoldMark_FromBottom = new double[] { 0.297 };
                        FoldMarkExtra = 0.105;
                        DoFoldBetween = true;
                        FoldMarkRight = 0.19;
                        break;
                    case ePrintPageTypes.A1Q:
                        mWidthMeter = 0.841;        // [m]
                        mHeightMeter = 0.594;       // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.21, 0.19 };
                        Array_FoldMark_FromBottom = new double[] { 0.297 };
                        FoldMarkExtra = 0.105;
                        DoFoldBetween = true;
                        FoldMarkRight = 0.19;
                        break;
                    case ePrintPageTypes.A2H:
                        mWidthMeter = 0.42;         // [m]
                        mHeightMeter = 0.594;       // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.21 };
                        Array_FoldMark_FromBottom = new double[] { 0.297 };
                        FoldMarkExtra = 0.105;
                        FoldMarkRight = 0.192;
                        break;
                    case ePrintPageTypes.A2Q:
                        mWidthMeter = 0.594;        // [m]
                        mHeightMeter = 0.42;        // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.21 };
                        Array_FoldMark_FromBottom = new double[] { 0.297 };
                        FoldMarkExtra = 0.105;
                        FoldMarkRight = 0.192;
                        break;
                    case ePrintPageTypes.A3H:
                        mWidthMeter = 0.297;        // [m]
                        mHeightMeter = 0.42;        // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.125 };
                        FoldMarkRight = 0.19;
                        break;
                    case ePrintPageTypes.A3Q:
                        mWidthMeter = 0.42;        // [m]
                        mHeightMeter = 0.297;        // [m]
                        Array_FoldMark_FromLeft = new double[] { 0.125 };
                        FoldMarkRight = 0.19;
                        break;
                    case ePrintPageTypes.A4H:
                        mWidthMeter = 0.21;         // [m]
                        mHeightMeter = 0.297;       // [m]
                        break;
                    case ePrintPageTypes.A4Q:
                        mWidthMeter = 0.297;         // [m]
                        mHeightMeter = 0.21;       // [m]
                        break;
                    case ePrintPageTypes.fromPrinter:
                        // PaperSize reports hundredths of an inch, which are multiplied into
                        // metres. If reading the default printer fails, the sheet falls back to
                        // the A4 upright size instead of aborting Init.
                        try
                        {
                            p = new PrintDocument();
                            mWidthMeter = p.DefaultPageSettings.PaperSize.Width * 0.0002541045f;     //[m]
                            mHeightMeter = p.DefaultPageSettings.PaperSize.Height * 0.0002541045f;   //[m]
                        }
                        catch
                        {
                            mWidthMeter = 0.21;         // [m]
                            mHeightMeter = 0.297;       // [m]
                        }
                        break;
                    case ePrintPageTypes.userDefined:
                        mWidthMeter = 0.297;         // [m]
                        mHeightMeter = 0.210;       // [m]
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the instance keeps whatever values were set before
                // the failure.
                Globals.AddError(ex);
            }
            finally
            {
                // Disposes the PrintDocument created for the fromPrinter case. For every other
                // type it stays null.
                if (p != null)
                {
                    p.Dispose();
                }
            }
        }
        /// <summary>
        /// Each margin is converted from hundredths of an inch to metres. A null argument leaves
        /// all four margins unchanged.
        /// </summary>
        public void SetMarginsFromPageSettings(PageSettings ps)
        {
            try
            {
                if (ps != null)
                {
                    mMarginTop = ps.Margins.Top * 0.0002541045f;    //[m]
                    mMarginBottom = ps.Margins.Bottom * 0.0002541045f;  //[m]
                    mMarginLeft = ps.Margins.Left * 0.0002541045f;  //[m]
                    mMarginRight = ps.Margins.Right * 0.0002541045f;    //[m]
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        #endregion
        public System.Drawing.Printing.Margins GetMargins()
        {
            try
            {
                // Each metre value is converted back to hundredths of an inch, the unit that
                // SetMarginsFromPageSettings reads, and rounded, so a value read from page settings
                // comes back unchanged. The default left margin of 0.015 m gives 59.
                Margins Margins = new Margins((int)Math.Round(mMarginLeft / 0.0002541045f),
                    (int)Math.Round(mMarginRight / 0.0002541045f),
                    (int)Math.Round(mMarginTop / 0.0002541045f),
                    (int)Math.Round(mMarginBottom / 0.0002541045f));
                return Margins;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                // After a logged error, the caller gets zero margins instead of an exception.
                return new Margins(0, 0, 0, 0);
            }


        }

        #region clone
        /// <summary>
        /// Makes an independent copy. The fold arrays are new arrays filled value by value, so
        /// changing the clone's folds never affects this instance.
        /// </summary>
        public PageDimension Clone()
        {
            PageDimension pd = new PageDimension();
            pd.mTyp = this.mTyp;
            pd.mWidthMeter = this.mWidthMeter;
            pd.mHeightMeter = this.mHeightMeter;
            pd.mMarginTop = this.mMarginTop;
            pd.mMarginBottom = this.mMarginBottom;
            pd.mMarginLeft = this.mMarginLeft;
            pd.mMarginRight = this.mMarginRight;

            pd.Array_FoldMark_FromLeft = new double[this.Array_FoldMark_FromLeft.Length];
            for (int i = 0; i < Array_FoldMark_FromLeft.Length; i++)
            {
                pd.Array_FoldMark_FromLeft[i] = this.Array_FoldMark_FromLeft[i];
            }
            pd.Array_FoldMark_FromBottom = new double[this.Array_FoldMark_FromBottom.Length];
            for (int i = 0; i < Array_FoldMark_FromBottom.Length; i++)
            {
                pd.Array_FoldMark_FromBottom[i] = this.Array_FoldMark_FromBottom[i];
            }
            pd.FoldMarkRight = this.FoldMarkRight;
            pd.FoldMarkExtra = this.FoldMarkExtra;
            pd.DoFoldBetween = this.DoFoldBetween;
            pd.mPrintInPreview = this.mPrintInPreview;



            return pd;
        }
        #endregion
        #region nearest norm
        /// <summary>
        /// True when this sheet fits inside the other in both directions. Equal sizes count as
        /// fitting. Orientation is not adjusted.
        /// </summary>
        private bool IsSmallerThen(PageDimension pageDim)
        {
            if ((this.heightMeter <= pageDim.heightMeter) &&
                (this.widthMeter <= pageDim.widthMeter))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Walks the standard sizes of the same orientation from A0 down to A4. It keeps the last
        /// one this sheet still fits in and stops at the first it does not. For example, 0.30 x
        /// 0.22 fits A3Q (0.42 x 0.297) but not A4Q (0.297 x 0.21), so A3Q is returned. The result
        /// is null when the sheet is larger than A0 in either direction. A square sheet is not
        /// landscape, so it is checked against the upright list.
        /// </summary>
        public PageDimension FindNearestBiggerDimension()  // finde die nächst größere Normdimension
        {
            ePrintPageTypes[] types;
            if (this.landscape)
            {
                types = new ePrintPageTypes[] {
                ePrintPageTypes.A0Q, ePrintPageTypes.A1Q, ePrintPageTypes.A2Q, ePrintPageTypes.A3Q, ePrintPageTypes.A4Q};
            } else
            {
                types = new ePrintPageTypes[] {
                ePrintPageTypes.A0H, ePrintPageTypes.A1H, ePrintPageTypes.A2H, ePrintPageTypes.A3H, ePrintPageTypes.A4H};
            }
            PageDimension pdim = null;
            for (int i = 0; i < types.Length; i++)
            {
                PageDimension pd = new PageDimension(types[i]);
                if (this.IsSmallerThen(pd))
                {
                    pdim = pd;
                }
                else
                {
                    return pdim;
                }
            }
            return pdim;
        }
        /// <summary>
        /// Copies only the fold data of the nearest larger standard sheet. Size, margins and type
        /// stay as they are. When there is no such sheet, it returns false and changes nothing.
        /// </summary>
        public bool GetFoldsFromNearestNorm()
        {
            PageDimension pdim = this.FindNearestBiggerDimension();
            if (pdim==null)
            {
                return false;
            }
            Array_FoldMark_FromLeft = new double[pdim.Array_FoldMark_FromLeft.Length];
            for (int i = 0; i < pdim.Array_FoldMark_FromLeft.Length; i++)
            {
                Array_FoldMark_FromLeft[i]=pdim.Array_FoldMark_FromLeft[i];
            }
            Array_FoldMark_FromBottom = new double[pdim.Array_FoldMark_FromBottom.Length];
            for (int i = 0; i < pdim.Array_FoldMark_FromBottom.Length; i++)
            {
                Array_FoldMark_FromBottom[i]=pdim.Array_FoldMark_FromBottom[i]; 
            }
            this.FoldMarkRight = pdim.FoldMarkRight;
            this.FoldMarkExtra = pdim.FoldMarkExtra;
            this.DoFoldBetween = pdim.DoFoldBetween;
            return true;
        }
        #endregion
        #region pixel
        /// <summary>
        /// Dividing the resolution in dots per inch by this factor gives pixels per metre. At 100
        /// dpi, xfaktor is about 3935.4, so an A4 upright width of 0.21 m becomes (int)826.4 = 826
        /// pixels. The 0.5 mm offset becomes (int)1.97 = 1 pixel.
        /// </summary>
        public Rectangle GetOuterFrameInPixel(float dpiX, float dpiY)
        {

            double yfaktor = dpiY / 0.025410449132323265;    //zur Umrechnung in Pixel
            double xfaktor = dpiX / 0.025410449132323265;    //zur Umrechnung in Pixel
            double x0 = 0.0005 * xfaktor;   // korrekte Ausrichtung des Bildes (bugfix bei Druck)
            double y0 = 0.0005 * yfaktor;

            return new Rectangle
            {
                X = (int)x0,
                Y = (int)y0,
                Width = (int)((double)widthMeter * xfaktor),
                Height = (int)((double)heightMeter * yfaktor)
            };
        }
        /// <summary>
        /// Same scaling as the outer frame. The origin is moved in by the left and bottom margins,
        /// and the size shrinks by both margins of each axis. With the default 0.015 m left margin
        /// at 100 dpi, X is (int)(59.0 + 1.97) = 60. All values are cut off toward zero, not
        /// rounded.
        /// </summary>
        public Rectangle GetInnerFrameInPixel(float dpiX, float dpiY)
        {


            double yfaktor = dpiY / 0.025410449132323265;    //zur Umrechnung in Pixel
            double xfaktor = dpiX / 0.025410449132323265;    //zur Umrechnung in Pixel
            double x0 = 0.0005 * xfaktor;   // korrekte Ausrichtung des Bildes (bugfix bei Druck)
            double y0 = 0.0005 * yfaktor;

            return new Rectangle
            {
                X = (int)((double)marginLeftMeter * xfaktor + x0),
                Y = (int)((double)marginBottomMeter * yfaktor + y0),
                Width = (int)((double)(widthMeter - (marginLeftMeter + marginRightMeter)) * xfaktor),
                Height = (int)((double)(heightMeter - (marginTopMeter + marginBottomMeter)) * yfaktor)
            };
        }
        #endregion
        #region Mmeter
        /// <summary>
        /// The origin is offset by the same 0.5 mm as in the pixel frames. The width and height are
        /// passed unchanged as the last two arguments.
        /// </summary>
        public RectangleXY GetOuterFrameInMeter()
        {


            double x0 = 0.0005;
            double y0 = 0.0005;

            return new RectangleXY(x0, y0, mWidthMeter, mHeightMeter);
        }
        /// <summary>
        /// Unlike the outer frame, the last two arguments here are the far edges inside the right
        /// and top margins, measured from the sheet's origin. The start point is shifted by the 0.5
        /// mm offset; the end values are not.
        /// </summary>
        public RectangleXY GetInnerFrameInMeter()
        {
            double x0 = 0.0005;
            double y0 = 0.0005;

            double xEnd = mWidthMeter - mMarginRight;
            double yEnd = mHeightMeter - mMarginTop;
            double X = mMarginLeft + x0;
            double Y = mMarginBottom + y0;


            RectangleXY rect = new RectangleXY(X, Y, xEnd, yEnd);
            return rect;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Strictly wider than high, so a square sheet counts as upright.
        /// </summary>
        public bool landscape { get { return mWidthMeter > mHeightMeter; } }
        /// <summary>
        /// These setters bypass Init. They do not change typ or the fold data to match a new size.
        /// </summary>
        public double widthMeter { get { return mWidthMeter; } set { mWidthMeter = value; } }
        public double heightMeter { get { return mHeightMeter; } set { mHeightMeter = value; } }
        public double marginTopMeter { get { return mMarginTop; } set { mMarginTop = value; } }
        public double marginBottomMeter { get { return mMarginBottom; } set { mMarginBottom = value; } }
        public double marginLeftMeter { get { return mMarginLeft; } set { mMarginLeft = value; } }
        public double marginRightMeter { get { return mMarginRight; } set { mMarginRight = value; } }
        public ePrintPageTypes typ { get { return mTyp; } }
        #endregion
        #region Statics
        /// <summary>
        /// Each static property builds a new instance on every call, so changing the result never
        /// affects later calls.
        /// </summary>
        static public PageDimension A0Q
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A0Q);
            }
        }
        static public PageDimension A0H
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A0H);
            }
        }
        static public PageDimension A1Q
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A1Q);
            }
        }
        static public PageDimension A1H
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A1H);
            }
        }



        static public PageDimension A2Q
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A2Q);
            }
        }
        static public PageDimension A2H
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A2H);
            }
        }


        static public PageDimension A3Q
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A3Q);
            }
        }
        static public PageDimension A3H
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A3H);
            }
        }


        static public PageDimension A4Q
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A4Q);
            }
        }
        static public PageDimension A4H
        {
            get
            {
                return new PageDimension(ePrintPageTypes.A4H);
            }
        }

        /// <summary>
        /// Asks the default printer each time it is read. If that fails, it falls back to the A4
        /// upright size inside Init.
        /// </summary>
        static public PageDimension FromPrinter
        {
            get
            {
                return new PageDimension(ePrintPageTypes.fromPrinter);
            }
        }
        static public PageDimension UserDefined
        {
            get
            {
                return new PageDimension(ePrintPageTypes.userDefined);
            }
        }
        #endregion


    }

    /// <summary>
    /// The finalizer disposes whatever font is held at collection time. That includes a font handed
    /// in through the gdiFont setter, which is stored without copying.
    /// </summary>
    public class Font2D
    {
        Font mFont;
        public Font2D()
        {
        }
        ~Font2D()
        {
            try
            {
                if (mFont!=null)
                {
                    mFont.Dispose();
                }
            }
            catch(Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Stores a clone, so the caller may dispose its own font without affecting this object.
        /// </summary>
        public Font2D(Font f)
        {
            mFont=(Font)f.Clone();
        }
        public Font gdiFont { get { return mFont; } set { mFont = value; } }
        /// <summary>
        /// Two fonts compare equal when both are missing, or when both are present and share the
        /// same italic flag. Family, size and the other styles are not compared. One missing font
        /// makes the result false.
        /// </summary>
        public static bool Compare(Font2D f1, Font2D f2)   // returns true if comparison passed
        {
            if (f1.mFont==null && f2.mFont==null)
            {
                return true;
            }
            if (f1.mFont == null || f2.mFont == null || f1.mFont.Italic != f2.mFont.Italic)
            {
                return false;
            }
            return true;
        }
    }
}

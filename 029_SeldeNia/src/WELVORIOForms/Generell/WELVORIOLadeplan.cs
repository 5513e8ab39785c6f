/*
 * Builds a loading plan: walls from the project tree are listed in the upper picture box, moved by
 * the user onto a 2D loading area in the lower picture box, and shown again in a 3D view. A wall
 * moves between mWallListP1 (listed) and mWallListP2 (placed) by double-click. Each wall keeps two
 * linked positions: pixel corners in Points and offsets x/y in model units from the centre of the
 * lower picture, converted by GetRelVec and ChangeSize through the scale factors mF and mFactor.
 * Loading areas are stored in an XML file and picked in a combo box. Every edit updates Points,
 * then x/y, then redraws through DrawArea and refreshes 3D through Init3D and Load3D.
 */
using BeaverDll;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using System.Drawing.Printing;
using System.IO;
using System.Xml.Serialization;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;

namespace SeldeNia.HRBForms.Generell
{
    public partial class WELVORIOLadeplan : HrbBaseForm
    {
        /// <summary>
        /// Serialized list of loading areas. It is read once on load when present and rewritten in
        /// full after every add or delete.
        /// </summary>
        private readonly string mXmlFile = BeaverDll.Common.Globals.mProgramPath + "Standard\\XmlFiles\\LoadingArea.xml";
        /// <summary>
        /// Path the 3D view is saved to before printing. GetTempFile hands it to the preview.
        /// </summary>
        private readonly string mTempFile = BeaverDll.Common.Globals.mProgramPath + "Standard\\LoadingArea.bmp";
        /// <summary>
        /// Horizontal shift of the drawing in model units, turned into pixels by multiplying with
        /// mFactor. Stored Points stay unshifted: DrawArea subtracts the shift when it draws, and
        /// the drag and snap handlers add it back, so the two must stay in step. Only DrawArea
        /// changes it, and only while mNewCenter is set.
        /// </summary>
        private double mMoveX;
        /// <summary>
        /// Drawn centred at the bottom of the loading-area picture. It names the Ctrl shortcuts
        /// handled in WELVORIOLadeplan_KeyDown.
        /// </summary>
        private string mStatusBarText = "Strg + (W/Z)";


        /// <summary>
        /// Pixels per model unit from the private GetFactor, which fits the loading area into the
        /// lower picture. ChangeSize, ScaleWalls, ChangeCorner and DrawFrame lay out with this
        /// value.
        /// </summary>
        private double mF;
        /// <summary>
        /// Scale used by DrawArea, GetRelVec and the drag offsets. DrawArea copies mF into it
        /// unless mNewCenter is set, but only after it has placed new walls and computed the area
        /// rectangle, so those two steps use the value left by the previous call.
        /// </summary>
        private double mFactor;
        /// <summary>
        /// Which corner of mCurWall stays fixed at Points[0] (0 to 3). Ctrl+W increments it, and
        /// ChangeCorner wraps 4 back to 0.
        /// </summary>
        private double mCorner;
        /// <summary>
        /// Loading-area length and width in model units. They are set from the selected area or
        /// from the dimension boxes in RebuildWalls.
        /// </summary>
        private double mLength;
        private double mWidth;
        /// <summary>
        /// mIsDown marks a press on a placed wall and is cleared on mouse up or when a drag leaves
        /// the view. mIsBeeingDragged lets the click that ends a drag skip reselection. mIsDrawn
        /// enables keyboard editing after the first RebuildWalls. mNewCenter makes DrawArea refit
        /// and recentre.
        /// </summary>
        private bool mIsDown, mIsBeeingDragged, mIsDrawn, mNewCenter;

        /// <summary>
        /// Selected wall. It starts as an empty WallInfo with a null Name, which the handlers treat
        /// as nothing selected through their Name != null checks.
        /// </summary>
        private WallInfo mCurWall = new WallInfo();
        private PrintDocument mDoc = new PrintDocument();
        /// <summary>
        /// Snap targets in pixels, rebuilt by every DrawArea. It holds the shifted corners of the
        /// unselected placed walls, then the area rectangle, then the frame when it is shown.
        /// PickWall searches it.
        /// </summary>
        private List<Point> mPointAreaCol = new List<Point>();
        private List<LoadingArea> mLoadList = new List<LoadingArea>();
        /// <summary>
        /// Walls shown in the upper picture and not yet placed. Their Points are laid out by
        /// GetWallPoint at half size, 50 pixels apart.
        /// </summary>
        private List<WallInfo> mWallListP1 = new List<WallInfo>();
        /// <summary>
        /// Walls placed on the loading area. getWallList returns this same list instance, so
        /// callers see later changes.
        /// </summary>
        private List<WallInfo> mWallListP2 = new List<WallInfo>();
        /// <summary>
        /// IDs under the selected wall in the project tree, cached by Load3D. Init3D sets it to
        /// null so the next Load3D fetches them again.
        /// </summary>
        private longArrayW mWallChildsIds = null;
        /// <summary>
        /// Box clones of the selected wall's 3D objects, cached by Load3D. Init3D resets it
        /// together with mWallChildsIds because both belong to one 3D tree.
        /// </summary>
        private MObjCollection mBoxObjs = null;

        /// <summary>
        /// Storey entry for cmbStorey: the tree node ID plus its name. ToString returns Name, which
        /// is what the combo box shows.
        /// </summary>
        public class StoreyInfo
        {
            public string Name { get; set; }
            public int ID { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Section entry for the checked list clbStorey. Like StoreyInfo, it is shown by its name.
        /// </summary>
        public class SectionInfo
        {
            public string Name { get; set; }
            public int ID { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// One wall. Length, Width and Height come from the node's bounding box. Points hold its
        /// rectangle in pixels of whichever picture it is drawn in. x and y are its offset in model
        /// units from the centre of the lower picture.
        /// </summary>
        public class WallInfo
        {
            public string Name { get; set; }
            public double Length { get; set; }
            public double Width { get; set; }
            public double Height { get; set; }
            /// <summary>
            /// Set by GetRelVec as (Points[0] minus half the picture size) / mFactor. Example:
            /// Points[0].X = 500, picture width 800, mFactor 1.25 gives x = (500 - 400) / 1.25 =
            /// 80.
            /// </summary>
            public double x { get; set; }
            public double y { get; set; }
            public int ID { get; set; }
            public StoreyInfo Storey { get; set; }
            public SectionInfo Section { get; set; }
            /// <summary>
            /// False means the next DrawArea places the wall afresh, stacked at the top left of the
            /// lower picture. DrawArea sets it back to true.
            /// </summary>
            public bool Redraw { get; set; }
            /// <summary>
            /// Four corners. After ReorderWallPoints the order is top-left, top-right,
            /// bottom-right, bottom-left. ChangeCorner can leave another corner at index 0.
            /// </summary>
            public List<Point> Points { get; set; }
            /// <summary>
            /// Toggled by Ctrl+Z. It colours the wall IndianRed in 2D and adds an extra movement in
            /// SetMovementsAndTranslate.
            /// </summary>
            public bool Rotated { get; set; }

            private bool IsMoved { get; set; }

            /// <summary>
            /// Bounding box of Points. At least one point is required. All four ref values are
            /// overwritten, so their incoming values do not matter.
            /// </summary>
            public void GetMinMax(ref double minX, ref double minY, ref double maxX, ref double maxY)
            {
                minX = Points[0].X;
                minY = Points[0].Y;
                maxX = Points[0].X;
                maxY = Points[0].Y;

                for (int i = 1; i < Points.Count; i++)
                {
                    minX = Math.Min(minX, Points[i].X);
                    minY = Math.Min(minY, Points[i].Y);
                    maxX = Math.Max(maxX, Points[i].X);
                    maxY = Math.Max(maxY, Points[i].Y);
                }
            }

            /// <summary>
            /// Builds the wall rectangle from x, y, Length and Width at scale mF, offset by point,
            /// with the lower edge raised by 1.5. It returns the leftmost X and lowest Y through
            /// the refs. Example: x = 10, y = 0, Length 100, Width 20, mF 2, point (50, 50) gives
            /// corners (70, 50), (270, 50), (270, 88.5), (70, 88.5), with minX 70 and maxY 88.5.
            /// </summary>
            public List<PointF> GetPointF(double mF, PointF point, ref double minX, ref double maxY)
            {
                double length = mF * Length;
                double width = mF * Width;

                List<PointF> colP = new List<PointF>(4);

                colP.Add(new PointF((float)(x * mF + point.X), (float)(y * mF + point.Y)));
                colP.Add(new PointF((float)(x * mF + length + point.X), (float)(y * mF + point.Y)));
                colP.Add(new PointF((float)(x * mF + length + point.X), (float)(y * mF + width) + point.Y - 1.5f));
                colP.Add(new PointF((float)(x * mF + point.X), (float)(y * mF + width) + point.Y - 1.5f));

                minX = colP[0].X;
                maxY = colP[0].Y;

                for (int i = 0; i < colP.Count; i++)
                {
                    minX = Math.Min(minX, colP[i].X);
                    maxY = Math.Max(maxY, colP[i].Y);
                }

                return colP;
            }

            /// <summary>
            /// Width and height of the bounding box of the given points. The int extremes as start
            /// values are replaced by the first point.
            /// </summary>
            public SizeF GetSizeF(PointF[] pointz)
            {
                double minX = int.MaxValue;
                double minY = int.MaxValue;
                double maxX = int.MinValue;
                double maxY = int.MinValue;

                foreach (PointF p in pointz)
                {
                    if (p.X < minX)
                        minX = p.X;
                    if (p.X > maxX)
                        maxX = p.X;
                    if (p.Y < minY)
                        minY = p.Y;
                    if (p.Y > maxY)
                        maxY = p.Y;
                }

                return new SizeF((float)(maxX - minX), (float)(maxY - minY));
            }

            public void SetIsMoved(bool m)
            {
                IsMoved = m;
            }

            public bool GetIsMoved()
            {
                return IsMoved;
            }

            public override string ToString()
            {
                // Example: Length 250, Width 20, Height 300 gives "Name 2.5x0.2x3". Each dimension
                // is divided by 100 and rounded to three decimals, and " (Rotiert)" is added when
                // the wall is Rotated.
                return Name + " " + Math.Round(Length * 0.01, 3) + "x" + Math.Round(Width * 0.01, 3) + "x" + Math.Round(Height * 0.01, 3) + (Rotated ? " (Rotiert)" : "");
            }
        }

        /// <summary>
        /// Loading-area dimensions, whole numbers only. XmlSerializer writes and reads it through
        /// its public properties and implicit parameterless constructor.
        /// </summary>
        [Serializable]
        public class LoadingArea
        {
            public int Width { get; set; }
            public int Length { get; set; }
            public int Height { get; set; }
            public int LoadingHeight { get; set; }
            public string Name { get; set; }

            public override string ToString()
            {
                // Example from FillWithStandard: "Ladefläche1 / 500 x 200 x 60/400".
                return Name + " / " + Length + " x " + Width + " x " + Height + "/" + LoadingHeight;
            }

        }

        public WELVORIOLadeplan(Plugin plugin) : base(plugin)
        {
            InitializeComponent();
            // The designer sets both buttons visible, so they are hidden again here after
            // InitializeComponent has run.
            buttonFromStandardVisible = false;
            buttonStandardVisible = false;
        }

        public List<WallInfo> getWallList()
        {
            return mWallListP2;
        }

        public Plugin GetPlugin()
        {
            return mPlugInHRB;
        }

        public string GetTempFile()
        {
            return mTempFile;
        }

        public double GetAreaLength()
        {
            return mLength;
        }

        /// <summary>
        /// Horizontal extent in model units covering the loading area, centred on 0, and every
        /// placed wall. Example: mLength 500 and one wall at x = 200 with Length 100 give (-250,
        /// 300). An empty list, or an exception that is logged, gives (0, mLength).
        /// </summary>
        internal VecXY GetMinMaxX()
        {
            try
            {
                if (mWallListP2?.Count != 0)
                {
                    double minX = -mLength * .5;
                    double maxX = -minX;

                    for (int i = 0; i < mWallListP2.Count; i++)
                    {
                        minX = Math.Min(minX, mWallListP2[i].x);
                        maxX = Math.Max(maxX, mWallListP2[i].x + mWallListP2[i].Length);
                    }

                    return new VecXY(minX, maxX);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return new VecXY(0, mLength);
        }

        public double GetAreaWidth()
        {
            return mWidth;
        }

        public double GetFrameWidth()
        {
            return dbWidthF.dValue;
        }

        public bool IsFrame()
        {
            return cbFrame.Checked;
        }

        /// <summary>
        /// Returns null when no storey is selected.
        /// </summary>
        public StoreyInfo GetCurStorey()
        {
            return (StoreyInfo)cmbStorey.SelectedItem;
        }

        /// <summary>
        /// Copies the checked sections in their list order. The returned list is new, so changing
        /// it does not affect the check box list.
        /// </summary>
        public List<SectionInfo> GetCurSections()
        {
            List<SectionInfo> result = new List<SectionInfo>();

            for (int i = 0; i < clbStorey.CheckedItems.Count; i++)
                result.Add((SectionInfo)clbStorey.CheckedItems[i]);

            return result;

        }

        public LoadingArea GetCurArea()
        {
            return (LoadingArea)comboBoxEx1.SelectedItem;
        }

        /// <summary>
        /// Order matters. Selecting the first storey in DetectStorey fills the sections and builds
        /// the walls. FillComboBox selects the first area, and its handler sets mLength, mWidth and
        /// mF. RebuildWalls then runs again with those dimensions before the 3D view gets its first
        /// camera setup.
        /// </summary>
        private void WELVORIOLadeplan_Load(object sender, EventArgs e)
        {
            NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
            // Default frame width, set before anything draws the frame.
            dbWidthF.dValue = 20;
            DetectStorey(tree);

            if (File.Exists(mXmlFile))
                ReadXml();
            else
                FillWithStandard();

            FillComboBox();
            RebuildWalls();
            pbWalls.Invalidate();
            pbWalls.Size = new Size(pbWalls.Size.Width, pbWalls.Size.Height + 1);
            // true gives the 3D view its starting camera direction. Later calls pass false.
            Init3D(true);
        }

        /// <summary>
        /// Lists every plan-type node below the root (ID 0) as a storey. With none, the form shows
        /// a message and closes. Otherwise the first storey is selected, which raises
        /// cmbStorey_SelectedIndexChanged and loads its sections.
        /// </summary>
        private void DetectStorey(NCTreeStructW tree)
        {
            longArrayW arrayW = tree.BOUGH_GetTreeIDArray(0, (int)TreeGroupTypes.NODE_PlanTyp, (int)TreeGroupTypes.NODE_PlanTyp);
            List<StoreyInfo> storeyInfo = new List<StoreyInfo>();

            for (int i = 0; i < arrayW.mArray.Count; i++)
            {
                StoreyInfo info = new StoreyInfo();
                info.ID = arrayW.mArray[i];
                info.Name = tree.NODE_GetName(info.ID);
                storeyInfo.Add(info);
                cmbStorey.Items.Add(info);
            }

            if (cmbStorey.Items.Count == 0)
            {
                MessageBox.Show("Es sind keine Stockwerke vorhanden!");
                Close();
            }
            else
                cmbStorey.SelectedItem = cmbStorey.Items[0];
        }

        /// <summary>
        /// Adds one wall node to the list unless it is already placed, so rebuilding never lists a
        /// placed wall twice. Its size is the absolute difference of the bounding-box corners: von
        /// (0,0,0) and bis (250,20,300) give Length 250, Width 20, Height 300. The listing position
        /// comes from dif, which advances by 50.
        /// </summary>
        private void WallDetect(NCTreeStructW tree, int wallID, ref int dif, SectionInfo curSec)
        {
            if (mWallListP2.Any(w => w.ID == wallID))
            {
                return;
            }

            WallInfo wall = new WallInfo();
            XYZW bisVec = new XYZW();
            XYZW vonVec = new XYZW();
            longArrayW sub5Walls = tree.BOUGH_GetTreeIDArray(wallID, (int)TreeGroupTypes.NODE_PlateTyp, (int)TreeGroupTypes.NODE_RecSegTyp);

            // NODE_GetBox and the parameterless NODE_GetName act on the current node, so the wall
            // has to be made current first.
            tree.NODE_SetAsCurrent(wallID);
            tree.NODE_GetBox(true, vonVec, bisVec, sub5Walls);
            string name = tree.NODE_GetName();
            wall.Length = Math.Abs(bisVec.GetX() - vonVec.GetX());
            wall.Width = Math.Abs(bisVec.GetY() - vonVec.GetY());
            wall.Height = Math.Abs(bisVec.GetZ() - vonVec.GetZ());
            wall.Name = name;
            wall.Storey = (StoreyInfo)cmbStorey.SelectedItem;
            wall.Section = curSec;
            wall.ID = wallID;
            // Half the dimensions are passed, so the upper picture shows walls at half size.
            // DrawWalls relies on this when it centres the label.
            GetWallPoint(wall.Length * .5, wall.Width * .5, ref dif, true, wall);
            mWallListP1.Add(wall);
        }

        /// <summary>
        /// Builds a rectangle whose top edge is at dif, then moves dif 50 pixels down for the next
        /// wall. For a wall the longer side is laid horizontally. Example: length 125, width 10,
        /// dif 0 gives (0,0), (125,0), (125,10), (0,10), and dif becomes 50. If width were larger,
        /// the two would be swapped.
        /// </summary>
        private void GetWallPoint(double length, double width, ref int dif, bool IsWall, WallInfo wall)
        {
            List<Point> points = new List<Point>(4);

            if (IsWall)
            {
                if (length > width)
                {
                    points.Add(new Point(0, dif));
                    points.Add(new Point((int)length, dif));
                    points.Add(new Point((int)length, (int)width + dif));
                    points.Add(new Point(0, (int)width + dif));
                }
                else
                {
                    points.Add(new Point(0, dif));
                    points.Add(new Point((int)width, dif));
                    points.Add(new Point((int)width, (int)length + dif));
                    points.Add(new Point(0, (int)length + dif));
                }
            }
            else
            {
                points.Add(new Point(0, dif));
                points.Add(new Point((int)length, dif));
                points.Add(new Point((int)length, (int)width + dif));
                points.Add(new Point(0, (int)width + dif));
            }

            wall.Points = points;
            dif = dif + 50;
        }

        /// <summary>
        /// Draws the listed walls into a bitmap 50 pixels high per wall, as sized by WallsListSize.
        /// Each wall is a grey polygon, outlined red if it is mCurWall and black otherwise, with
        /// its label scaled to the wall's height. Any exception returns null. That includes an
        /// empty list, since a bitmap of height 0 cannot be created.
        /// </summary>
        private Bitmap DrawWalls(List<WallInfo> wallList)
        {
            try
            {
                Size s = WallsListSize();
                Bitmap b = new Bitmap(s.Width, s.Height);

                Brush brush = new SolidBrush(Color.Black);
                Pen p = new Pen(brush);
                Brush brush2 = new SolidBrush(Color.LightGray);

                Font drawFont = new Font(labelX1.Font.FontFamily, 5, labelX1.Font.Style);
                Brush drawB = new SolidBrush(Color.Black);
                using (Graphics graphics = Graphics.FromImage(b))
                {
                    graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    foreach (WallInfo w in wallList)
                    {
                        string text = w.ToString();
                        // The label is measured at font size 5, then rescaled by (wall pixel
                        // height - 5) / text height. Example: a wall 10 pixels high and text 8
                        // pixels high give 0.625, so font size 3.125.
                        float height = TextRenderer.MeasureText(text, drawFont).Height;
                        float width = TextRenderer.MeasureText(text, drawFont).Width;
                        float inaccurateFactor = CalculateInaccurateFactor(WallSize(w), new SizeF(width, height));
                        Font barelyUsed = new Font(drawFont.FontFamily, drawFont.Size * inaccurateFactor, drawFont.Style);
                        width = TextRenderer.MeasureText(text, barelyUsed).Width;
                        height = TextRenderer.MeasureText(text, barelyUsed).Height;
                        inaccurateFactor = CalculateInaccurateFactor(WallSize(w), new SizeF(width, height));

                        // A label wider than the wall is drawn from the wall's left edge instead
                        // of centred.
                        bool draw = true;
                        if (width / WallSize(w).Width > 1)
                        {
                            width = 0;
                            draw = false;
                        }

                        if (w == mCurWall)
                        {
                            brush = new SolidBrush(Color.Red);
                            p = new Pen(brush);
                        }
                        else
                        {
                            brush = new SolidBrush(Color.Black);
                            p = new Pen(brush);
                        }

                        graphics.FillPolygon(brush2, w.Points.ToArray());
                        graphics.DrawPolygon(p, w.Points.ToArray());

                        if (draw)
                        {
                            // The listed rectangle is drawn at half size, so .25 * Length is the
                            // horizontal middle of the wall and .25 * Width its vertical middle.
                            // Half the text width and a third of the text height are taken off to
                            // centre the label.
                            graphics.DrawString(text, barelyUsed, drawB, new Point(w.Points[0].X + (int)(.25 * w.Length) - (int)(.5 * width), w.Points[0].Y + (int)(.25 * w.Width) - (int)((1.0 / 3.0) * height)));
                        }
                        else
                        {
                            graphics.DrawString(text, barelyUsed, drawB, new Point(w.Points[0].X, w.Points[0].Y + (int)(.25 * w.Width) - (int)((1.0 / 3.0) * height)));
                        }
                    }
                }
                brush.Dispose();
                p.Dispose();
                brush2.Dispose();
                return b;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Renders the lower picture. Walls with Redraw false are stacked at the top left 50 model
        /// units apart. The loading area is drawn centred and shifted by mMoveX, the frame is added
        /// when checked, then the placed walls, labels and status text. The snap points are
        /// collected on the way, and the new bitmap replaces the old one, which is disposed.
        /// </summary>
        private void DrawArea()
        {
            Bitmap b = new Bitmap(pbLoadingArea.Width, pbLoadingArea.Height);

            Brush brush = new SolidBrush(Color.Red);
            Pen p = new Pen(brush);
            Brush brush2 = new SolidBrush(Color.FromArgb(255, 232, 244, 248));
            Brush brushFrame = new SolidBrush(Color.Gray);
            Brush brush3 = new SolidBrush(Color.Black);
            Pen p2 = new Pen(brush3);
            Brush brushWH = new SolidBrush(Color.FromArgb(80, 128, 128, 128));


            Font drawFont = new Font(labelX1.Font.FontFamily, 8, labelX1.Font.Style);
            mPointAreaCol.Clear();

            int buffer = 0;
            foreach (WallInfo w in mWallListP2)
            {
                if (!w.Redraw)
                {
                    double length = mFactor * w.Length;
                    double width = mFactor * w.Width;
                    double buff = mFactor * buffer;
                    // Example: mFactor 1.5, Length 200, Width 20, buffer 50 give buff 75 and
                    // corners (0,75), (300,75), (300,105), (0,105). GetRelVec then turns them into
                    // x/y.
                    w.Points[0] = new Point(0, (int)buff);
                    w.Points[1] = new Point((int)length, (int)buff);
                    w.Points[2] = new Point((int)length, (int)width + (int)buff);
                    w.Points[3] = new Point(0, (int)width + (int)buff);
                    GetRelVec(w);
                    w.Redraw = true;
                    buffer = buffer + 50;
                }
            }

            // Example: picture width 900, mLength 500, mFactor 1.6, mMoveX 0 give an area from x
            // 50 to x 850. The vertical span is centred the same way with mWidth.
            double minLenX = 0.5 * (pbLoadingArea.Width - mLength * mFactor) - mMoveX * mFactor;
            double minWidY = 0.5 * (pbLoadingArea.Height - mWidth * mFactor);
            double maxLenX = 0.5 * (pbLoadingArea.Width + mLength * mFactor) - mMoveX * mFactor;
            double maxWidY = 0.5 * (pbLoadingArea.Height + mWidth * mFactor);

            List<Point> stores = new List<Point>(4);
            List<Point> frame;
            double centerMaxX = 0;
            double centerMinX = 0;
            // Refitting uses the extents of the area and all placed walls. mMoveX becomes half of
            // (right extent - |left extent|): -250 and 350 give 50. The area rectangle above
            // already used the earlier values.
            if (mNewCenter)
            {
                mFactor = GetFactor(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2, ref centerMinX, ref centerMaxX);
                mMoveX = (centerMaxX - Math.Abs(centerMinX)) * .5F;
            }
            else
            {
                mFactor = mF;
            }
            stores.Add(new Point((int)minLenX, (int)minWidY));
            stores.Add(new Point((int)minLenX, (int)maxWidY));
            stores.Add(new Point((int)maxLenX, (int)maxWidY));
            stores.Add(new Point((int)maxLenX, (int)minWidY));

            // The frame is centred in the picture at scale mF, and mMoveX does not shift it.
            frame = DrawFrame(pbLoadingArea.Width, pbLoadingArea.Height);

            using (Graphics graphics = Graphics.FromImage(b))
            {

                graphics.Clear(Color.White);
                graphics.FillPolygon(brush2, stores.ToArray());
                graphics.DrawPolygon(p, stores.ToArray());

                //Verladebook zeichnen
                if (cbFrame.Checked)
                {
                    graphics.FillPolygon(brushFrame, frame.ToArray());
                    graphics.DrawPolygon(p, frame.ToArray());
                }

                foreach (WallInfo w in mWallListP2)
                {
                    // A wall without points ends the method here, before the new bitmap is
                    // assigned.
                    if (w.Points == null)
                        return;
                    int textWidth = (int)(.5 * TextRenderer.MeasureText(w.ToString(), drawFont).Width);
                    int textHeight = (int)(.5 * TextRenderer.MeasureText(w.ToString(), drawFont).Height);
                    double minX = 0;
                    double minY = 0;
                    double maxX2 = 0;
                    double maxY = 0;
                    w.GetMinMax(ref minX, ref minY, ref maxX2, ref maxY);
                    // Pixel shift for this draw. Select works on copies of the Point structs, so
                    // w.Points keeps its unshifted values.
                    int mF = (int)(mMoveX * mFactor);
                    Point[] pointArray = w.Points.Select(point => { point.X -= mF; return point; }).ToArray();

                    if (w.Rotated)
                    {
                        brushWH = new SolidBrush(Color.IndianRed);
                    }
                    else
                    {
                        brushWH = new SolidBrush(Color.FromArgb(80, 128, 128, 128));
                    }
                    SizeF stringSize = graphics.MeasureString(w.ToString(), drawFont);
                    // When the label is wider than the wall's pixel width, it starts at the wall's
                    // leftmost X instead of being centred.
                    bool rotateString = stringSize.Width / (maxX2 - minX) > 1;
                    int lowestX = LowestXCoordinate(pointArray);


                    // The selected wall gets a red outline, and its corners are left out of
                    // mPointAreaCol so it cannot snap to itself.
                    if (w == mCurWall)
                    {
                        graphics.FillPolygon(brushWH, pointArray);
                        graphics.DrawPolygon(p, pointArray);
                        graphics.DrawString(w.ToString(), drawFont, brush3, new Point(!rotateString ? (int)minX - mF + (int)(mFactor * (.5 * w.Length)) - textWidth : lowestX, (int)maxY - (int)(mFactor * (.5 * w.Width)) - textHeight));
                    }
                    else
                    {
                        mPointAreaCol.AddRange(pointArray);
                        graphics.FillPolygon(brushWH, pointArray);
                        graphics.DrawPolygon(p2, pointArray);
                        graphics.DrawString(w.ToString(), drawFont, brush3, new Point(!rotateString ? (int)minX - mF + (int)(mFactor * (.5 * w.Length)) - textWidth : lowestX, (int)maxY - (int)(mFactor * (.5 * w.Width)) - textHeight));
                    }
                }
                // Drawn last, so the status text lies on top of any wall.
                DrawStatusBar(graphics);
            }
            brush.Dispose();
            p.Dispose();
            brush2.Dispose();
            brushFrame.Dispose();
            brushWH.Dispose();
            p2.Dispose();
            // The area corners, and the frame corners when shown, are snap targets too. They are
            // added after the wall corners.
            mPointAreaCol.AddRange(stores);
            if (cbFrame.Checked)
                mPointAreaCol.AddRange(frame);
            pbLoadingArea.Image?.Dispose();
            pbLoadingArea.Image = b;
        }

        /// <summary>
        /// Requires at least one point, since it starts from points[0].
        /// </summary>
        private int LowestXCoordinate(Point[] points)
        {
            int minX = points[0].X;

            foreach (Point p in points)
            {
                if (p.X < minX)
                {
                    minX = p.X;
                }
            }

            return minX;
        }

        private void DrawStatusBar(Graphics graphics)
        {
            Font font = new Font("Arial", 8);
            SizeF stringSize = graphics.MeasureString(mStatusBarText, font);
            // Centred horizontally with its bottom on the picture's lower edge.
            float x = pbLoadingArea.Width / 2 - (stringSize.Width / 2);
            float y = pbLoadingArea.Height - stringSize.Height;
            graphics.DrawString(mStatusBarText, font, Brushes.Black, new PointF(x, y));
        }

        /// <summary>
        /// Horizontal-only fit. The span is the union of the loading area, centred on 0, and every
        /// placed wall, and 100 pixels are left as margin. Example: area length 500 and walls
        /// reaching x = 700 give a span of 950, so a 1050-pixel picture gives (1050 - 100) / 950 =
        /// 1.0. The extents are returned through the refs, and the mF field is not changed.
        /// </summary>
        public double GetFactor(int ctrlWidth, int ctrlHeight, List<WallInfo> wallList, ref double minX, ref double maxX)
        {
            double x = dbLengthA.dValue;

            double y = dbWidthA.dValue;

            minX = - 0.5 * dbLengthA.dValue;
            maxX = 0.5 * dbLengthA.dValue;
            foreach (var wall in wallList)
            {
                minX = Math.Min(minX, wall.x);
                maxX = Math.Max(maxX, wall.x + wall.Length);
            }
            x = maxX - minX;

            return (-100 + ctrlWidth) / x;
        }

        /// <summary>
        /// Vertical counterpart of the public GetFactor. The span starts at ±width/2, and each wall
        /// adds y + Length as its lower extent. Example: width 200 with no walls and height 400
        /// give 300 / 200 = 1.5.
        /// </summary>
        public double GetFactorY(int height, List<WallInfo> wallInfo, out double minY, out double maxY)
        {
            minY = -0.5 * dbWidthA.dValue;
            maxY = 0.5 * dbWidthA.dValue;
            foreach (var wall in wallInfo)
            {
                minY = Math.Min(minY, wall.y);
                maxY = Math.Max(maxY, wall.y + wall.Length);
            }
            var y = maxY - minY;

            return (-100+height) / y;
        }

        /// <summary>
        /// Only the heights count: (large height - 5) / small height. DrawWalls uses this for the
        /// label font size.
        /// </summary>
        private float CalculateInaccurateFactor(SizeF big, SizeF small)
        {
            return (-5 + big.Height) / small.Height;
        }

        /// <summary>
        /// Smaller of the horizontal and vertical fits, each with a 100-pixel margin, stored in mF
        /// as well. Example: a 900x400 picture and a 500x200 area give 1.6 and 1.5, so 1.5. A zero
        /// dimension makes its ratio an infinite double, so the other ratio is chosen.
        /// </summary>
        private double GetFactor(int ctrlWidth, int ctrlHeight, List<WallInfo> wallList)
        {
            double x = dbLengthA.dValue;

            double y = dbWidthA.dValue;

            double wFx = (-100 + ctrlWidth) / x;
            double wFy = (-100 + ctrlHeight) / y;

            mF = wFx < wFy ? wFx : wFy;

            return mF;
        }

        /// <summary>
        /// Pixel size of the wall's bounding box. GetMinMax overwrites the start values.
        /// </summary>
        private SizeF WallSize(WallInfo wallInfo)
        {
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;

            wallInfo.GetMinMax(ref minX, ref minY, ref maxX, ref maxY);

            return new SizeF((float)(maxX - minX), (float)(maxY - minY));
        }

        /// <summary>
        /// Turns each wall's x/y back into pixel corners at scale mF around the picture centre.
        /// This is the reverse of GetRelVec when mF equals mFactor. Example: a 900x400 picture, mF
        /// 1.5, x = -100, y = -50, Length 200, Width 20 give a start of (300,125) and corners
        /// (300,125), (600,125), (600,155), (300,155).
        /// </summary>
        private void ChangeSize(int ctrlWidth, int ctrlHeight, List<WallInfo> wallList)
        {
            foreach (WallInfo w in wallList)
            {
                int startX = (int)(.5 * ctrlWidth) + (int)(mF * w.x);
                int startY = (int)(.5 * ctrlHeight) + (int)(mF * w.y);
                int width = (int)(mF * w.Width);
                int length = (int)(mF * w.Length);
                w.Points[0] = new Point(startX, startY);
                w.Points[1] = new Point(startX + length, startY);
                w.Points[2] = new Point(startX + length, startY + width);
                w.Points[3] = new Point(startX, startY + width);
            }
        }

        /// <summary>
        /// Stores Points[0] as model-unit offsets from the picture centre. Null walls and walls
        /// without points are ignored.
        /// </summary>
        private void GetRelVec(WallInfo w)
        {
            if (w != null && w.Points != null)
            {
                w.x = (w.Points[0].X - .5 * pbLoadingArea.Width) / mFactor;
                w.y = (w.Points[0].Y - .5 * pbLoadingArea.Height) / mFactor;
            }
        }


        /// <summary>
        /// Frame rectangle of the loading-area length and the frame width, centred in the picture
        /// at scale mF. Example: 900x400 pixels, mF 1.5, mLength 500, frame 20 give x 75 to 825 and
        /// y 185 to 215.
        /// </summary>
        private List<Point> DrawFrame(double ctrlWidth, double ctrlHeight)
        {
            List<Point> frame = new List<Point>(4);

            double frameLength = mF * mLength;
            double frameWidth = mF * dbWidthF.dValue;
            double minLengX = .5 * (ctrlWidth - frameLength);
            double minWidtY = .5 * (ctrlHeight - frameWidth);
            double maxLengX = .5 * (ctrlWidth + frameLength);
            double maxWidtY = .5 * (ctrlHeight + frameWidth);

            frame.Add(new Point((int)minLengX, (int)minWidtY));
            frame.Add(new Point((int)minLengX, (int)maxWidtY));
            frame.Add(new Point((int)maxLengX, (int)maxWidtY));
            frame.Add(new Point((int)maxLengX, (int)minWidtY));

            return frame;
        }

        /// <summary>
        /// Yields, on demand, a band of the given width that runs across the border's full X range
        /// and is centred on its vertical middle. Example: a border from y 0 to 100 and width 20
        /// give a band from y 40 to 60.
        /// </summary>
        private IEnumerable<PointF> CreateFramePoints(List<PointF> border, double width)
        {
            float minY = Min(ExportField<PointF, float>(border, "Y", typeof(PointF)));
            float minX = Min(ExportField<PointF, float>(border, "X", typeof(PointF)));
            float maxY = Max(ExportField<PointF, float>(border, "Y", typeof(PointF)));
            float maxX = Max(ExportField<PointF, float>(border, "X", typeof(PointF)));

            float diffY = (maxY - minY);

            float mid = minY + diffY / 2f;

            float frameWidth = (float)(width / 2.0);

            yield return new PointF(minX, mid - frameWidth);
            yield return new PointF(maxX, mid - frameWidth);
            yield return new PointF(maxX, mid + frameWidth);
            yield return new PointF(minX, mid + frameWidth);
        }

        /// <summary>
        /// Reads the named property from every element of the collection.
        /// </summary>
        /// <typeparam name="I">
        ///     type of Object to be disassembled
        ///</typeparam>
        /// <typeparam name="O">
        ///     return type of understored field
        ///     
        /// </typeparam>
        /// <param name="collection">
        ///     the collection containing the split up fields
        ///</param>
        /// <param name="fieldName">
        ///     name of the field which is to be gathered from every instance of <code>collection</code>
        ///</param>
        /// <param name="type">
        ///     uhm. You have to specify this since it technically can't get it itself
        ///</param>
        /// <returns>
        ///     An array of the field that should be fetched of each instance 
        /// </returns>
        private O[] ExportField<I, O>(List<I> collection, String fieldName, Type type)
        {
            O[] fields = new O[collection.Count];
            System.Reflection.PropertyInfo info = type.GetProperty(fieldName);

            for (int i = 0; i < collection.Count; i++)
            {
                // GetValue boxes the property value and the cast unboxes it, so O must be exactly
                // the property type. A fieldName with no matching property leaves info null.
                fields[i] = (O)info.GetValue(collection[i]);
            }

            return fields;
        }

        /// <summary>
        /// LINQ Min and Max over value types throw on an empty array.
        /// </summary>
        private T Min<T>(params T[] t) => t.Min();
        private T Max<T>(params T[] t) => t.Max();

        /// <summary>
        /// Snaps the dragged wall. When a snap point lies within about 10 scaled units of the
        /// mouse, Points[0] moves there, the mMoveX pixel shift is added back, and the point is
        /// moved down by the gap in dbDif. The other corners are then rebuilt for the current
        /// anchor. A later matching point overwrites an earlier one. Example: mF 1.5 gives a
        /// 15-pixel tolerance, and a gap of 10 moves the wall 15 pixels down.
        /// </summary>
        private void PickWall(WallInfo curWall, Point mouseLoc)
        {
            foreach (Point p in mPointAreaCol)
            {
                int dif = (int)(mF * dbDif.dValue);
                if (mouseLoc.X > p.X - 10 * mFactor && mouseLoc.X < p.X + 10 * mF && mouseLoc.Y > p.Y - 10 * mF && mouseLoc.Y < p.Y + 10 * mF)
                {
                    curWall.Points[0] = new Point(p.X + (int)(mMoveX * mFactor), p.Y + dif);
                    ChangeCorner();
                }
            }
            DrawArea();
        }

        /// <summary>
        /// Keeps Points[0] fixed and rebuilds the other corners so that Points[0] becomes a
        /// different corner. Case 0 extends right and down (top-left), case 1 left and down
        /// (top-right), case 2 left and up (bottom-right), case 3 right and up (bottom-left).
        /// Length stays horizontal in every case. The new corners are in pixels at scale mF, and
        /// x/y are refreshed afterwards.
        /// </summary>
        private void ChangeCorner()
        {
            int width = (int)(mF * mCurWall.Length);
            int height = (int)(mF * mCurWall.Width);

            if (mCorner >= 4)
                mCorner = 0;

            switch (mCorner)
            {
                case 0:
                    mCurWall.Points[0] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y);
                    mCurWall.Points[1] = new Point(mCurWall.Points[0].X + width, mCurWall.Points[0].Y);
                    mCurWall.Points[2] = new Point(mCurWall.Points[0].X + width, mCurWall.Points[0].Y + height);
                    mCurWall.Points[3] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y + height);
                    break;
                case 1:
                    mCurWall.Points[0] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y);
                    mCurWall.Points[1] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y + height);
                    mCurWall.Points[2] = new Point(mCurWall.Points[0].X - width, mCurWall.Points[0].Y + height);
                    mCurWall.Points[3] = new Point(mCurWall.Points[0].X - width, mCurWall.Points[0].Y);
                    break;
                case 2:
                    mCurWall.Points[0] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y);
                    mCurWall.Points[1] = new Point(mCurWall.Points[0].X - width, mCurWall.Points[0].Y);
                    mCurWall.Points[2] = new Point(mCurWall.Points[0].X - width, mCurWall.Points[0].Y - height);
                    mCurWall.Points[3] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y - height);
                    break;
                case 3:
                    mCurWall.Points[0] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y);
                    mCurWall.Points[1] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y - height);
                    mCurWall.Points[2] = new Point(mCurWall.Points[0].X + width, mCurWall.Points[0].Y - height);
                    mCurWall.Points[3] = new Point(mCurWall.Points[0].X + width, mCurWall.Points[0].Y);
                    break;
            }
            GetRelVec(mCurWall);
        }

        /// <summary>
        /// Restores the top-left, top-right, bottom-right, bottom-left order from the bounding box
        /// after ChangeCorner has moved the anchor. The placeholder wall with a null Name is
        /// skipped.
        /// </summary>
        private void ReorderWallPoints(WallInfo curWall)
        {
            if (curWall == null || curWall.Name == null)
                return;
            int minX = curWall.Points[0].X;
            int minY = curWall.Points[0].Y;
            int maxX = curWall.Points[0].X;
            int maxY = curWall.Points[0].Y;

            for (int i = 1; i < curWall.Points.Count; i++)
            {
                minX = Math.Min(minX, curWall.Points[i].X);
                minY = Math.Min(minY, curWall.Points[i].Y);
                maxX = Math.Max(maxX, curWall.Points[i].X);
                maxY = Math.Max(maxY, curWall.Points[i].Y);
            }

            curWall.Points[0] = new Point(minX, minY);
            curWall.Points[1] = new Point(maxX, minY);
            curWall.Points[2] = new Point(maxX, maxY);
            curWall.Points[3] = new Point(minX, maxY);
        }

        /// <summary>
        /// Loads the sections of the selected storey and lists only those that contain at least one
        /// node of the type RebuildWalls passes to WallDetect. The first listed section is checked,
        /// and the walls are rebuilt explicitly for it.
        /// </summary>
        private void cmbStorey_SelectedIndexChanged(object sender, EventArgs e)
        {
            NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
            StoreyInfo storey = (StoreyInfo)cmbStorey.SelectedItem;
            longArrayW arrayW = tree.BOUGH_GetTreeIDArray(storey.ID, (int)TreeGroupTypes.NODE_SectTyp, (int)TreeGroupTypes.NODE_SectTyp);
            List<SectionInfo> sectionInfo = new List<SectionInfo>();
            clbStorey.Items.Clear();

            foreach (int i in arrayW.mArray)
            {
                SectionInfo info = new SectionInfo();
                info.ID = i;
                info.Name = tree.NODE_GetName(info.ID);
                sectionInfo.Add(info);

                longArrayW temp = tree.BOUGH_GetTreeIDArray(info.ID, (int)TreeGroupTypes.NODE_dgXRayerTyp, (int)TreeGroupTypes.NODE_dgXRayerTyp);

                if (temp.mArray.Count > 0)
                {
                    clbStorey.Items.Add(info);
                }
            }

            if (clbStorey.Items.Count != 0)
            {
                clbStorey.SetItemChecked(0, true);
            }
            RebuildWalls();
        }

        /// <summary>
        /// After a resize, walls lying completely outside the old picture are marked to be stacked
        /// again. A changed anchor is reset to 0 and reordered. mF is then recomputed before
        /// ChangeSize uses it, and both pictures and the 3D view are redrawn.
        /// </summary>
        private void WELVORIOLadeplan_SizeChanged(object sender, EventArgs e)
        {
            foreach (WallInfo w in mWallListP2)
            {
                // IsOutside reads pbLoadingArea.Image, so an image has to be present at this
                // point.
                if (IsOutside(w))
                {
                    w.Redraw = false;
                    w.SetIsMoved(false);
                }
            }
            pbWalls.Image?.Dispose();

            if (mCorner != 0)
            {
                mCorner = 0;
                ReorderWallPoints(mCurWall);
                GetRelVec(mCurWall);
            }
            mF = GetFactor(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            ChangeSize(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            DrawArea();
            pbWalls.Image = DrawWalls(mWallListP1);
            Init3D(false);
            Load3D();
        }

        private void ScaleWalls(WallInfo wall)
        {
            int startX = (int)(.5 * pbLoadingArea.Width) + (int)(mF * wall.x);
            int startY = (int)(.5 * pbLoadingArea.Height) + (int)(mF * wall.y);
            wall.Points[0] = new Point(startX, startY);
            wall.Points[1] = new Point((int)(startX + mF * wall.Length), startY);
            wall.Points[2] = new Point((int)(startX + mF * wall.Length), (int)(startY + mF * wall.Width));
            wall.Points[3] = new Point(startX, (int)(startY + mF * wall.Width));
        }

        /// <summary>
        /// Works only once RebuildWalls has drawn. Arrow keys move the selected wall one pixel and
        /// update its x/y. Ctrl+W advances the anchor corner and Ctrl+Z toggles the rotation. After
        /// any key the list and the 3D view are refreshed.
        /// </summary>
        private void WELVORIOLadeplan_KeyDown(object sender, KeyEventArgs e)
        {
            if (mIsDrawn)
            {
                if (e.KeyCode == Keys.Right)
                {
                    // A null Name is the initial placeholder wall, which has no points to move.
                    if (mCurWall != null && mCurWall.Name != null)
                    {
                        mCurWall.Points[0] = new Point(mCurWall.Points[0].X + 1, mCurWall.Points[0].Y);
                        mCurWall.Points[1] = new Point(mCurWall.Points[1].X + 1, mCurWall.Points[1].Y);
                        mCurWall.Points[2] = new Point(mCurWall.Points[2].X + 1, mCurWall.Points[2].Y);
                        mCurWall.Points[3] = new Point(mCurWall.Points[3].X + 1, mCurWall.Points[3].Y);
                        GetRelVec(mCurWall);
                        DrawArea();
                    }
                }
                if (e.KeyCode == Keys.Left)
                {
                    if (mCurWall != null && mCurWall.Name != null)
                    {
                        mCurWall.Points[0] = new Point(mCurWall.Points[0].X - 1, mCurWall.Points[0].Y);
                        mCurWall.Points[1] = new Point(mCurWall.Points[1].X - 1, mCurWall.Points[1].Y);
                        mCurWall.Points[2] = new Point(mCurWall.Points[2].X - 1, mCurWall.Points[2].Y);
                        mCurWall.Points[3] = new Point(mCurWall.Points[3].X - 1, mCurWall.Points[3].Y);
                        GetRelVec(mCurWall);
                        DrawArea();
                    }
                }
                if (e.KeyCode == Keys.Up)
                {
                    if (mCurWall != null && mCurWall.Name != null)
                    {
                        mCurWall.Points[0] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y - 1);
                        mCurWall.Points[1] = new Point(mCurWall.Points[1].X, mCurWall.Points[1].Y - 1);
                        mCurWall.Points[2] = new Point(mCurWall.Points[2].X, mCurWall.Points[2].Y - 1);
                        mCurWall.Points[3] = new Point(mCurWall.Points[3].X, mCurWall.Points[3].Y - 1);
                        GetRelVec(mCurWall);
                        DrawArea();
                    }
                }
                if (e.KeyCode == Keys.Down)
                {
                    if (mCurWall != null && mCurWall.Name != null)
                    {
                        mCurWall.Points[0] = new Point(mCurWall.Points[0].X, mCurWall.Points[0].Y + 1);
                        mCurWall.Points[1] = new Point(mCurWall.Points[1].X, mCurWall.Points[1].Y + 1);
                        mCurWall.Points[2] = new Point(mCurWall.Points[2].X, mCurWall.Points[2].Y + 1);
                        mCurWall.Points[3] = new Point(mCurWall.Points[3].X, mCurWall.Points[3].Y + 1);
                        GetRelVec(mCurWall);
                        DrawArea();
                    }
                }
                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.W:
                            // Returning here leaves out the list and 3D refresh at the end of the
                            // method.
                            if (mCurWall == null || mCurWall.Name == null) return;
                            mCorner += 1;
                            ChangeCorner();
                            GetRelVec(mCurWall);
                            DrawArea();
                            break;

                        case Keys.Z:
                            if (mCurWall == null) return;
                            mCurWall.Rotated = !mCurWall.Rotated;
                            DrawArea();
                            break;
                    }
                }
                pbWalls.Image?.Dispose();
                pbWalls.Image = DrawWalls(mWallListP1);
                Init3D(false);
                Load3D();
            }
        }

        /// <summary>
        /// A click that ends a drag only clears the drag flag, so the dropped wall stays selected.
        /// Otherwise every placed wall is normalised and hit-tested: the first wall containing the
        /// click becomes current, and the anchor corner resets when the selection changes. When a
        /// previous selection is lost, the 3D view is rebuilt without it.
        /// </summary>
        private void pbLoadingArea_MouseClick(object sender, MouseEventArgs e)
        {
            // Moving focus to the check box raises Leave on a dimension box that still has focus,
            // so its value is applied.
            cbFrame.Select();
            // Whether nothing was selected before this click.
            bool check = mCurWall == null;
            if (mIsBeeingDragged)
            {
                mIsBeeingDragged = false;
            }
            else
            {
                ReorderWallPoints(mCurWall);
                GetRelVec(mCurWall);

                foreach (WallInfo w in mWallListP2)
                {
                    ReorderWallPoints(w);
                    GetRelVec(w);
                    List<Point> pointz = w.Points;
                    int minX = pointz[0].X;
                    int minY = pointz[0].Y;
                    int maxX = pointz[0].X;
                    int maxY = pointz[0].Y;
                    for (int i = 1; i < pointz.Count; i++)
                    {
                        minX = Math.Min(minX, pointz[i].X);
                        minY = Math.Min(minY, pointz[i].Y);
                        maxX = Math.Max(maxX, pointz[i].X);
                        maxY = Math.Max(maxY, pointz[i].Y);
                    }

                    if (e.Location.X > minX && e.Location.X < maxX && e.Location.Y > minY && e.Location.Y < maxY)
                    {
                        if (mCurWall != w)
                            mCorner = 0;
                        mCurWall = w;
                        break;
                    }
                    // Reached only on a miss, since a hit leaves the loop first. When no wall
                    // contains the click, mCurWall ends up null.
                    mCurWall = null;
                }
                DrawArea();

                if (mCurWall == null && !check)
                    Init3D(false);
            }
        }

        /// <summary>
        /// Hit-tests the placed walls on their pixel corners. The inequalities are strict, so edges
        /// do not count. The first hit becomes current and mIsDown is set, which starts a drag in
        /// MouseMove.
        /// </summary>
        private void pbLoadingArea_MouseDown(object sender, MouseEventArgs e)
        {
            foreach (WallInfo w in mWallListP2)
            {
                List<Point> pointz = w.Points;
                int minX = pointz[0].X;
                int minY = pointz[0].Y;
                int maxX = pointz[0].X;
                int maxY = pointz[0].Y;
                for (int i = 1; i < pointz.Count; i++)
                {
                    minX = Math.Min(minX, pointz[i].X);
                    minY = Math.Min(minY, pointz[i].Y);
                    maxX = Math.Max(maxX, pointz[i].X);
                    maxY = Math.Max(maxY, pointz[i].Y);
                }


                if (e.Location.X > minX && e.Location.X < maxX && e.Location.Y > minY && e.Location.Y < maxY)
                {
                    if (mCurWall != w)
                        mCorner = 0;
                    mCurWall = w;
                    mIsDown = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Ends the press, snaps the wall to any nearby snap point through PickWall, and redraws.
        /// </summary>
        private void pbLoadingArea_MouseUp(object sender, MouseEventArgs e)
        {
            mIsDown = false;
            if (mCurWall != null && mCurWall.Name != null)
            {
                PickWall(mCurWall, e.Location);
            }
            DrawArea();
        }

        /// <summary>
        /// While the mouse is pressed, the wall's top-left follows the cursor at full scale, with
        /// the mMoveX shift added back. If the cursor has left the picture, the wall is pushed back
        /// inside and the drag ends: 10 pixels right, 10 down, 30 left or 10 up for the left, top,
        /// right or bottom edge.
        /// </summary>
        private void pbLoadingArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (mCurWall != null && mIsDown && mCurWall.Name != null)
            {
                mIsBeeingDragged = true;
                Point aP = e.Location;

                // Example: e.X 300, mMoveX 20, mFactor 1.5 store 330, which DrawArea draws at 300
                // again.
                mCurWall.Points[0] = new Point(e.X + (int)(mMoveX * mFactor), e.Y);
                mCurWall.Points[1] = new Point(e.X + (int)(mFactor * mCurWall.Length) + (int)(mMoveX * mFactor), e.Y);
                mCurWall.Points[2] = new Point(e.X + (int)(mFactor * mCurWall.Length) + (int)(mMoveX * mFactor), e.Y + (int)(mFactor * mCurWall.Width));
                mCurWall.Points[3] = new Point(e.X + (int)(mMoveX * mFactor), e.Y + (int)(mFactor * mCurWall.Width));

                int v = IsOutOfView(aP);
                switch (v)
                {
                    case 1:
                        mCurWall.Points = MoveSidewardsBy(mCurWall.Points, 10);
                        break;
                    case 2:
                        mCurWall.Points = MoveUpwardsBy(mCurWall.Points, -10);
                        break;
                    case 3:
                        mCurWall.Points = MoveSidewardsBy(mCurWall.Points, -30);
                        break;
                    case 4:
                        mCurWall.Points = MoveUpwardsBy(mCurWall.Points, 10);
                        break;
                }

                // Keeps the chosen anchor corner at the cursor, then updates x/y, the drawing and
                // the 3D boxes.
                ChangeCorner();
                GetRelVec(mCurWall);
                DrawArea();
                mCurWall.SetIsMoved(true);
                Load3D();

                if (v != -1)
                {
                    mIsDown = false;
                }
            }
        }

        /// <summary>
        ///  Checks if a point lies out of the current visible area
        /// </summary>
        /// <param name="points">
        /// points of the area
        /// </param>
        /// <returns>
        /// char is a flag which represents:
        /// E = ctrlwidth is out of img
        /// X = The point lies beyond the left border
        /// Y = The point lies above the upper border
        /// A = ctrlheight is out of img
        /// N = The point lies within the borders
        /// </returns>
        private char IsOutOfView(List<Point> points)
        {
            // The bounds are gathered by reflection through ExportField. The image size is read
            // too, so an image has to exist.
            int minY = Min(ExportField<Point, int>(points, "Y", typeof(Point)));
            int minX = Min(ExportField<Point, int>(points, "X", typeof(Point)));
            int maxY = Max(ExportField<Point, int>(points, "Y", typeof(Point)));
            int maxX = Max(ExportField<Point, int>(points, "X", typeof(Point)));

            int da;
            int fa;
            int ea = pbLoadingArea.Image.Size.Height;
            int ee = pbLoadingArea.Image.Size.Width;

            da = 0;
            fa = 0;

            // The tests run in order left, right, top, bottom, and the first one that fails wins.
            // A rectangle sticking out both left and above returns 'X'.
            if (minX < fa)
                return 'X';
            else if (maxX > ee)
                return 'E';
            else if (minY < da)
                return 'Y';
            else if (maxY > ea)
                return 'A';

            return 'N';

        }

        /// <summary>
        /// Checks if a certain point lies out of the visible canvas
        /// </summary>
        /// <param name="point">
        /// The pointer position
        /// </param>
        /// <returns>
        /// int is a flag which represents:
        /// 1 = Left of canvas
        /// 2 = Above canvas
        /// 3 = Right of canvas
        /// 4 = Below canvas
        /// -1 = Otherwise
        /// </returns>
        private int IsOutOfView(Point point)
        {
            // Checked in order, so a point above and to the left of the picture returns 1.
            if (point.X < 0)
                return 1;
            if (point.Y < 0)
                return 2;
            if (point.X > pbLoadingArea.Image.Size.Width)
                return 3;
            if (point.Y > pbLoadingArea.Image.Size.Height)
                return 4;
            return -1;
        }

        /// <summary>
        /// Moves every point upwards by amount
        /// </summary>
        /// <param name="points">
        /// Points to be altered
        /// </param>
        /// <param name="amount">
        /// The amount by which the points are moved
        /// </param>
        private List<Point> MoveUpwardsBy(List<Point> points, int amount)
        {
            // The amount is subtracted from Y, so a negative amount moves the points down. The
            // input list is not changed.
            List<Point> altered = new List<Point>();
            foreach (Point point in points)
            {
                altered.Add(new Point(point.X, point.Y - amount));
            }

            return altered;
        }

        private List<Point> MoveSidewardsBy(List<Point> points, int amount)
        {
            // A positive amount moves the points right. The result is a new list.
            List<Point> altered = new List<Point>();
            foreach (Point point in points)
            {
                altered.Add(new Point(point.X + amount, point.Y));
            }

            return altered;
        }

        /// <summary>
        /// Hit-tests the listed walls using Points[0] and Points[2] as opposite corners, which
        /// GetWallPoint creates as top-left and bottom-right. A hit resets the anchor corner, and
        /// no hit returns null.
        /// </summary>
        private WallInfo FetchWallAtPosition(PointF point)
        {

            foreach (WallInfo w in mWallListP1)
            {
                List<Point> points = w.Points;
                int maxX;
                int maxY;

                int minX = points[0].X;
                int minY = points[0].Y;
                maxX = points[2].X;
                maxY = points[2].Y;

                if (point.X > minX && point.X < maxX && point.Y > minY && point.Y < maxY)
                {
                    mCorner = 0;
                    return w;
                }
            }
            return null;
        }

        private void pbWalls_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking a picture box does not take focus, so an edited frame width would otherwise
            // not be drawn.
            if (dbWidthF.Focused) DrawArea();
            if (pbWalls.Image != null)
                pbWalls.Image.Dispose();
            mCurWall = FetchWallAtPosition(e.Location);
            //Redraw the bitmap so that the selected wall is highlighted
            pbWalls.Image = DrawWalls(mWallListP1);
        }

        /// <summary>
        /// Moves the selected listed wall onto the loading area. Contains stops it from being added
        /// twice. Because Redraw is false, DrawArea stacks it at the top left, so its final
        /// position comes from there. The remaining listed walls are then restacked at half size
        /// from 0, the list picture is resized, and the 3D view is rebuilt.
        /// </summary>
        private void pbWalls_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            int buffer = 0;
            if (mCurWall == null || mCurWall.Name == null)
                return;
            mCurWall.Redraw = false;
            mCurWall.SetIsMoved(false);
            if (!mWallListP2.Contains(mCurWall))
            {
                mWallListP2.Add(mCurWall);
                mWallListP1.Remove(mCurWall);
            }
            GetRelVec(mCurWall);
            mF = GetFactor(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            ChangeSize(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            DrawArea();

            // Hier die walls neu hinzeichnen
            foreach (WallInfo w in mWallListP1) GetWallPoint(w.Length * .5, w.Width * .5, ref buffer, true, w);
            pbWalls.Image = DrawWalls(mWallListP1);
            SetPictureBoxSize();
            Init3D(false);
            Load3D();
        }

        private void pictureBox2_MouseLeave(object sender, EventArgs e)
        {
            // Acts only while a press is active. The pressed wall is taken out of the list.
            if (mIsDown && mCurWall.Name != null)
            {
                mWallListP1.Remove(mCurWall);
            }
        }

        private void pbLoadingArea_MouseEnter(object sender, EventArgs e)
        {
            int buffer = 0;
            // Acts only while a press is active. The wall is added to the placed walls and
            // everything is rescaled. The remaining listed walls are restacked at full rather than
            // half size.
            if (mIsDown && mCurWall.Name != null)
            {
                mWallListP2.Add(mCurWall);
                mF = GetFactor(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
                ChangeSize(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
                DrawArea();
                //Hier die walls injederneuen size neu hinzeichnen
                foreach (WallInfo w in mWallListP1) GetWallPoint(w.Length, w.Width, ref buffer, true, w);
                pbWalls.Image = DrawWalls(mWallListP1);
            }
        }

        /// <summary>
        /// Only rescales the placed walls for the new picture size. Nothing is redrawn here, and
        /// errors are logged.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                mF = GetFactor(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
                ChangeSize(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// The dialog fills a new area. After OK it is rejected only when all four values are zero.
        /// Otherwise it is appended, saved, and the combo box is refilled, which selects the first
        /// area.
        /// </summary>
        private void btnAddArea_Click(object sender, EventArgs e)
        {
            LoadingArea loadArea = new LoadingArea();
            using (LoadingAreaDlg loadDlg = new LoadingAreaDlg(loadArea))
            {
                loadDlg.ShowDialog();

                if (loadDlg.DialogResult == DialogResult.OK)
                {
                    if (!(loadArea.Length == 0 && loadArea.Width == 0 && loadArea.Height == 0 && loadArea.LoadingHeight == 0))
                    {
                        mLoadList.Add(loadArea);
                        WriteXml();
                        FillComboBox();
                    }
                    else
                        MessageBox.Show("Ein Wert oder mehrere sind 0");
                }
            }
        }

        /// <summary>
        /// Used only when no XML file exists yet. It adds one area of 500 x 200 x 60 with loading
        /// height 400.
        /// </summary>
        private void FillWithStandard()
        {
            LoadingArea area = new LoadingArea();
            area.Name = "Ladefläche1";
            area.Length = 500;
            area.Width = 200;
            area.Height = 60;
            area.LoadingHeight = 400;
            mLoadList.Add(area);
        }

        private void WriteXml()
        {
            // File.Create overwrites any existing file, so the whole list is written each time.
            using (Stream fs = File.Create(mXmlFile))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<LoadingArea>));
                serializer.Serialize(fs, mLoadList);
            }
        }

        /// <summary>
        /// Replaces mLoadList with the file's contents. Exceptions are not caught here and reach
        /// the load handler.
        /// </summary>
        private void ReadXml()
        {

            XmlSerializer ser = new XmlSerializer(typeof(List<LoadingArea>));

            using (StreamReader sr = new StreamReader(mXmlFile))
            {
                mLoadList = (List<LoadingArea>)ser.Deserialize(sr);
            }
        }

        /// <summary>
        /// Selecting the first item raises comboBoxEx1_SelectedIndexChanged, which applies that
        /// area's dimensions. An empty list leaves nothing selected.
        /// </summary>
        private void FillComboBox()
        {
            comboBoxEx1.Items.Clear();
            foreach (LoadingArea l in mLoadList)
            {
                comboBoxEx1.Items.Add(l);
            }
            if (comboBoxEx1.Items.Count > 0)
                comboBoxEx1.SelectedItem = comboBoxEx1.Items[0];
        }

        /// <summary>
        /// Copies the selected area into the dimension boxes and into mLength/mWidth, recomputes
        /// mF, repositions the placed walls from their x/y, and redraws. A selected item is
        /// required.
        /// </summary>
        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadingArea area = (LoadingArea)comboBoxEx1.SelectedItem;
            dbLengthA.dValue = area.Length;
            dbWidthA.dValue = area.Width;
            dbHeightA.dValue = area.Height;
            dbLoadingHeight.dValue = area.LoadingHeight;
            mLength = area.Length;
            mWidth = area.Width;

            mF = GetFactor(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            ChangeSize(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);

            foreach (WallInfo w in mWallListP2)
                ScaleWalls(w);

            DrawArea();

        }

        /// <summary>
        /// Only after the user confirms with Yes is the selected area removed, the file rewritten
        /// and the combo box refilled.
        /// </summary>
        private void DeleteLoadArea_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Sollen die selektierten Maße gelöscht werden?", "Maße löschen",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                LoadingArea area = (LoadingArea)comboBoxEx1.SelectedItem;
                mLoadList.Remove(area);
                WriteXml();
                FillComboBox();
            }
        }

        /// <summary>
        /// Normalises all placed walls and clears the selection. The 3D view is rebuilt without the
        /// highlight before it is saved to the temp file, so the printout shows no selected wall.
        /// The preview then opens modally with this form and the landscape document.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            mCorner = 0;
            mWallListP2.ForEach(w => { ReorderWallPoints(w); GetRelVec(w); });
            if (mCurWall != null) { mCurWall = null; Init3D(false); }

            PrintPreviewDialog ppdlg = new PrintPreviewDialog();
            mDoc.DefaultPageSettings.Landscape = true;
            beaverView3DControl1.Save3DViewToTempFile(mTempFile);

            WELVORIOPreview preview = new WELVORIOPreview(this, mDoc);
            preview.ShowDialog();
        }


        /// <summary>
        /// curSections must be a list already, because the checked sections are appended to it. The
        /// project name comes from the root node's "projectname" attribute, and "Kein Projektname"
        /// is used when it is absent.
        /// </summary>
        private void GetPrintInfo(NCTreeStructW tree, ref StoreyInfo curStorey, ref List<SectionInfo> curSections, ref LoadingArea curArea, ref string projName)
        {
            curStorey = (StoreyInfo)cmbStorey.SelectedItem;
            for (int i = 0; i < clbStorey.CheckedItems.Count; i++)
                curSections.Add((SectionInfo)clbStorey.CheckedItems[i]);

            curArea = (LoadingArea)comboBoxEx1.SelectedItem;
            tree.NODE_SetAsCurrent(0);
            AttributeW attr = tree.NODE_AttribGet("projectname");
            projName = (object)attr == null ? "Kein Projektname" : attr.cVal;
        }

        /// <summary>
        /// True only when no corner lies inside the image, edges included. A wall across the border
        /// counts as inside.
        /// </summary>
        private bool IsOutside(WallInfo wallInfo)
        {
            int x = pbLoadingArea.Image.Size.Width;
            int y = pbLoadingArea.Image.Size.Height;
            bool isOutside = true;
            foreach (var point in wallInfo.Points)
            {
                if (point.X >= 0 && point.Y >= 0 && point.X <= x && point.Y <= y)
                {
                    isOutside = false;
                }
            }

            return isOutside;
        }

        /// <summary>
        /// Shared Leave handler of the length, width, height and total-height boxes. RebuildWalls
        /// reads mLength and mWidth from the boxes again.
        /// </summary>
        private void dbLengthA_Leave(object sender, EventArgs e)
        {
            RebuildWalls();
        }

        /// <summary>
        /// Shows the current area, the placed walls and the frame settings in a separate 3D dialog,
        /// after normalising the points and clearing the anchor corner.
        /// </summary>
        private void Load3D_Click(object sender, EventArgs e)
        {
            LoadingArea area = (LoadingArea)comboBoxEx1.SelectedItem;
            mCorner = 0;
            mWallListP2.ForEach(w => { ReorderWallPoints(w); GetRelVec(w); });
            using (LoadingArea3DView loadForm = new LoadingArea3DView(mPlugInHRB,area,mWallListP2,cbFrame.Checked, dbWidthF.dValue))
            {
                loadForm.ShowDialog();
            }

        }

        /// <summary>
        /// This method recalculates the sections which are checked and generates the corresponding walls.
        /// It then draws the walls to the graphic control.
        /// </summary>
        private void RebuildWalls()
        {
            try
            {
                // Only the listed walls are cleared. Placed walls stay, and WallDetect skips their
                // IDs.
                mWallListP1.Clear();

                if (pbWalls.Image != null)
                {
                    pbWalls.Image.Dispose();
                    pbWalls.Image = null;
                }

                if (pbLoadingArea.Image != null)
                {
                    pbLoadingArea.Image.Dispose();
                    pbLoadingArea.Image = null;

                }

                // With no section checked, only the empty loading area is drawn.
                if (clbStorey.CheckedItems.Count == 0)
                {
                    DrawArea();
                    return;
                }

                // Shared stacking offset, so walls from all checked sections continue 50 pixels
                // apart in one list.
                int buffer = 0;
                List<WallInfo> wallList = new List<WallInfo>();


                NCTreeStructW tree = mPlugInHRB.Raltalia.getNCTreeStruct;
                mLength = dbLengthA.dValue;
                mWidth = dbWidthA.dValue;

                for (int i = 0; i < clbStorey.CheckedItems.Count; i++)
                {
                    SectionInfo sectionInfo = (SectionInfo)clbStorey.CheckedItems[i];

                    longArrayW arrayW = new longArrayW();

                    arrayW = tree.BOUGH_GetTreeIDArray(sectionInfo.ID, (int)TreeGroupTypes.NODE_dgXRayerTyp, (int)TreeGroupTypes.NODE_dgXRayerTyp);

                    foreach (int j in arrayW.mArray)
                        WallDetect(tree, j, ref buffer, sectionInfo);
                }

                pbWalls.Image = DrawWalls(mWallListP1);

                DrawArea();

                // Allows keyboard editing from now on.
                mIsDrawn = true;

                Load3D();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void clbStorey_SelectedIndexChanged(object sender, EventArgs e)
        {
            RebuildWalls();
        }

        /// <summary>
        /// The frame appears or disappears in the 2D drawing and as a plate in the rebuilt 3D tree.
        /// </summary>
        private void cbFrame_CheckedChanged(object sender, EventArgs e)
        {
            DrawArea();
            Init3D(false);
            Load3D();
        }

        /// <summary>
        /// Takes the selected wall off the loading area. Redraw is set to false so it is stacked
        /// again if placed again. RebuildWalls then rebuilds the list from the tree, creating fresh
        /// entries for every wall that is not placed.
        /// </summary>
        private void pbLoadingArea_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int buffer = 0;
            if (mCurWall == null)
                return;

            mCurWall.Redraw = false;
            mWallListP1.Add(mCurWall);
            mWallListP2.Remove(mCurWall);
            GetRelVec(mCurWall);
            mF = GetFactor(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            ChangeSize(pbLoadingArea.Width, pbLoadingArea.Height, mWallListP2);
            DrawArea();

            foreach (WallInfo w in mWallListP1) GetWallPoint(w.Length * .5, w.Width * .5, ref buffer, true, w);

            RebuildWalls();
            pbWalls.Image = DrawWalls(mWallListP1);
            SetPictureBoxSize();
        }

        /// <summary>
        /// The list picture is 50 pixels high per listed wall, so 4 walls give 200. With no walls
        /// the size is left unchanged.
        /// </summary>
        private void SetPictureBoxSize()
        {
            if (mWallListP1.Count == 0)
            {
                return;
            }
            int height = (mWallListP1.Count) * 50;
            try
            {
                pbWalls.Size = new Size(pbWalls.Size.Width, height);
            }
            catch (Exception pk)
            {
                MessageBox.Show("PicBoxHeight: " + height);
                Globals.AddError(pk);
            }
        }

        /// <summary>
        /// Same height rule as SetPictureBoxSize. Zero walls give height 0.
        /// </summary>
        private Size WallsListSize()
        {
            return new Size(pbWalls.Size.Width, mWallListP1.Count * 50);
        }

        private void dbWidthF_Leave(object sender, EventArgs e)
        {
            DrawArea();
        }

        private void btnShow3D_Click(object sender, EventArgs e)
        {
            Load3D();
        }

        /// <summary>
        /// One refit and recentre: the flag is set only for this one DrawArea call.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            mNewCenter = true;
            DrawArea();
            mNewCenter = false;
        }

        /// <summary>
        /// Builds a new tree for the 3D view from the current area: the floor plate, every placed
        /// wall moved into position, a glass loading-space plate and, when checked, the frame
        /// plate. The caches of wall objects are cleared because they belong to the previous tree.
        /// With no area selected nothing happens.
        /// </summary>
        private void Init3D(bool firstLoad)
        {
            LoadingArea loadArea = (LoadingArea)comboBoxEx1.SelectedItem;
            if (loadArea == null)
                return;

            NCTreeStructW tree = new NCTreeStructW();
            int polyID = tree.PLATE_Create("Ladefläche", BuildLoadAreaPoly(loadArea), 10502, loadArea.Height, new Matrix43W());
            SetLoadArea(tree, polyID);

            SetMovementsAndTranslate(tree,loadArea);

            tree.NODE_SetAsCurrent(0);

            Matrix43W mat = new Matrix43W();
            // Example: loading height 400 puts this origin at z = 200.
            mat.SetOrigin(0, 0, loadArea.LoadingHeight * 0.5 );

            // Hier muss sicher gestellt werden, dass der Laderaum nicht weiter als nötig ausgehöhlt wird
            double height = (loadArea.LoadingHeight - loadArea.Height );
            // With the default area this plate is 400 - 60 = 340 thick.
            polyID = tree.PLATE_Create("Laderaum", BuildLoadAreaPoly(loadArea), 10502, height, mat);
            tree.NODE_SetAsCurrent(polyID);
            tree.NODE_AttribSet("Material", "Glas", true);
            tree.NODE_AttribSet("VisuMat", "Glas", false);

            if (cbFrame.Checked)
            {
                DrawFrame3D(tree, mat, loadArea);
            }

            // So that every time we take a new tree to work with a new set of relevant objects is fetched
            mWallChildsIds = null;
            mBoxObjs = null;
            
            // remove any wall boxes
            beaverView3DControl1.D3DModelCache.ClearBoxes();

            //Fetch object tree for the Control and set the directions accordingly
            //Also refresh it after setting some values
            if (firstLoad)
            {
                fXYZ eye = null;
                // Starting camera direction of π/3 and 4π/3 radians, used only on the first load.
                VisualAngles lookingDirection = new VisualAngles(Math.PI / 3.0, 4.0 / 3.0 * Math.PI);
                beaverView3DControl1.ShowNcTree(tree, eye, lookingDirection, 0f);
                beaverView3DControl1.Refresh3DOrbit(null, true);
            }
            else
            {
                // e.g. just Resize
                beaverView3DControl1.ShowNcTree(tree, null, null, 1f);
            }
        }

        /// <summary>
        /// Shows the selected wall's parts as box objects. If the cached IDs do not contain the
        /// selected wall, the tree is rebuilt first, which clears the caches. On the first pass
        /// each part found in the model cache is cloned into a box and its tessellated object is
        /// removed. On later passes the cached boxes are moved to the wall's current position. The
        /// boxes are refreshed at the end.
        /// </summary>
        private void Load3D()
        {
            if (mCurWall != null)
            {
                if (mWallChildsIds != null && !mWallChildsIds.mArray.Contains(mCurWall.ID))
                    Init3D(false);

                // remove any wall boxes
                beaverView3DControl1.D3DModelCache.ClearBoxes();

                if(mWallChildsIds == null)
                    mWallChildsIds = mPlugInHRB.Raltalia.getNCTreeStruct.BOUGH_GetComNodeIDs(mCurWall.ID);

                Matrix43 mat = null;
                if (mBoxObjs == null)
                    mBoxObjs = new MObjCollection();
                else
                {
                    MBaseObj att = mBoxObjs.Find(x => x.mTreeID == mCurWall.ID);
                    // Without a cached box for the wall itself, the method returns before the
                    // boxes are refreshed.
                    if (att == null)
                        return;
                    LoadingArea loadArea = (LoadingArea)comboBoxEx1.SelectedItem;
                    // Uses the same mirrored X as SetMovementsAndTranslate, scaled by 0.01.
                    // Example: x = -100, Length 200, y = -50 give (-1.0, -0.5).
                    mat = GetRelTranslationMatrix((-mCurWall.x - mCurWall.Length) * 0.01, mCurWall.y * 0.01, 0.0, att.globalMatrix);
                }

                bool refreshOrbit = false;
                mWallChildsIds.mArray.ForEach(id =>
                {

                    MBaseObj obj = mBoxObjs.Find(x => x.mTreeID == id);

                    if (obj == null)
                    {
                        obj = beaverView3DControl1.D3DModelCache.objCollection.FindAboutTreeID(id);
                        if (obj == null)
                            return;

                        MBaseObj _box = obj.Clone();
                        _box.mBoxTyp = eBoxTypes.Painted6;
                        _box.mMaterialItem = 0;
                        _box.mIsActiveToView = true;
                        beaverView3DControl1.D3DModelCache.DeleteTesselObj(id);
                        mBoxObjs.Add(_box);
                        beaverView3DControl1.D3DModelCache.boxCollection.Add(_box.Clone());

                        // A new box was added, so the model has to be shown again.
                        refreshOrbit = true;
                    }
                    else
                    {
                        beaverView3DControl1.D3DModelCache.boxCollection.Add(obj.TransformCoordinates(mat));
                    }
                });

                
                if(refreshOrbit)
                {
                    beaverView3DControl1.ShowD3DModel(null, null,null,1f);
                }

            }

            View3DTree();
        }

        /// <summary>
        /// Combines the inverse of matSrc, shifted so that its own origin maps to zero, with a
        /// translation by (x, y, z). In the second block the inverse translation maps (x, y, z) to
        /// zero, so mInvert2 becomes that translation. Errors are logged and null is returned.
        /// </summary>
        private Matrix43 GetRelTranslationMatrix(double x, double y, double z, Matrix43 matSrc)
        {
            try
            {
                Matrix43 mInvert = Matrix43.Invert(matSrc);
                VecXYZ v = mInvert.MultPoint(matSrc.GetOrigin());
                mInvert *= Matrix43.Translation(-v.X, -v.Y, -v.Z);

                Matrix43 matTrans = Matrix43.Translation(x, y, z);
                Matrix43 invertedtrans = matTrans.Invert();
                Matrix43 mInvert2 = Matrix43.Clone(invertedtrans);
                VecXYZ v1 = mInvert2.MultPoint(x, y, z);
                mInvert2 = Matrix43.Translation(v1.X, v1.Y, v1.Z);
                mInvert2 *= matTrans;


                Matrix43 fin = mInvert * mInvert2;

                Matrix43 final = Matrix43.Init() * fin;

                return final;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Sets the material attributes of the floor plate.
        /// </summary>
        private void SetLoadArea(NCTreeStructW tree, int polyID)
        {
            tree.NODE_SetAsCurrent(polyID);
            tree.NODE_AttribSet("Material", "Beton C20/25", true);
            tree.NODE_AttribSet("VisuMat", "Standard", false);
        }

        private void View3DTree()
        {
            beaverView3DControl1.RefreshBoxes();

        }

        /// <summary>
        /// Copies each placed wall from the project tree into the new tree and replaces its
        /// movements with one translation. 3D x is -x - Length, and z lifts the wall's lowest point
        /// to half the floor height. Example: x = -100, Length 200, Height 60, box bottom 0 give
        /// (-100, y, 30). A rotated wall first gets an eMScale movement, and its translation is
        /// offset by its length and width.
        /// </summary>
        private void SetMovementsAndTranslate(NCTreeStructW tree, LoadingArea loadArea)
        {
            NCTreeStructW mt = mPlugInHRB.Raltalia.getNCTreeStruct;

            foreach (WallInfo wall in mWallListP2)
            {
                double x = -wall.x - wall.Length;
                double y = wall.y;
                double z = loadArea.Height * 0.5;

                MovementW movement = new MovementW();
                movement.cValX = x.ToString();
                movement.cValY = y.ToString();
                movement.cValZ = z.ToString();
                movement.dValX = x;
                movement.dValY = y;
                movement.dValZ = z;

              
                // The box is read in the new tree after the insert, under the wall's own ID.
                tree.BOUGH_InsertNode(0, mt, wall.ID);

                XYZW bisVec = new XYZW();
                XYZW vonVec = new XYZW();
                longArrayW sub5Walls = tree.BOUGH_GetTreeIDArray(wall.ID, (int)TreeGroupTypes.NODE_PlateTyp, (int)TreeGroupTypes.NODE_RecSegTyp);

                tree.NODE_SetAsCurrent(wall.ID);
                tree.NODE_GetBox(true, vonVec, bisVec, sub5Walls);

                double msz = vonVec.GetZ(); 
                // Earlier movements are cleared so the offsets are not added on top of them.
                tree.NODE_MovementsClear();

                if (wall.Rotated)
                {
                    tree.NODE_MovementAdd((int)MovementTypes.eMScale, "0.0", "0.0", "-180.0");
                    tree.NODE_MovementAdd((int)MovementTypes.eMDisorgTrans, (movement.dValX + wall.Length).ToString(), (movement.dValY + wall.Width).ToString(), (movement.dValZ - vonVec.GetZ()).ToString());
                }
                else
                {
                    tree.NODE_MovementAdd((int)MovementTypes.eMDisorgTrans, movement.cValX, movement.cValY, (movement.dValZ - vonVec.GetZ()).ToString());
                }

            }
        }

        /// <summary>
        /// Turns the area rectangle from GetPoints into a polygon for PLATE_Create.
        /// </summary>
        private PolygonW BuildLoadAreaPoly(LoadingArea loadArea)
        {
            PolygonW poly = new PolygonW();
            foreach (var item in GetPoints(loadArea))
                poly.Add(item);

            return poly;
        }

        /// <summary>
        /// Full loading-area length, centred on x = 0 like the floor.
        /// </summary>
        private List<PolyPointW> BuildFrame(LoadingArea loadArea)
        {
            List<PolyPointW> frame = new List<PolyPointW>(4);

            double leng = loadArea.Length;
            // The frame is centred on the origin like the floor. A frame of 20 spans y -10..10.
            double widt = 0;
            double free = dbWidthF.dValue / 2.0;

            frame.Add(new PolyPointW(-.5 * leng, widt - free, 0));
            frame.Add(new PolyPointW(.5 * leng, widt - free, 0));
            frame.Add(new PolyPointW(.5 * leng, widt + free, 0));
            frame.Add(new PolyPointW(-.5 * leng, widt + free, 0));

            return frame;
        }

        /// <summary>
        /// The frame plate is as thick as the loading space. It takes the given matrix with its
        /// last element set to 0.
        /// </summary>
        private void DrawFrame3D(NCTreeStructW tree, Matrix43W matrix, LoadingArea loadArea)
        {
            PolygonW frame = new PolygonW();

            foreach (PolyPointW p in BuildFrame(loadArea))
            {
                frame.Add(p);
            }

            double height = loadArea.LoadingHeight - loadArea.Height;
            Matrix43W mat = new Matrix43W(matrix.Get11(), matrix.Get12(), matrix.Get13(), matrix.Get21(), matrix.Get22(), matrix.Get23(), matrix.Get31(), matrix.Get32(), matrix.Get33(), matrix.Get41(), matrix.Get42(), 0);
            int polyID = tree.PLATE_Create("Frame", frame, 10502, height, mat);
            tree.NODE_SetAsCurrent(polyID);
            tree.NODE_AttribSet("Material", "Beton C20/25", false);
        }

        /// <summary>
        /// Area rectangle centred on the origin. Example: 500 x 200 gives x ±250 and y ±100,
        /// starting at (-250, 100).
        /// </summary>
        private List<PolyPointW> GetPoints(LoadingArea loadArea)
        {
            List<PolyPointW> lp = new List<PolyPointW>(4);
            lp.Add(new PolyPointW(-(.5 * loadArea.Length), .5 * loadArea.Width, 0));
            lp.Add(new PolyPointW(.5 * loadArea.Length, .5 * loadArea.Width, 0));
            lp.Add(new PolyPointW(.5 * loadArea.Length, -(.5 * loadArea.Width), 0));
            lp.Add(new PolyPointW(-(.5 * loadArea.Length), -(.5 * loadArea.Width), 0));

            return lp;
        }
    }
}

/*
 * Runs a four-page wizard that builds a flat polygon part from a template. Page one lists the
 * outline templates named in PolyWizard.ini. Page two draws the chosen outline, scaled into a
 * picture box, with editable measure boxes. Page three hands the polygon to an OpeningManager so
 * openings can be added. Page four builds an NC tree plate from the polygon and its openings and
 * shows it in a 3D view. The template's "Form" section drives the geometry: M entries hold named
 * integer measures, P entries hold point coordinates that may be arithmetic over those measures,
 * and D entries name the point pairs to dimension. The dialog keeps mMeasures, MPolygon and
 * MFactor as shared state, and every step pushes an entry onto an in-memory event stack that
 * PrintEventLog can write to a dated log file.
 */
using Beaver.Common;
using Beaver.Common.PolygonWizard;
using Beaver.Commands.Material;
using DevComponents.DotNetBar;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DoubleEdit;
using MCppLink;
using BeaverDll.Common;
using Control = System.Windows.Forms.Control;

namespace Beaver.Forms
{
    /// <summary>
    /// FinishObject stores MMachineNumber and MThickness before the dialog closes with
    /// DialogResult.OK. MPolygon and MTree hold the outline and the last built plate tree.
    /// </summary>
    public class PolyWizardDlg : Office2007Form
    {
        #region Globals
        /// <summary>
        /// Maps a measure name to the DoubleBox placed on pbGroundMeasure for it. Because of this
        /// map, CreateInputBoxes can move an existing box on redraw instead of adding a second one.
        /// PrepareSizePage clears it together with the picture box controls.
        /// </summary>
        private readonly Dictionary<string, DoubleBox> mPlaceholderBoxes;
        /// <summary>
        /// Maps a measure name such as "M1" to its integer value. Values are loaded from the
        /// template, overwritten from the measure boxes and substituted into point expressions.
        /// </summary>
        private readonly Dictionary<string, int> mMeasures;
        /// <summary>
        /// Holds the main wizard configuration listing the outline templates. The OpeningManager
        /// receives the same instance.
        /// </summary>
        private IniFile mWizardFile = null;
        /// <summary>
        /// Holds the selected template file. It stays null until the user leaves the first page,
        /// and the resize handler checks for that.
        /// </summary>
        private IniFile mIniFile = null;
        /// <summary>
        /// Points to the highlighted template tile, which is the first tile by default. Its
        /// mIniFile name is read when moving to the dimensions page.
        /// </summary>
        private ImageLabelBox mTargetBox;
        private readonly MDIParent mMdiParent;
        /// <summary>
        /// Rebuilt on every RedrawPolygon call; the previous tree is disposed first.
        /// </summary>
        public NCTreeStructW MTree = null;
        /// <summary>
        /// Created once on the first redraw and then reused for every plate.
        /// </summary>
        private Matrix43W mMatrix;
        /// <summary>
        /// The undo and redo handlers move entries between this stack and mRedoStack.
        /// </summary>
        private readonly Stack<IUndoAndRedoObject> mUndoStack;
        private readonly Stack<IUndoAndRedoObject> mRedoStack;
        /// <summary>
        /// Keeps the newest entry on top. GenerateLogContentsTask empties it while printing.
        /// </summary>
        private readonly Stack<Event> mEventLogStack;
        private OpeningManager mOpeningManager;
        /// <summary>
        /// Base folder for PolyWizard.ini, the template images and ini files, the logs folder and
        /// crash.log.
        /// </summary>
        public readonly string MFilePath = BeaverDll.Common.Globals.mStandardPath + @"PolyWizard\\";
        #endregion
        #region Public Properties; getter, setter

        /// <summary>
        /// Raised by the MFactor setter. The constructor subscribes FactorChange_Event, which only
        /// logs the new value.
        /// </summary>
        public event EventHandler<FactorEventArgs> FactorChangedEvent;

        public PolygonW MPolygon { get; set; }
        public int MMachineNumber { get; set; }
        public double MThickness { get; set; }
        public string MMatName { get; set; }
        public NCTreeStructW MTreeStruct { get => MTree; set => MTree = value; }
        public int MLocalPolygonId { get; set; }


        /// <summary>
        /// Pixels per model unit. Every drawn coordinate on the dimensions page is multiplied by
        /// it.
        /// </summary>
        private double mInternalFactor = 1;
        public double MFactor
        {
            get => mInternalFactor;
            set
            {
                // The event fires before the field changes, so a handler reading MFactor still
                // sees the old value; the new one is in the event args.
                FactorChangedEvent?.Invoke(null, new FactorEventArgs() {Factor = value});
                mInternalFactor = value;
            }
        }

        #endregion
        #region Clicklisteners
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbGroundMeasure;
        private DevComponents.DotNetBar.Wizard wizard;
        private WizardPage wizardPageFormSelection;
        private WizardPage wizardPageDimensions;
        private WizardPage wizardPageInformationEditor;
        private PanelEx panelSizes;
        private PanelEx panelLayout;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelInformations;
        private System.Windows.Forms.Label labelDimension;
        private System.Windows.Forms.TextBox textBoxComponentName;
        private System.Windows.Forms.Label labelComponentName;
        private System.Windows.Forms.Label labelMaterialName;
        private PictureBox pbMaterialPreview;
        private System.Windows.Forms.Label labelMaterial;
        private DoubleBox doubleBoxThickness;
        private System.Windows.Forms.Label labelThickness;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3DPreview;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanelTypeSelection;
        private RadioButton rbPlate;
        private RadioButton rbHolzmassiv;
        private RadioButton rbThreeD;
        private BeaverView3DCrtl.BeaverView3DControl view3DControl;
        private WizardPage wizardPageOpeningEditor;
        private PanelEx oanelOpenings;
        private ToolStrip toolStripOpenings;
        private ToolStripButton toolButtonMouse;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolButtonUndo;
        private ToolStripButton toolButtonRedo;
        private ToolStripSeparator toolStripSeparator2;
        private PictureBox pbOpeningPreview;
        #region UI
        #region Combobox and Listboxes
        /// <summary>
        /// Clicking a template image highlights its tile and makes it the target that the next page
        /// loads.
        /// </summary>
        public void ImageLabelBox_MouseClick(object sender, EventArgs args)
        {
            try
            {
                HighlightSelection(sender, panelLayout);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// A double-click both selects the tile and advances the wizard. The page change then reads
        /// that tile's template file.
        /// </summary>
        public void ImageLabelBox_DoubleClick(object sender, EventArgs args)
        {
            try
            {
                HighlightSelection(sender, panelLayout);
                wizard.NavigateNext();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
        #endregion Combobox and Listboxes
        #region Picture Boxes
        /// <summary>
        /// Zooms the outline on the dimensions page by 0.1 per wheel event in either direction, for
        /// example 0.5 becomes 0.6 when scrolling up. It then redraws at the new scale.
        /// </summary>
        private void PbGroundMeasure_MouseWheel(object sender, MouseEventArgs e)
        {
            if (wizard.SelectedPage != wizardPageDimensions)
            {
                return;
            }

            if (e.Delta > 0)
            {
                MFactor += 0.1;
            }
            else
            {
                // Decreases only while the factor is still positive. A factor at or below zero is
                // left as it is.
                if (MFactor > 0)
                {
                    MFactor -= 0.1;
                }
            }

            List<PolyPointW> points = GetPoints(MPolygon, pbGroundMeasure);
            Bitmap bitmap = new Bitmap(pbGroundMeasure.Width, pbGroundMeasure.Height);
            DrawLines(points, bitmap);
            // Disposes the previous bitmap before replacing it, so repeated zooming does not keep
            // old images alive.
            pbGroundMeasure.Image?.Dispose();
            pbGroundMeasure.Image = bitmap;
            // Runs after the new image is set because it draws dimension lines onto
            // pbGroundMeasure.Image. It moves the existing boxes rather than creating new ones.
            CreateInputBoxes();
        }

        /// <summary>
        /// InitializeComponent wires this to the form's own SizeChanged. pbGroundMeasure is
        /// anchored on all sides, so it resizes with the form. Unlike the wheel handler it refits
        /// the factor first, so a manual zoom is replaced by the fitted scale.
        /// </summary>
        private void pbGroundMeasure_SizeChanged(object sender, EventArgs e)
        {
            // Does nothing before a template is loaded, because GetPoints reads mIniFile.
            if (wizard.SelectedPage != wizardPageDimensions || mIniFile == null)
            {
                return;
            }

            RecalcFactor(pbGroundMeasure);
            List<PolyPointW> points = GetPoints(MPolygon, pbGroundMeasure);
            Bitmap bitmap = new Bitmap(pbGroundMeasure.Width, pbGroundMeasure.Height);
            DrawLines(points, bitmap);
            pbGroundMeasure.Image?.Dispose();
            pbGroundMeasure.Image = bitmap;
            CreateInputBoxes();
        }
        #endregion Picture Boxes
        #region Panels
        /// <summary>
        /// Clears the highlight on every tile, then highlights the tile that owns sender and makes
        /// it the target. Every control in the panel is cast to ImageLabelBox, and a failed cast is
        /// caught and logged.
        /// </summary>
        private void HighlightSelection(object sender, PanelEx panel)
        {
            try
            {
                foreach (Control control in panel.Controls)
                {
                    ((ImageLabelBox)control).ResetHighlight();
                }

                // A null sender only clears the highlights and leaves mTargetBox unchanged.
                if (sender == null)
                {
                    return;
                }

                // sender is the tile's inner picture box, and its grandparent is the ImageLabelBox
                // itself.
                ImageLabelBox imageLabelBox = (ImageLabelBox)((Control)sender).Parent.Parent;
                imageLabelBox?.DoHighlight();

                mTargetBox = imageLabelBox;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #endregion Panels
        #endregion UI
        #region Calculations
        /// <summary>
        /// Turns the strings of one point entry into numbers. Strings starting with "M" are
        /// evaluated as expressions and the rest are parsed as int. With M1=500, "M1/2" becomes 250
        /// and "30" becomes 30. A literal such as "2.5" fails int.Parse, and the method then logs
        /// the error and returns null.
        /// </summary>
        private double[] ReplaceMeasuresToValues(string[] values)
        {
            try
            {
                double[] newPoints = new double[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    string part = values[i];
                    if (part.StartsWith("M"))
                    {
                        newPoints[i] = CalculatePointValue(part);
                    }
                    else
                    {
                        newPoints[i] = int.Parse(part);
                    }
                }

                return newPoints;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }

        private double GetMeasureValue(string measureValue) => CalculatePointValue(measureValue);
        /// <summary>
        /// Replaces every known measure name with its value, longest names first, so that a short
        /// name cannot rewrite the prefix of a longer one. With M1=10 and M12=40, "M12+M1" becomes
        /// "40+10" rather than "102+10".
        /// </summary>
        private string ReplaceMathValues(string values)
        {
            string tmp = values;
            foreach (KeyValuePair<string, int> entry in mMeasures.OrderByDescending(measure => measure.Key.Length))
            {
                tmp = tmp.Replace(entry.Key, entry.Value.ToString() ?? "");
            }

            return tmp;
        }
        /// <summary>
        /// DataTable.Compute evaluates the substituted arithmetic string, using an empty filter,
        /// and the result is converted to double.
        /// </summary>
        private double CalculatePointValue(string pointValue) =>
            Convert.ToDouble(new DataTable().Compute(ReplaceMathValues(pointValue), ""));
        #endregion Calculations
        #region Points
        /// <summary>
        /// Builds the template outline in model units. For a circle template, P1's first value is
        /// used as the diameter and its second as the segment count. Otherwise P1 to P49 are read
        /// in order.
        /// </summary>
        private List<PolyPointW> GetPoints(IniSection section)
        {
            if (IsCircleSection(section))
            {
                IniEntry polyPointEntry = section.SelectEntry("P1");
                PolyPointW point = GetPoint(polyPointEntry);
                return GetCirclePoints(point.X, point.Y);
            }

            List<PolyPointW> list = new List<PolyPointW>();
            // Reading stops at the first missing index, so P1, P2 and P4 yield only two points.
            for (int i = 1; i < 50; i++)
            {
                IniEntry polyPointEntry = section.SelectEntry("P" + i);
                if (polyPointEntry == null)
                {
                    break;
                }

                string[] values = polyPointEntry.GetStrings();

                // Only entries whose value count is not three become points; three-value entries
                // are skipped.
                if (values.Length != 3)
                {
                    double[] newPoints = ReplaceMeasuresToValues(values);
                    list.Add(new PolyPointW(newPoints[0], newPoints[1], 0));
                }
            }

            return list;
        }

        /// <summary>
        /// Maps model coordinates to pixel coordinates in pictureBox at the current MFactor. For a
        /// non-circle outline the x offset centres the scaled width, and Y is negated because
        /// screen Y grows downward. For example, a 854x381 box, a polygon spanning 0..1000 by
        /// 0..500 and a factor of 0.5 give x=177 and lineHeight=315.5, so (0,0) maps to (177,315.5)
        /// and (1000,500) maps to (677,65.5).
        /// </summary>
        private List<PolyPointW> GetPoints(PolygonW polygon, PictureBox pictureBox)
        {
            List<PolyPointW> list = new List<PolyPointW>();
            if (polygon == null)
            {
                return list;
            }

            double lineHeight = polygon.Get_Ymax() - polygon.Get_Ymin();

            double x = pictureBox.Width / 2.0;
            double xForm = (polygon.Get_Xmax() - polygon.Get_Xmin()) / 2f;
            lineHeight *= MFactor;
            xForm *= MFactor;
            x -= xForm;
            double heightBackup = lineHeight;
            // Moves the baseline so the scaled height is centred vertically. In the example above
            // it gives 250 + 190.5 - 125 = 315.5.
            lineHeight += pictureBox.Height / 2.0 - heightBackup / 2f;
            PolyPointW middlePoint = GetMiddlePoint(pictureBox);
            // Reads mIniFile, so a template must already be loaded. Circle points are centred on
            // the middle point without flipping Y.
            if (IsCircleSection(mIniFile.SelectSection("Form")))
            {
                for (int i = 0; i < polygon.Count; i++)
                {
                    PolyPointW point = polygon.Item(i);
                    double pointX = point.X * MFactor + middlePoint.X;
                    double pointY = point.Y * MFactor + middlePoint.Y;
                    list.Add(new PolyPointW(pointX, pointY, 0));
                }
            }
            else
            {
                for (int i = 0; i < polygon.Count; i++)
                {
                    PolyPointW point = polygon.Item(i);
                    list.Add(new PolyPointW(point.X * MFactor + x, point.Y * MFactor * -1 + lineHeight, 0));
                }
            }

            return list;
        }

        /// <summary>
        /// With an image, returns the centre of that image. Without one, returns the picture box
        /// centre multiplied by MFactor.
        /// </summary>
        private PolyPointW GetMiddlePoint(PictureBox pictureBox)
        {
            if (pictureBox.Image == null)
            {
                return new PolyPointW((pictureBox.Width / 2f) * MFactor,
                    (pictureBox.Height / 2.0) * MFactor, 0);
            }
            return new PolyPointW(pictureBox.Image.Width / 2f, pictureBox.Image.Height / 2f, 0);
        }

        /// <summary>
        /// A null entry gives a default point. Otherwise the first two values, evaluated through
        /// the measures, become X and Y.
        /// </summary>
        private PolyPointW GetPoint(IniEntry entry)
        {
            if (entry == null)
            {
                return new PolyPointW();
            }

            string[] values = entry.GetStrings();
            double[] newValues = ReplaceMeasuresToValues(values);
            return new PolyPointW(newValues[0], newValues[1], 0);
        }

        /// <summary>
        /// Resolves a named template point straight to pixel coordinates. It uses the same
        /// non-circle transform as GetPoints and is used for the ends of dimension lines.
        /// </summary>
        private PolyPointW GetPoint(IniSection section, string pointValue)
        {
            IniEntry entry = section.SelectEntry(pointValue);
            if (entry == null)
            {
                return new PolyPointW();
            }

            string[] poses = entry.GetStrings();
            double[] values = new double[poses.Length];
            for (int i = 0; i < poses.Length; i++) {
                if (poses[i].StartsWith("M"))
                {
                    values[i] = GetMeasureValue(poses[i]);
                }
                else if (poses[i].Equals("false") == false)
                {
                    values[i] = int.Parse(poses[i]);
                }
            }

            // Before any polygon exists, the raw model values are returned unscaled.
            if (MPolygon == null)
            {
                return new PolyPointW(values[0], values[1], 0);
            }

            double lineHeight = MPolygon.Get_Ymax() - MPolygon.Get_Ymin();

            double x = pbGroundMeasure.Width / 2.0;
            double xForm = (MPolygon.Get_Xmax() - MPolygon.Get_Xmin()) / 2.0;
            lineHeight *= MFactor;
            xForm *= MFactor;
            x -= xForm;
            double heightBackup = lineHeight;
            lineHeight += pbGroundMeasure.Height / 2.0 - heightBackup / 2.0;
            return new PolyPointW(values[0] * MFactor + x, values[1] * MFactor * -1 + lineHeight,
                        0);
        }
        #endregion Points
        #region Drawing
        /// <summary>
        /// Drops the fractional part of each coordinate to build GDI points.
        /// </summary>
        private List<Point> ToPointsList(List<PolyPointW> list)
        {
            return list.ConvertAll(point => new Point((int)point.X, (int)point.Y));
        }
        /// <summary>
        /// Fills the polygon with a grey diagonal hatch and then outlines it in black on bitmap. An
        /// empty list leaves the bitmap blank.
        /// </summary>
        public void DrawLines(List<PolyPointW> list, Bitmap bitmap)
        {
            if (list.Count == 0)
            {
                return;
            }

            List<Point> vertices = ToPointsList(list);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                using (Pen intersectionPen = new Pen(Color.Black))
                {
                    using (HatchBrush fillBrush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.Gray, Color.LightGray))
                    {
                        intersectionPen.Width = 1f;
                        graphics.FillPolygon(fillBrush, vertices.ToArray());
                        graphics.DrawPolygon(intersectionPen, vertices.ToArray());
                    }
                }
            }

        }

        /// <summary>
        /// Draws one blue dimension line and then its end ticks.
        /// </summary>
        private void DrawLine(Point startPoint, Point endPoint, Graphics graphics)
        {
            using (Pen pen = new Pen(Color.Blue))
            {
                pen.Width = 1.46f;
                graphics.DrawLine(pen, startPoint, endPoint);
            }

            DrawLineEdges(startPoint, endPoint, graphics);
        }

        /// <summary>
        /// Builds a perpendicular of length 5 and draws it to both sides of each end, which gives
        /// each end a 10-pixel tick across the line. For a line from (0,0) to (100,0), the
        /// perpendicular is (0,100), which normalizes and scales to (0,5).
        /// </summary>
        private void DrawLineEdges(Point startPoint, Point endPoint, Graphics graphics)
        {
            VecXY directionVector = new VecXY(-(endPoint.Y - startPoint.Y), endPoint.X - startPoint.X);
            directionVector.Normalize();
            directionVector *= 5;
            using (Pen pen = new Pen(Color.Blue))
            {
                pen.Width = 1.46f;
                graphics.DrawLine(pen, startPoint, startPoint.AddVector(directionVector));
                graphics.DrawLine(pen, endPoint, endPoint.AddVector(directionVector));
                graphics.DrawLine(pen, startPoint, startPoint.SubtractVector(directionVector));
                graphics.DrawLine(pen, endPoint, endPoint.SubtractVector(directionVector));
            }
        }

        /// <summary>
        /// Returns the top-left corner that centres a box of the given size on the line's midpoint.
        /// For (100,50) to (300,50) and a 40x20 box, the vector is (100,0) minus (20,10), giving
        /// (180,40), so the box spans 180..220 by 40..60 around (200,50).
        /// </summary>
        private Point GetBoxLocation(Point startPoint, Point endPoint, int boxWidth, int boxHeight)
        {
            VecXY vec = new VecXY(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);
            vec.X *= 0.5;
            vec.Y *= 0.5;
            vec.X -= boxWidth * 0.5;
            vec.Y -= boxHeight * 0.5;
            return startPoint.AddVector(vec);
        }

        /// <summary>
        /// Fits the polygon's bounding box into the picture box with a 100-pixel margin, taking the
        /// smaller factor so both sides fit. For 854x381 and a 1000x500 polygon, 754/1000=0.754 and
        /// 281/500=0.562, so the factor becomes 0.562.
        /// </summary>
        private void RecalcFactor(PictureBox pictureBox)
        {
            // Nothing changes while the picture box has no image, so the factor keeps its previous
            // value.
            if (pictureBox.Image != null)
            {
                double minX = MPolygon.Get_Xmin();
                double minY = MPolygon.Get_Ymin();
                double maxX = MPolygon.Get_Xmax();
                double maxY = MPolygon.Get_Ymax();
                double width = maxX - minX;
                double height = maxY - minY;
                int newWidth = pictureBox.Width - 100;
                int newHeight = pictureBox.Height - 100;
                // A zero width or height divides a double by zero and gives infinity, so the other
                // factor is chosen.
                double widthFactor = newWidth / width;
                double heightFactor = newHeight / height;
                MFactor = widthFactor > heightFactor ? heightFactor : widthFactor;
            }
        }
        #endregion Drawing
        #region InputBoxes
        /// <summary>
        /// Draws a dimension line for each D entry (D1 to D99, stopping at the first gap) onto
        /// pbGroundMeasure.Image, so the image must already be set. It also adds or moves a measure
        /// box centred on each line.
        /// </summary>
        private void CreateInputBoxes()
        {
            if (MPolygon == null)
            {
                return;
            }

            if (mIniFile == null)
            {
                return;
            }

            IniSection section = mIniFile.SelectSection("Form");
            for (int i = 1; i < 100; i++)
            {
                IniEntry iniEntry = section.SelectEntry("D" + i);
                if (iniEntry == null)
                {
                    break;
                }

                string[] values = iniEntry.GetStrings();
                PolyPointW startPoint = GetPoint(section, values[0]);
                PolyPointW endPoint = GetPoint(section, values[1]);
                PolyPointW middlePoint = GetMiddlePoint(pbGroundMeasure);
                VecXY vec = new VecXY(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);
                // The normal (-dy, dx) pushes the line off the outline. For a start at (177,315)
                // and an end at (677,315), the vector (500,0) gives normal (0,500), which
                // normalizes and scales to (0,15), so the line is drawn 15 pixels below.
                VecXY normal = new VecXY(-vec.Y, vec.X);
                normal = VecXY.Normalize(normal.X, normal.Y);
                normal = normal * 15;

                Point renderedStartPoint = new Point((int)startPoint.X + (int)normal.X, (int)startPoint.Y + (int)normal.Y);
                Point renderedEndPoint = new Point((int)endPoint.X + (int)normal.X, (int)endPoint.Y + (int)normal.Y);
                using (Graphics graphics = Graphics.FromImage(pbGroundMeasure.Image))
                {
                    DrawLine(renderedStartPoint, renderedEndPoint, graphics);
                }

                Point location = GetBoxLocation(renderedStartPoint, renderedEndPoint, 40, 20);
                // Only D entries with a third value, the measure name, get an editable box.
                // Two-value entries only draw the line.
                if (values.Length == 3)
                {
                    string measureName = values[2];
                    // An existing box is moved to the new line position, so repeated calls never
                    // add duplicate boxes.
                    if (mPlaceholderBoxes.ContainsKey(measureName))
                    {
                        mPlaceholderBoxes[measureName].Location = location;
                    }
                    else
                    {
                        DoubleBox box = new DoubleBox();
                        box.BorderStyle = BorderStyle.FixedSingle;
                        box.MeasureTyp = eMeasureTyp.noMeasure;
                        box.CreateMeasureText = false;
                        box.Location = location;
                        box.BackColor = Color.Azure;
                        box.dValue = GetMeasureValue(measureName);
                        box.Size = new System.Drawing.Size(40, 20);
                        box.Tag = measureName;
                        // Leaving the box writes its value back and rebuilds the whole outline.
                        box.Leave += doubleBox_Leave;
                        pbGroundMeasure.Controls.Add(box);
                        mPlaceholderBoxes.Add(measureName, box);
                    }
                }
            }

            // Circle templates also get one fixed box for measure M2 at the top left, next to a
            // segment-count label. MaxLength 2 limits the entry to two characters.
            if (IsCircleSection(section))
            {
                string measureName = "M2";
                // Both the label and the box are created only once per template, since the M2 key
                // is recorded in the map.
                if (!mPlaceholderBoxes.ContainsKey(measureName))
                {
                    Label l = new Label { AutoSize = true, Location = new Point(10, 10), Text = "Anzahl der Segmente: " };
                    pbGroundMeasure.Controls.Add(l);
                    DoubleBox box = new DoubleBox();
                    box.BorderStyle = BorderStyle.FixedSingle;
                    box.MeasureTyp = eMeasureTyp.noMeasure;
                    box.CreateMeasureText = false;
                    box.Location = new Point(l.Location.X + l.Width + 2, l.Location.Y);
                    box.BackColor = Color.Azure;
                    box.dValue = GetMeasureValue(measureName);
                    box.Size = new System.Drawing.Size(40, 20);
                    box.MaxLength = 2;
                    box.Tag = measureName;
                    box.Leave += doubleBox_Leave;
                    pbGroundMeasure.Controls.Add(box);
                    mPlaceholderBoxes.Add(measureName, box);
                }
            }
        }

        /// <summary>
        /// Stores the box value truncated to an int (12.7 becomes 12). It then rebuilds MPolygon
        /// from the template's point expressions, refits the factor, redraws the outline and
        /// repositions all boxes.
        /// </summary>
        private void doubleBox_Leave(object sender, EventArgs e)
        {
            DoubleBox box = (DoubleBox)sender;
            string measureName = (string)box.Tag;
            mMeasures[measureName] = (int)box.dValue;
            MPolygon.Clear();
            foreach (PolyPointW point in GetPoints(mIniFile.SelectSection("Form")))
            {
                MPolygon.Add(point);
            }

            RecalcFactor(pbGroundMeasure);
            List<PolyPointW> points = GetPoints(MPolygon, pbGroundMeasure);
            Bitmap bitmap = new Bitmap(pbGroundMeasure.Width, pbGroundMeasure.Height);
            DrawLines(points, bitmap);
            pbGroundMeasure.Image = bitmap;
            CreateInputBoxes();
            ReportEvent("measure value changed", "Successfully changed measure value of " + measureName + " to " + (int)box.dValue);
        }

        #endregion InputBoxes
        #region CircleCalculations
        /// <summary>
        /// True only when the section has a Circle entry whose text is exactly "true". A missing
        /// entry gives false.
        /// </summary>
        private bool IsCircleSection(IniSection section)
        {
            IniEntry entry = section.SelectEntry("Circle");
            return entry == null ? false : entry.GetString().Equals("true");
        }

        /// <summary>
        /// Returns chunks+1 points on a circle of the given diameter; the last point repeats the
        /// first to close the loop. For diameter 100 and 4 chunks, the radius is 50 and the angles
        /// 0, 90, 180, 270 and 360 give about (50,0), (0,50), (-50,0), (0,-50) and (50,0). With 0
        /// chunks, the step is infinite and the single point has NaN coordinates.
        /// </summary>
        private List<PolyPointW> GetCirclePoints(double diameter, double chunks)
        {
            double scale = diameter * 0.5;
            List<PolyPointW> list = new List<PolyPointW>();
            for (int i = 0; i <= chunks; i++)
            {
                double angle = i * (360 / (double)chunks) * Math.PI / 180;
                list.Add(new PolyPointW(scale * Math.Cos(angle), scale * Math.Sin(angle), 0));
            }

            return list;
        }
        #endregion CircleCalculations
        #endregion Clicklisteners
        #region Windows stuff

        /// <summary>
        /// The stacks are created before the first ReportEvent, because ReportEvent pushes onto
        /// mEventLogStack and swallows any error. A call made earlier would be lost silently.
        /// </summary>
        public PolyWizardDlg(MDIParent mdiParent)
        {
            InitializeComponent();
            mMdiParent = mdiParent;
            mPlaceholderBoxes = new Dictionary<string, DoubleBox>();
            mMeasures = new Dictionary<string, int>();
            mUndoStack = new Stack<IUndoAndRedoObject>();
            mRedoStack = new Stack<IUndoAndRedoObject>();
            mEventLogStack = new Stack<Event>();
            FactorChangedEvent += FactorChange_Event;
            ReportEvent("boot", "Initialized Polygon Wizard Dialog");

            // Replaces the designer icon of the pointer button with the select icon from
            // MDIParent's resources.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MDIParent));
            toolButtonMouse.Image = ((Icon) resources.GetObject("gBarBtnSelect.Icon")).ToBitmap();
        }
        
        /// <summary>
        /// Reads the wizard configuration and builds the OpeningManager from it. It then fills the
        /// template page, hooks the wheel zoom and takes the default material for machine number
        /// 10502 from the project. Setting MatName also refreshes the preview. Thickness starts at
        /// 8.
        /// </summary>
        private void PolyWizardDlg_Load(object sender, EventArgs e)
        {
            mWizardFile = new IniFile();
            mWizardFile.Read(MFilePath + "PolyWizard.ini");
            ReportEvent("ini", "Successfully read configuration file \"" + MFilePath + "PolyWizard.ini\"");

            // Must follow the read of mWizardFile because the manager receives that file. It also
            // precedes any page change, since the page handlers use the manager.
            mOpeningManager = new OpeningManager(mWizardFile, this);
            PrepareLayoutPage();

            pbGroundMeasure.MouseWheel += PbGroundMeasure_MouseWheel;

            MatName = mMdiParent.mProject.mMatDefs.GetMatStringByMachine(10502);
            VisuMatName = mMdiParent.mProject.mMatDefs.GetMatObjByMachine(10502).VisuMatName;
            doubleBoxThickness.dValue = 8;

            ReportEvent("boot", "Successfully loaded Polygon Wizard Dialog");
        }

        /// <summary>
        /// Creates one tile per OutlineForms entry. Each entry's first value is the caption, the
        /// second is an image file under MFilePath and the third is the template ini file name.
        /// Surrounding spaces are trimmed from the file values.
        /// </summary>
        private void PrepareLayoutPage()
        {
            if (mWizardFile == null)
            {
                return;
            }

            IniSection outlineFormSection = mWizardFile.SelectSection("OutlineForms");
            for (int i = 0; i < outlineFormSection.mEntrys.Count; i++)
            {
                string[] values = outlineFormSection.mEntrys[i].GetStrings();
                ImageLabelBox box = new ImageLabelBox(values[0]);
                box.pBImage.Load(MFilePath + values[1].Trim(' '));
                box.pBImage.SizeMode = PictureBoxSizeMode.Zoom;
                box.mIniFile = values[2].Trim(' ');
                box.pBImage.MouseClick += ImageLabelBox_MouseClick;
                box.pBImage.DoubleClick += ImageLabelBox_DoubleClick;
                panelLayout.Controls.Add(box);
                ReportEvent("registered", "Registered template " + values[0]);

                // Preselecting the first tile lets the user press Next without clicking one.
                if (i == 0)
                {
                    mTargetBox = box;
                    box.DoHighlight();
                }
            }

            ReOrderPanelControl(panelLayout);
        }

        /// <summary>
        /// Loads a template into the dimensions page. It removes the boxes and the circle label
        /// left by any earlier template, then tells the OpeningManager whether the outline is a
        /// circle.
        /// </summary>
        private void PrepareSizePage(IniFile layoutFile)
        {
            mPlaceholderBoxes.Clear();
            pbGroundMeasure.Controls.Clear();

            mOpeningManager.InitCircle(IsCircleSection(layoutFile.SelectSection("Form")));

            // Measures must be loaded before the points, because the point expressions are
            // resolved against mMeasures.
            LoadMeasures(layoutFile.SelectSection("Form"));

            MPolygon = new PolygonW();
            List<PolyPointW> polyPoints = GetPoints(layoutFile.SelectSection("Form"));
            polyPoints.ForEach(point => MPolygon.Add(point));

            // On the first template the picture box has no image yet, so this keeps the current
            // factor. After that it fits against the existing image.
            RecalcFactor(pbGroundMeasure);
            polyPoints = GetPoints(MPolygon, pbGroundMeasure);
            Bitmap bitmap = new Bitmap(pbGroundMeasure.Width, pbGroundMeasure.Height);
            DrawLines(polyPoints, bitmap);
            pbGroundMeasure.Image = bitmap;

            CreateInputBoxes();

            ReportEvent("Prepared", "Prepared size page");
        }
        /// <summary>
        /// Loads M1 to M49, stopping at the first gap, with each value truncated to an int. It also
        /// builds a JSON-like array used only for the log text, which keeps the untruncated values.
        /// </summary>
        private void LoadMeasures(IniSection section)
        {
            mMeasures.Clear();
            string json = "[";
            for (int i = 1; i < 50; i++)
            {
                // The separator is added at the start of every pass after the first, including the
                // pass that then breaks. That is why a trailing ", " must be cut. With M1=500 and
                // M2=300 the result is [{"Name": "M1", "Value": 500}, {"Name": "M2", "Value":
                // 300}].
                if (json.Length > 1)
                {
                    json += ", ";
                }
                IniEntry measureEntry = section.SelectEntry("M" + i);
                if (measureEntry == null)
                {
                    break;
                }

                mMeasures.Add(measureEntry.entryName, (int)measureEntry.GetDouble());
                json += "{\"Name\": \"" + measureEntry.entryName + "\", \"Value\": " + measureEntry.GetDouble() + "}";
            }

            if (json.EndsWith(", "))
            {
                json = json.Substring(0, json.Length - 2); // Remove the trailing separator
            }
            json += "]";
            ReportEvent("Loaded Measures", "Loaded Measures {0}", json);
        }

        /// <summary>
        /// Lays tiles out in columns 300 pixels apart and rows 250 pixels apart. The number of rows
        /// per column is the panel height divided by the first tile's height. With a 381-pixel
        /// panel and 250-pixel tiles that is one row, so tiles go to x=1, 301, 601.
        /// </summary>
        private void ReOrderPanelControl(PanelEx panel)
        {
            try
            {
                if (panel.Controls.Count == 0)
                {
                    return;
                }

                // If a tile is taller than the panel, yFactor is 0 and never matches the counter,
                // so all tiles stack in one column. A zero tile height throws, and the error is
                // caught and logged.
                int yFactor = panel.Size.Height / panel.Controls[0].Size.Height;
                int x = 1;
                int y = 1;
                int yCount = 1;
                foreach (Control control in panel.Controls)
                {
                    control.Location = new Point(x, y);
                    if (yCount == yFactor)
                    {
                        y = 1;
                        x += 300;
                        yCount = 0;
                    }
                    else
                    {
                        y += 250;
                    }

                    yCount++;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Closing is always allowed.
        /// </summary>
        private void PolyWizardDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                e.Cancel = false;
            }
            catch (Exception exception)
            {
                PrintEventLog(exception, 0, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout. The four wizard pages come in the order form selection,
        /// dimensions, opening editor, information editor. Page change, finish and cancel go to the
        /// wizard1_ handlers, the form's own SizeChanged goes to pbGroundMeasure_SizeChanged, and
        /// KeyPreview lets PolyWizardDlg_KeyUp see keys pressed in child controls. The undo and
        /// redo buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolyWizardDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.wizard = new DevComponents.DotNetBar.Wizard();
            this.wizardPageFormSelection = new DevComponents.DotNetBar.WizardPage();
            this.panelLayout = new DevComponents.DotNetBar.PanelEx();
            this.wizardPageDimensions = new DevComponents.DotNetBar.WizardPage();
            this.panelSizes = new DevComponents.DotNetBar.PanelEx();
            this.pbGroundMeasure = new System.Windows.Forms.PictureBox();
            this.wizardPageOpeningEditor = new DevComponents.DotNetBar.WizardPage();
            this.oanelOpenings = new DevComponents.DotNetBar.PanelEx();
            this.pbOpeningPreview = new System.Windows.Forms.PictureBox();
            this.toolStripOpenings = new System.Windows.Forms.ToolStrip();
            this.toolButtonMouse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolButtonRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.wizardPageInformationEditor = new DevComponents.DotNetBar.WizardPage();
            this.groupPanelInformations = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelDimension = new System.Windows.Forms.Label();
            this.textBoxComponentName = new System.Windows.Forms.TextBox();
            this.labelComponentName = new System.Windows.Forms.Label();
            this.labelMaterialName = new System.Windows.Forms.Label();
            this.pbMaterialPreview = new System.Windows.Forms.PictureBox();
            this.labelMaterial = new System.Windows.Forms.Label();
            this.doubleBoxThickness = new DoubleEdit.DoubleBox();
            this.labelThickness = new System.Windows.Forms.Label();
            this.groupPanel3DPreview = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.view3DControl = new BeaverView3DCrtl.BeaverView3DControl();
            this.groupPanelTypeSelection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbPlate = new System.Windows.Forms.RadioButton();
            this.rbHolzmassiv = new System.Windows.Forms.RadioButton();
            this.rbThreeD = new System.Windows.Forms.RadioButton();
            this.wizard.SuspendLayout();
            this.wizardPageFormSelection.SuspendLayout();
            this.wizardPageDimensions.SuspendLayout();
            this.panelSizes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGroundMeasure)).BeginInit();
            this.wizardPageOpeningEditor.SuspendLayout();
            this.oanelOpenings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpeningPreview)).BeginInit();
            this.toolStripOpenings.SuspendLayout();
            this.wizardPageInformationEditor.SuspendLayout();
            this.groupPanelInformations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaterialPreview)).BeginInit();
            this.groupPanel3DPreview.SuspendLayout();
            this.groupPanelTypeSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.BackButtonTabStop = false;
            this.wizard.BackButtonText = "< Zurück";
            this.wizard.CancelButtonTabStop = false;
            this.wizard.CancelButtonText = "Abbrechen";
            this.wizard.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.FinishButtonTabIndex = 3;
            this.wizard.FinishButtonText = "Fertig";
            this.wizard.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizard.FooterStyle.BackColorGradientAngle = 90;
            this.wizard.FooterStyle.BorderBottomWidth = 1;
            this.wizard.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard.FooterStyle.BorderLeftWidth = 1;
            this.wizard.FooterStyle.BorderRightWidth = 1;
            this.wizard.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizard.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizard.FooterStyle.BorderTopWidth = 1;
            this.wizard.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizard.FormAcceptButton = DevComponents.DotNetBar.eWizardFormAcceptButton.FinishAndNext;
            this.wizard.FormCancelButton = DevComponents.DotNetBar.eWizardFormCancelButton.Cancel;
            this.wizard.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard.HeaderDescriptionIndent = 16;
            this.wizard.HeaderImageVisible = false;
            this.wizard.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.wizard.HeaderStyle.BackColorGradientAngle = 90;
            this.wizard.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizard.HeaderStyle.BorderBottomWidth = 1;
            this.wizard.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizard.HeaderStyle.BorderLeftWidth = 1;
            this.wizard.HeaderStyle.BorderRightWidth = 1;
            this.wizard.HeaderStyle.BorderTopWidth = 1;
            this.wizard.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizard.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizard.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.wizard.HelpButtonVisible = false;
            this.wizard.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.NextButtonText = "Weiter >";
            this.wizard.Size = new System.Drawing.Size(868, 511);
            this.wizard.TabIndex = 0;
            this.wizard.TabStop = false;
            this.wizard.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wizardPageFormSelection,
            this.wizardPageDimensions,
            this.wizardPageOpeningEditor,
            this.wizardPageInformationEditor});
            this.wizard.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_FinishButtonClick);
            this.wizard.CancelButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_CancelButtonClick);
            this.wizard.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizard1_WizardPageChanged);
            // 
            // wizardPageFormSelection
            // 
            this.wizardPageFormSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageFormSelection.AntiAlias = false;
            this.wizardPageFormSelection.Controls.Add(this.panelLayout);
            this.wizardPageFormSelection.Location = new System.Drawing.Point(7, 72);
            this.wizardPageFormSelection.Name = "wizardPageFormSelection";
            this.wizardPageFormSelection.PageDescription = "Wähle deinen gewünschten Grundriss aus!";
            this.wizardPageFormSelection.PageTitle = "Grundriss auswählen";
            this.wizardPageFormSelection.Size = new System.Drawing.Size(854, 381);
            this.wizardPageFormSelection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageFormSelection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageFormSelection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageFormSelection.TabIndex = 7;
            // 
            // panelLayout
            // 
            this.panelLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLayout.AutoScroll = true;
            this.panelLayout.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelLayout.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelLayout.Location = new System.Drawing.Point(0, 0);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.Size = new System.Drawing.Size(854, 381);
            this.panelLayout.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelLayout.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelLayout.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelLayout.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelLayout.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelLayout.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelLayout.Style.GradientAngle = 90;
            this.panelLayout.TabIndex = 0;
            // 
            // wizardPageDimensions
            // 
            this.wizardPageDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageDimensions.AntiAlias = false;
            this.wizardPageDimensions.Controls.Add(this.panelSizes);
            this.wizardPageDimensions.Location = new System.Drawing.Point(7, 72);
            this.wizardPageDimensions.Name = "wizardPageDimensions";
            this.wizardPageDimensions.PageDescription = "Gebe die gewünschten Maße ein!";
            this.wizardPageDimensions.PageTitle = "Maßeingabe";
            this.wizardPageDimensions.Size = new System.Drawing.Size(854, 381);
            this.wizardPageDimensions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDimensions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDimensions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageDimensions.TabIndex = 8;
            // 
            // panelSizes
            // 
            this.panelSizes.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSizes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelSizes.Controls.Add(this.pbGroundMeasure);
            this.panelSizes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSizes.Location = new System.Drawing.Point(0, 0);
            this.panelSizes.Name = "panelSizes";
            this.panelSizes.Size = new System.Drawing.Size(854, 381);
            this.panelSizes.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSizes.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelSizes.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelSizes.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSizes.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelSizes.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelSizes.Style.GradientAngle = 90;
            this.panelSizes.TabIndex = 0;
            // 
            // pbGroundMeasure
            // 
            this.pbGroundMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbGroundMeasure.Location = new System.Drawing.Point(0, 0);
            this.pbGroundMeasure.Name = "pbGroundMeasure";
            this.pbGroundMeasure.Size = new System.Drawing.Size(854, 381);
            this.pbGroundMeasure.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbGroundMeasure.TabIndex = 0;
            this.pbGroundMeasure.TabStop = false;
            // 
            // wizardPageOpeningEditor
            // 
            this.wizardPageOpeningEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageOpeningEditor.Controls.Add(this.oanelOpenings);
            this.wizardPageOpeningEditor.Location = new System.Drawing.Point(7, 72);
            this.wizardPageOpeningEditor.Name = "wizardPageOpeningEditor";
            this.wizardPageOpeningEditor.PageDescription = "Passen Sie das erstellte Polygon an!";
            this.wizardPageOpeningEditor.PageTitle = "Polygon editieren";
            this.wizardPageOpeningEditor.Size = new System.Drawing.Size(854, 381);
            this.wizardPageOpeningEditor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageOpeningEditor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageOpeningEditor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageOpeningEditor.TabIndex = 10;
            // 
            // oanelOpenings
            // 
            this.oanelOpenings.CanvasColor = System.Drawing.SystemColors.Control;
            this.oanelOpenings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.oanelOpenings.Controls.Add(this.pbOpeningPreview);
            this.oanelOpenings.Controls.Add(this.toolStripOpenings);
            this.oanelOpenings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oanelOpenings.Location = new System.Drawing.Point(0, 0);
            this.oanelOpenings.Name = "oanelOpenings";
            this.oanelOpenings.Size = new System.Drawing.Size(854, 381);
            this.oanelOpenings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.oanelOpenings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.oanelOpenings.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.oanelOpenings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.oanelOpenings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.oanelOpenings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.oanelOpenings.Style.GradientAngle = 90;
            this.oanelOpenings.TabIndex = 0;
            // 
            // pbOpeningPreview
            // 
            this.pbOpeningPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbOpeningPreview.Location = new System.Drawing.Point(0, 25);
            this.pbOpeningPreview.Name = "pbOpeningPreview";
            this.pbOpeningPreview.Size = new System.Drawing.Size(854, 356);
            this.pbOpeningPreview.TabIndex = 1;
            this.pbOpeningPreview.TabStop = false;
            this.pbOpeningPreview.SizeChanged += new System.EventHandler(this.pictureBox2_SizeChanged);
            this.pbOpeningPreview.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseClick);
            this.pbOpeningPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbOpeningPreview_MouseDown);
            this.pbOpeningPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox2_MouseMove);
            this.pbOpeningPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbOpeningPreview_MouseUp);
            // 
            // toolStripOpenings
            // 
            this.toolStripOpenings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonMouse,
            this.toolStripSeparator1,
            this.toolButtonUndo,
            this.toolButtonRedo,
            this.toolStripSeparator2});
            this.toolStripOpenings.Location = new System.Drawing.Point(0, 0);
            this.toolStripOpenings.Name = "toolStripOpenings";
            this.toolStripOpenings.Size = new System.Drawing.Size(854, 25);
            this.toolStripOpenings.TabIndex = 0;
            this.toolStripOpenings.Text = "toolStrip1";
            // 
            // toolButtonMouse
            // 
            this.toolButtonMouse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonMouse.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonMouse.Image")));
            this.toolButtonMouse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonMouse.Name = "toolButtonMouse";
            this.toolButtonMouse.Size = new System.Drawing.Size(23, 22);
            this.toolButtonMouse.Text = "Zeiger";
            this.toolButtonMouse.Click += new System.EventHandler(this.ToolBarClickGlobal);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonUndo
            // 
            this.toolButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonUndo.Image = Beaver.Properties.Resources.Undo;
            this.toolButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonUndo.Name = "toolButtonUndo";
            this.toolButtonUndo.Size = new System.Drawing.Size(23, 22);
            this.toolButtonUndo.Tag = "yeet";
            this.toolButtonUndo.Text = "Undo";
            this.toolButtonUndo.Visible = false;
            this.toolButtonUndo.Click += new System.EventHandler(this.toolButtonUndo_Click);
            // 
            // toolButtonRedo
            // 
            this.toolButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonRedo.Image = Beaver.Properties.Resources.Redo;
            this.toolButtonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonRedo.Name = "toolButtonRedo";
            this.toolButtonRedo.Size = new System.Drawing.Size(23, 22);
            this.toolButtonRedo.Tag = "yeet";
            this.toolButtonRedo.Text = "Redo";
            this.toolButtonRedo.Visible = false;
            this.toolButtonRedo.Click += new System.EventHandler(this.toolButtonRedo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // wizardPageInformationEditor
            // 
            this.wizardPageInformationEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wizardPageInformationEditor.AntiAlias = false;
            this.wizardPageInformationEditor.Controls.Add(this.groupPanelInformations);
            this.wizardPageInformationEditor.Controls.Add(this.groupPanel3DPreview);
            this.wizardPageInformationEditor.Controls.Add(this.groupPanelTypeSelection);
            this.wizardPageInformationEditor.Location = new System.Drawing.Point(7, 72);
            this.wizardPageInformationEditor.Name = "wizardPageInformationEditor";
            this.wizardPageInformationEditor.PageDescription = "Geben Sie die letzten notwendigen Informationen ein";
            this.wizardPageInformationEditor.PageTitle = "Informationseingabe";
            this.wizardPageInformationEditor.Size = new System.Drawing.Size(854, 381);
            this.wizardPageInformationEditor.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageInformationEditor.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageInformationEditor.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizardPageInformationEditor.TabIndex = 9;
            // 
            // groupPanelInformations
            // 
            this.groupPanelInformations.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelInformations.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelInformations.Controls.Add(this.labelDimension);
            this.groupPanelInformations.Controls.Add(this.textBoxComponentName);
            this.groupPanelInformations.Controls.Add(this.labelComponentName);
            this.groupPanelInformations.Controls.Add(this.labelMaterialName);
            this.groupPanelInformations.Controls.Add(this.pbMaterialPreview);
            this.groupPanelInformations.Controls.Add(this.labelMaterial);
            this.groupPanelInformations.Controls.Add(this.doubleBoxThickness);
            this.groupPanelInformations.Controls.Add(this.labelThickness);
            this.groupPanelInformations.Location = new System.Drawing.Point(29, 123);
            this.groupPanelInformations.Name = "groupPanelInformations";
            this.groupPanelInformations.Size = new System.Drawing.Size(151, 240);
            this.groupPanelInformations.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelInformations.Style.BackColorGradientAngle = 90;
            this.groupPanelInformations.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelInformations.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInformations.Style.BorderBottomWidth = 1;
            this.groupPanelInformations.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelInformations.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInformations.Style.BorderLeftWidth = 1;
            this.groupPanelInformations.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInformations.Style.BorderRightWidth = 1;
            this.groupPanelInformations.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelInformations.Style.BorderTopWidth = 1;
            this.groupPanelInformations.Style.CornerDiameter = 4;
            this.groupPanelInformations.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelInformations.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelInformations.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelInformations.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelInformations.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelInformations.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelInformations.TabIndex = 5;
            this.groupPanelInformations.Text = "...";
            // 
            // labelDimension
            // 
            this.labelDimension.AutoSize = true;
            this.labelDimension.BackColor = System.Drawing.Color.Transparent;
            this.labelDimension.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelDimension.Location = new System.Drawing.Point(98, 33);
            this.labelDimension.Name = "labelDimension";
            this.labelDimension.Size = new System.Drawing.Size(24, 15);
            this.labelDimension.TabIndex = 8;
            this.labelDimension.Text = "cm";
            // 
            // textBoxComponentName
            // 
            this.textBoxComponentName.Location = new System.Drawing.Point(14, 174);
            this.textBoxComponentName.Name = "textBoxComponentName";
            this.textBoxComponentName.Size = new System.Drawing.Size(115, 20);
            this.textBoxComponentName.TabIndex = 7;
            this.textBoxComponentName.Text = "Platte/Fläche";
            // 
            // labelComponentName
            // 
            this.labelComponentName.AutoSize = true;
            this.labelComponentName.BackColor = System.Drawing.Color.Transparent;
            this.labelComponentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelComponentName.Location = new System.Drawing.Point(11, 155);
            this.labelComponentName.Name = "labelComponentName";
            this.labelComponentName.Size = new System.Drawing.Size(44, 15);
            this.labelComponentName.TabIndex = 6;
            this.labelComponentName.Text = "Name:";
            // 
            // labelMaterialName
            // 
            this.labelMaterialName.AutoSize = true;
            this.labelMaterialName.BackColor = System.Drawing.Color.Transparent;
            this.labelMaterialName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelMaterialName.Location = new System.Drawing.Point(17, 129);
            this.labelMaterialName.Name = "labelMaterialName";
            this.labelMaterialName.Size = new System.Drawing.Size(0, 15);
            this.labelMaterialName.TabIndex = 5;
            // 
            // pbMaterialPreview
            // 
            this.pbMaterialPreview.Location = new System.Drawing.Point(14, 75);
            this.pbMaterialPreview.Name = "pbMaterialPreview";
            this.pbMaterialPreview.Size = new System.Drawing.Size(100, 50);
            this.pbMaterialPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbMaterialPreview.TabIndex = 4;
            this.pbMaterialPreview.TabStop = false;
            this.pbMaterialPreview.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // labelMaterial
            // 
            this.labelMaterial.AutoSize = true;
            this.labelMaterial.BackColor = System.Drawing.Color.Transparent;
            this.labelMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelMaterial.Location = new System.Drawing.Point(11, 57);
            this.labelMaterial.Name = "labelMaterial";
            this.labelMaterial.Size = new System.Drawing.Size(55, 15);
            this.labelMaterial.TabIndex = 3;
            this.labelMaterial.Text = "Material:";
            // 
            // doubleBoxThickness
            // 
            this.doubleBoxThickness.CreateMeasureText = true;
            this.doubleBoxThickness.decimalPlaces = 0;
            this.doubleBoxThickness.dValue = 0D;
            this.doubleBoxThickness.Location = new System.Drawing.Point(14, 30);
            this.doubleBoxThickness.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            this.doubleBoxThickness.Name = "doubleBoxThickness";
            this.doubleBoxThickness.Size = new System.Drawing.Size(82, 20);
            this.doubleBoxThickness.TabIndex = 2;
            this.doubleBoxThickness.Text = "8";
            this.doubleBoxThickness.Leave += new System.EventHandler(this.doubleBox1_Leave);
            // 
            // labelThickness
            // 
            this.labelThickness.AutoSize = true;
            this.labelThickness.BackColor = System.Drawing.Color.Transparent;
            this.labelThickness.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelThickness.Location = new System.Drawing.Point(11, 11);
            this.labelThickness.Name = "labelThickness";
            this.labelThickness.Size = new System.Drawing.Size(41, 15);
            this.labelThickness.TabIndex = 0;
            this.labelThickness.Text = "Dicke:";
            // 
            // groupPanel3DPreview
            // 
            this.groupPanel3DPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel3DPreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel3DPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel3DPreview.Controls.Add(this.view3DControl);
            this.groupPanel3DPreview.Location = new System.Drawing.Point(186, 16);
            this.groupPanel3DPreview.Name = "groupPanel3DPreview";
            this.groupPanel3DPreview.Size = new System.Drawing.Size(664, 347);
            this.groupPanel3DPreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel3DPreview.Style.BackColorGradientAngle = 90;
            this.groupPanel3DPreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel3DPreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3DPreview.Style.BorderBottomWidth = 1;
            this.groupPanel3DPreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel3DPreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3DPreview.Style.BorderLeftWidth = 1;
            this.groupPanel3DPreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3DPreview.Style.BorderRightWidth = 1;
            this.groupPanel3DPreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel3DPreview.Style.BorderTopWidth = 1;
            this.groupPanel3DPreview.Style.CornerDiameter = 4;
            this.groupPanel3DPreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel3DPreview.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel3DPreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel3DPreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel3DPreview.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3DPreview.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel3DPreview.TabIndex = 4;
            this.groupPanel3DPreview.Text = "3D-Ansicht";
            // 
            // view3DControl
            // 
            this.view3DControl.command = null;
            this.view3DControl.displayMode = BeaverDll.eDisplayModes.Shaded;
            this.view3DControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.view3DControl.IsCalledFromDormebex = false;
            this.view3DControl.Location = new System.Drawing.Point(0, 0);
            this.view3DControl.Name = "view3DControl";
            this.view3DControl.objectOrigin = fXYZ1;
            this.view3DControl.ShowContextMenu = true;
            this.view3DControl.Size = new System.Drawing.Size(658, 326);
            this.view3DControl.TabIndex = 0;
            this.view3DControl.visualDirection = visualAngles1;
            this.view3DControl.zoomFactor = 1F;
            // 
            // groupPanelTypeSelection
            // 
            this.groupPanelTypeSelection.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanelTypeSelection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanelTypeSelection.Controls.Add(this.rbPlate);
            this.groupPanelTypeSelection.Controls.Add(this.rbHolzmassiv);
            this.groupPanelTypeSelection.Controls.Add(this.rbThreeD);
            this.groupPanelTypeSelection.Location = new System.Drawing.Point(29, 16);
            this.groupPanelTypeSelection.Name = "groupPanelTypeSelection";
            this.groupPanelTypeSelection.Size = new System.Drawing.Size(151, 101);
            this.groupPanelTypeSelection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanelTypeSelection.Style.BackColorGradientAngle = 90;
            this.groupPanelTypeSelection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanelTypeSelection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTypeSelection.Style.BorderBottomWidth = 1;
            this.groupPanelTypeSelection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanelTypeSelection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTypeSelection.Style.BorderLeftWidth = 1;
            this.groupPanelTypeSelection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTypeSelection.Style.BorderRightWidth = 1;
            this.groupPanelTypeSelection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanelTypeSelection.Style.BorderTopWidth = 1;
            this.groupPanelTypeSelection.Style.CornerDiameter = 4;
            this.groupPanelTypeSelection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanelTypeSelection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanelTypeSelection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanelTypeSelection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanelTypeSelection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelTypeSelection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanelTypeSelection.TabIndex = 3;
            this.groupPanelTypeSelection.Text = "Typauswahl";
            // 
            // rbPlate
            // 
            this.rbPlate.AutoSize = true;
            this.rbPlate.BackColor = System.Drawing.Color.Transparent;
            this.rbPlate.Checked = true;
            this.rbPlate.Location = new System.Drawing.Point(22, 7);
            this.rbPlate.Name = "rbPlate";
            this.rbPlate.Size = new System.Drawing.Size(52, 17);
            this.rbPlate.TabIndex = 2;
            this.rbPlate.TabStop = true;
            this.rbPlate.Text = "Platte";
            this.rbPlate.UseVisualStyleBackColor = false;
            this.rbPlate.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbHolzmassiv
            // 
            this.rbHolzmassiv.AutoSize = true;
            this.rbHolzmassiv.BackColor = System.Drawing.Color.Transparent;
            this.rbHolzmassiv.Location = new System.Drawing.Point(22, 30);
            this.rbHolzmassiv.Name = "rbHolzmassiv";
            this.rbHolzmassiv.Size = new System.Drawing.Size(107, 17);
            this.rbHolzmassiv.TabIndex = 1;
            this.rbHolzmassiv.Text = "Holzmassivfläche";
            this.rbHolzmassiv.UseVisualStyleBackColor = false;
            this.rbHolzmassiv.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbThreeD
            // 
            this.rbThreeD.AutoSize = true;
            this.rbThreeD.BackColor = System.Drawing.Color.Transparent;
            this.rbThreeD.Location = new System.Drawing.Point(22, 53);
            this.rbThreeD.Name = "rbThreeD";
            this.rbThreeD.Size = new System.Drawing.Size(74, 17);
            this.rbThreeD.TabIndex = 0;
            this.rbThreeD.Text = "3D-Fläche";
            this.rbThreeD.UseVisualStyleBackColor = false;
            this.rbThreeD.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // PolyWizardDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 511);
            this.Controls.Add(this.wizard);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 550);
            this.Name = "PolyWizardDlg";
            this.Text = "Polygon Assistent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PolyWizardDlg_FormClosing);
            this.Load += new System.EventHandler(this.PolyWizardDlg_Load);
            this.SizeChanged += new System.EventHandler(this.pbGroundMeasure_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PolyWizardDlg_KeyUp);
            this.wizard.ResumeLayout(false);
            this.wizardPageFormSelection.ResumeLayout(false);
            this.wizardPageDimensions.ResumeLayout(false);
            this.panelSizes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGroundMeasure)).EndInit();
            this.wizardPageOpeningEditor.ResumeLayout(false);
            this.oanelOpenings.ResumeLayout(false);
            this.oanelOpenings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOpeningPreview)).EndInit();
            this.toolStripOpenings.ResumeLayout(false);
            this.toolStripOpenings.PerformLayout();
            this.wizardPageInformationEditor.ResumeLayout(false);
            this.groupPanelInformations.ResumeLayout(false);
            this.groupPanelInformations.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaterialPreview)).EndInit();
            this.groupPanel3DPreview.ResumeLayout(false);
            this.groupPanelTypeSelection.ResumeLayout(false);
            this.groupPanelTypeSelection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion Windows stuff
        #region Functions
        /// <summary>
        /// Reacts only to forward moves between neighbouring pages. Moving forward from the first
        /// page reloads the selected template and resets its measures. Entering the opening editor
        /// resets the openings. Entering the last page builds the preview plate with machine number
        /// 10502.
        /// </summary>
        private void wizard1_WizardPageChanged(object sender, WizardPageChangeEventArgs e)
        {
            ReportEvent("changed page","Changed page from {0} to {1}", e.OldPage.Name, e.NewPage.Name);
            if (e.OldPage == wizardPageFormSelection && e.NewPage == wizardPageDimensions)
            {
                // The template file name comes from the tile chosen on the first page and is
                // resolved under MFilePath.
                IniFile file = new IniFile();
                file.Read(MFilePath + mTargetBox.mIniFile);
                mIniFile = file;
                PrepareSizePage(file);
            }
            else if (e.OldPage == wizardPageOpeningEditor && e.NewPage == wizardPageInformationEditor)
            {
                RedrawPolygon(10502);
            } else if (e.OldPage == wizardPageDimensions && e.NewPage == wizardPageOpeningEditor)
            {
                InitOpeningEditor();
            }
        }
        /// <summary>
        /// Sets DialogResult to OK first. It then records the machine number and thickness for the
        /// checked type: 10502 for plate, 83010 for 3D and 10506 for solid wood.
        /// </summary>
        private void wizard1_FinishButtonClick(object sender, CancelEventArgs e)
        {
            ReportEvent("button press", "Pressed button finish");
            DialogResult = DialogResult.OK;
            if (rbPlate.Checked)
            {
                FinishObject(10502);
            }
            else if (rbThreeD.Checked)
            {
                FinishObject(83010);
            }
            else if (rbHolzmassiv.Checked)
            {
                FinishObject(10506);
            }

            Close();
        }

        private void wizard1_CancelButtonClick(object sender, CancelEventArgs e)
        {
            ReportEvent("button press", "Pressed button cancel");
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The setter also refreshes the material preview image and the label. Assigning MMatName
        /// directly skips both.
        /// </summary>
        public string MatName
        {
            get => MMatName;
            set
            {
                MMatName = value;
                ViewManager.RefreshMaterialPreview(pbMaterialPreview, MMatName);
                pbMaterialPreview.SizeMode = PictureBoxSizeMode.CenterImage;
                this.labelMaterialName.Text = MMatName;
            }
        }

        public string VisuMatName { get; set; }

        /// <summary>
        /// Clears TopMost while the material command runs, so its dialog is not hidden behind this
        /// one, and restores it afterwards. On OK, the label and preview show the short name. When
        /// the visual material is "Glas", the stored name gets a leading "?". The plate is then
        /// rebuilt with the new material.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            ReportEvent("material change", "Initialized material change command");

            TopMost = false;
            CmdInitSetMaterial matCommand = new CmdInitSetMaterial(null, true, MMatName, false);
            if (matCommand.GetDialogResult == DialogResult.OK)
            {
                this.labelMaterialName.Text = matCommand.msMatNameKurz;
                ViewManager.RefreshMaterialPreview(pbMaterialPreview, matCommand.msMatNameKurz);
                if (matCommand.msVisuMat == "Glas")
                {
                    MMatName = matCommand.msMatNameKurz.Insert(0, "?");
                }
                else
                {
                    MMatName = matCommand.msMatNameKurz;
                }

                VisuMatName = matCommand.msVisuMat;

                ReportEvent("material change", "Successfully changed material to " + MMatName);

                RedrawPolygon();
            }

            TopMost = true;
        }

        /// <summary>
        /// Any change of the type radio buttons rebuilds the preview with that type's machine
        /// number.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RedrawPolygon();
        }

        /// <summary>
        /// Leaving the thickness box rebuilds the preview with the new thickness.
        /// </summary>
        private void doubleBox1_Leave(object sender, EventArgs e)
        {
            RedrawPolygon();
        }

        /// <summary>
        /// Builds a fresh NC tree with one plate made from MPolygon and the current thickness, then
        /// merges every opening from the manager into that plate. It sets the material attributes
        /// and shows the result in the 3D view. The plate node id is kept in MLocalPolygonId.
        /// </summary>
        private void RedrawPolygon(int machineNumber)
        {
            MTree?.Dispose();
            MTree = new NCTreeStructW();
            if (mMatrix == null)
            {
                mMatrix = new Matrix43W();
            }

            int platteSinusNodeId = MTree.PLATE_Create(this.textBoxComponentName.Text, MPolygon, machineNumber,
                doubleBoxThickness.dValue,
                mMatrix);
            foreach (Opening opening in mOpeningManager.Openings())
            {
                opening.MergePolygon(MTree, platteSinusNodeId, machineNumber);
            }

            MTree.NODE_SetAsCurrent(platteSinusNodeId);
            MLocalPolygonId = platteSinusNodeId;
            if (MatName != null)
            {
                // The material attribute is set from MatName. VisuMat is set to "Standard" here.
                MTree.NODE_AttribSet("Material", MatName, true);
                MTree.NODE_AttribSet("VisuMat", "Standard", false);
            }

            // For machine number 10506, the node's movement gets 90 as its first coordinate while
            // the read Y and Z are kept.
            if (machineNumber == 10506)
            {
                XYZW coords = MTree.NODE_MovementGet(-1, true);
                MTree.NODE_MovementSet(-1, true, false, 90, coords.GetY(), coords.GetZ());
            }

            // Shows the tree viewed from angles (0, -π/2) and refreshes the orbit.
            view3DControl.ShowNcTree(MTree, null, new VisualAngles(0, -Math.PI / 2), 1);
            view3DControl.Refresh3DOrbit(null, true);

            ReportEvent("redraw polygon", "Successfully recreated polygon (ID: {0}, MachineNumber: {1}, Thickness: {2})", platteSinusNodeId, machineNumber, doubleBoxThickness.dValue);
        }
        public void FinishObject(int machineNumber)
        {
            this.MMachineNumber = machineNumber;
            this.MThickness = doubleBoxThickness.dValue;
        }
        /// <summary>
        /// Uses the machine number of the checked radio button. If none is checked, nothing is
        /// rebuilt.
        /// </summary>
        private void RedrawPolygon()
        {
            if (rbPlate.Checked)
            {
                RedrawPolygon(10502);
            }
            else if (rbThreeD.Checked)
            {
                RedrawPolygon(83010);
            }
            else if (rbHolzmassiv.Checked)
            {
                RedrawPolygon(10506);
            }
        }
        #endregion Functions
        #region OpeningEditor
        /// <summary>
        /// Fits the factor to the opening preview and rebuilds the template buttons. It then hands
        /// MPolygon's edges to the manager and clears its openings, so openings do not survive a
        /// return to an earlier page.
        /// </summary>
        private void InitOpeningEditor()
        {
            ReportEvent("initialized", "Initialized opening editor");

            RecalcFactor(pbOpeningPreview);

            // Keeps the five designer items (pointer, separator, undo, redo, separator) and
            // removes the template buttons added on an earlier visit, so re-entering the page does
            // not duplicate them.
            while (toolStripOpenings.Items.Count >= 6)
            {
                toolStripOpenings.Items.RemoveAt(5);
            }

            foreach (Template template in mOpeningManager.Templates())
            {
                // Each template button carries its Template in Tag. The pointer button has no Tag,
                // and SelectMouse relies on that.
                ToolStripButton butt = new ToolStripButton()
                {
                    Name = template.Name(), Image = template.Preview(null),
                    ToolTipText = template.Name(), Tag = template, Text = template.Name(),
                    DisplayStyle = ToolStripItemDisplayStyle.Image
                };
                butt.Click += ToolBarClickGlobal;
                toolStripOpenings.Items.Add(butt);

                ReportEvent("Initialized Template", "Initialized opening template ({0})", template.Name());
            }

            pbOpeningPreview.Controls.Clear();
            mOpeningManager.Edges(MPolygon);
            mOpeningManager.Clear();
        }

        /// <summary>
        /// Every toolbar button, the pointer included, is routed to the OpeningManager together
        /// with the strip and the preview box.
        /// </summary>
        private void ToolBarClickGlobal(object sender, EventArgs args)
        {
            mOpeningManager.ToolBarClick(sender, toolStripOpenings, pbOpeningPreview);
        }

        /// <summary>
        /// Removes the preview's child controls and checks only buttons without a Tag, which is the
        /// pointer. Separators are not ToolStripButtons, and the undo and redo buttons carry a Tag,
        /// so those stay unchecked.
        /// </summary>
        private void SelectMouse()
        {
            pbOpeningPreview.Controls.Clear();
            foreach (object item in toolStripOpenings.Items)
            {
                if (item is ToolStripButton butt)
                {
                    butt.Checked = butt.Tag == null;
                }
            }
        }

        /// <summary>
        /// The manager returns true when the click completes its tool action, and the toolbar then
        /// switches back to the pointer.
        /// </summary>
        private void pictureBox2_MouseClick(object sender, MouseEventArgs e)
        {
            if (mOpeningManager.MouseClick(e, MPolygon, pbOpeningPreview))
            {
                SelectMouse();
            }
        }
        private void pictureBox2_MouseMove(object sender, MouseEventArgs e)
        {
            mOpeningManager.MouseMove(e, e.Location, MPolygon, pbOpeningPreview);
        }

        private void FactorChange_Event(object sender, FactorEventArgs e)
        {
            ReportEvent("factor changed", "Factor changed! (Factor: {0})", e.Factor);
        }
        /// <summary>
        /// Passes a zero offset together with the polygon and the preview box whenever the preview
        /// box is resized.
        /// </summary>
        private void pictureBox2_SizeChanged(object sender, EventArgs e)
        {
            mOpeningManager.SizeChanged(new PointF(0,0), MPolygon, pbOpeningPreview);
        }

        /// <summary>
        /// Moves the newest entry from the undo stack to the redo stack and logs its type name. An
        /// empty stack does nothing.
        /// </summary>
        private void toolButtonUndo_Click(object sender, EventArgs e)
        {
            if (mUndoStack.Count == 0)
            {
                return;
            }

            IUndoAndRedoObject obj = mUndoStack.Pop();
            ReportEvent("undo", "Undid action " + obj.GetType().Name);
            mRedoStack.Push(obj);
        }

        /// <summary>
        /// The reverse of undo: moves the newest redo entry back onto the undo stack.
        /// </summary>
        private void toolButtonRedo_Click(object sender, EventArgs e)
        {
            if (mRedoStack.Count == 0)
            {
                return;
            }

            IUndoAndRedoObject obj = mRedoStack.Pop();
            ReportEvent("redo", "Redid action " + obj.GetType().Name);
            mUndoStack.Push(obj);
        }

        #endregion OpeningEditor

        #region Keyboard

        /// <summary>
        /// Lets the OpeningManager handle the key first, and a true result returns to the pointer
        /// tool. Delete is logged. Ctrl+J and Ctrl+H each record a key entry followed by a
        /// force-save entry.
        /// </summary>
        private void PolyWizardDlg_KeyUp(object sender, KeyEventArgs e)
        {
            if (mOpeningManager.KeyDown(sender, e))
            {
                SelectMouse();
            }

            if (e.KeyCode == Keys.Delete)
            {
                ReportEvent("key up", "Pressed delete key {0} (Strg: {1}, Shift: {2})", e.KeyCode, e.Control, e.Shift);
            }

            switch (e.KeyCode)
            {
                case Keys.J:
                {
                    if (e.Control)
                    {
                        ReportEvent("key up", "Pressed log save key {0} (Strg: {1}, Shift: {2})", e.KeyCode, e.Control, e.Shift);
                        ReportEvent("force save", "Force saved log file with limit to 1 minute");
                    }
                    break;
                }
                case Keys.H:
                {
                    if (e.Control)
                    {
                        ReportEvent("key up", "Pressed log save key {0} (Strg: {1}, Shift: {2})", e.KeyCode, e.Control, e.Shift);
                        ReportEvent("force save", "Force saved log file");
                    }
                    break;
                }
            }
        }

        #endregion Keyboard

        private void pbOpeningPreview_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void pbOpeningPreview_MouseUp(object sender, MouseEventArgs e)
        {
        }

        
        #region EventLoging

        /// <summary>
        /// Records one log entry with the current time. String.Format runs only when values are
        /// given, so messages with braces and no values stay verbatim. A format error is swallowed
        /// and the entry is dropped.
        /// </summary>
        public void ReportEvent(string action, string message, params object[] values)
        {
            try
            {
                string eventMessage = message;
                if (values.Length > 0)
                {
                    eventMessage = String.Format(message, values);
                }
                Event evt = new Event { Message = eventMessage, Timestamp = DateTime.Now, Action = action };
                mEventLogStack.Push(evt);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the log writer and either hands it to a BeaverTask or runs it at once. When
        /// minutes is 0, all buffered events are written. If the work throws on the synchronous
        /// path, crash.log is created (replacing any earlier one) with the time and message.
        /// </summary>
        public void PrintEventLog(Exception exception = null, long minutes = 0 /*0 = everything*/, bool async = true)
        {
            try
            {
                if (async)
                {
                    new BeaverTask<object>(CreateEventLog(minutes, exception));
                }
                else
                {
                    CreateEventLog(minutes, exception).Invoke();
                }
            }
            catch (Exception exp)
            {
                using (FileStream fs = File.Create(MFilePath + "crash.log"))
                {
                    byte[] title = new UTF8Encoding(true).GetBytes("Failed to write full log " + DateTime.Now.ToString("g") + "\n\n" + exp.Message);
                    fs.Write(title, 0, title.Length);
                    fs.Flush();
                }
            }
        }

        /// <summary>
        /// Downloads text from a web service and returns the first capture group of regex, or an
        /// empty string when nothing matches. Any failure returns the exception message instead, so
        /// the log still has text to frame.
        /// </summary>
        private string Joke(string regex)
        {
            try
            {
                var request = WebRequest.Create("https://api.chucknorris.io/jokes/random");
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    return Regex.Match(new StreamReader(stream).ReadToEnd(), regex).Groups[1].Value;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Builds the log lines. The header covers the time window, the events follow oldest first,
        /// then a framed text block, the current stack trace and, when given, the exception
        /// details.
        /// </summary>
        private List<string> GenerateLogContentsTask(long minutes = 0 /*0 = everything*/, Exception occuredException = null)
        {
            List<string> log = new List<string>();

            // Frame 1 is the method that called this one. Its line number is 0 when no debug
            // symbols are available.
            int callLine = new StackTrace().GetFrame(1).GetFileLineNumber();
            // A positive minutes value keeps only events newer than now minus that many minutes.
            bool writeEvent = minutes > 0;
            DateTime timestamp = DateTime.Now;
            if (writeEvent)
            {
                timestamp -= TimeSpan.FromMinutes(minutes);
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            Stack<Event> revStack = new Stack<Event>();

            // Popping the newest-first buffer onto revStack reverses it, so enumerating revStack
            // gives the oldest entry first. This also empties the buffer, so a later log contains
            // only newer events.
            while (mEventLogStack.Count > 0)
            {
                revStack.Push(mEventLogStack.Pop());
            }
            log.Add("DEBUG EVENT LOG | PolyWizard | " + (writeEvent ? (timestamp.ToString("f") + " - ") : "") + DateTime.Now.ToString("f") + "\n\n");
            foreach (Event evt in revStack)
            {
                if (writeEvent && evt.Timestamp < timestamp)
                {
                    continue;
                }

                log.Add("[" + evt.Action.ToUpper() + " @ " + evt.Timestamp.ToString("T") + "] " +
                        evt.Message);
            }

            string joke = Joke("\"value\":\"(.*?)\"");
            string rulerString = "";
            // Builds a ruler of alternating "-=" cut to the text length and extended so it always
            // ends in '-'. Length 5 gives "-=-=-", and length 4 gives "-=-=", which becomes
            // "-=-=-".
            for (int i = 0; i < joke.Length; i++)
            {
                rulerString += "-=";
            }

            rulerString = rulerString.Substring(0, joke.Length);
            if (rulerString[joke.Length - 1] == '=')
            {
                rulerString += "-";
            }

            string exceptionString = "\n\n" + rulerString + "\n";
            exceptionString += "STACK TRACE\n";
            exceptionString += Environment.StackTrace;
            exceptionString += "\n" + rulerString + "\n\n";
            // The exception block adds the failing method, the caller line found above, the
            // exception type and message, and its own stack trace.
            if (occuredException != null)
            {
                exceptionString += "\n" + rulerString + "\n";
                exceptionString += "EXCEPTION (Method: " + occuredException.TargetSite.Name + ", Line: " + callLine +
                                   ", Type: " + occuredException.GetType().Name + ")\n";
                exceptionString += occuredException.Message + "\n";
                exceptionString += rulerString + "\n";
                exceptionString += occuredException.StackTrace + "\n";
                exceptionString += rulerString + "\n";
            }
            stopwatch.Stop();
            log.Add("\n\n" + rulerString + "\n" + joke + "\n" + rulerString + "\n" + exceptionString + "\nLog print took " + stopwatch.ElapsedMilliseconds + "ms");
            return log;
        }

        /// <summary>
        /// Returns the log write as deferred work, so PrintEventLog can run it either synchronously
        /// or as a task.
        /// </summary>
        private Callable<object> CreateEventLog(long minutes = 0 /*0 = everything*/, Exception occuredException = null)
        {
            return new Callable<object>(() =>
            {
                bool writeEvent = minutes > 0;

                DateTime timestamp = DateTime.Now;
                if (writeEvent)
                {
                    timestamp -= TimeSpan.FromMinutes(minutes);
                }

                // The folder is named with the long date pattern of the current culture. Cutting
                // the last two characters removes the trailing separator before the existence
                // check.
                string folder = MFilePath + "logs\\\\" + DateTime.Now.ToString("D") + "\\\\";
                if (Directory.Exists(folder.Substring(0, folder.Length - 2)) == false)
                {
                    Directory.CreateDirectory(folder.Substring(0, folder.Length - 2));
                }

                // File names use hours and minutes, with the window start first when minutes is
                // positive. A second log in the same minute replaces the first, because
                // File.Create truncates.
                string title = (writeEvent ? (timestamp.ToString("HH-mm") + " - ") : "") + DateTime.Now.ToString("HH-mm");
                List<string> log = GenerateLogContentsTask(minutes, occuredException);
                using (FileStream fs = File.Create(folder + title + ".log"))
                {
                    foreach (string line in log)
                    {
                        byte[] bytes = new UTF8Encoding(true).GetBytes(line + "\n");
                        fs.Write(bytes, 0, bytes.Length);
                    }

                    fs.Flush();
                }

                return null;
            });
        }

        #endregion EventLoging
        /// <summary>
        /// Carries the new scale factor from the MFactor setter to FactorChangedEvent handlers.
        /// </summary>
        public class FactorEventArgs : EventArgs
        {
            public double Factor { get; set; }
        }

        /// <summary>
        /// One log entry: the action tag, the message and when it was recorded.
        /// </summary>
        public class Event
        {
            public string Message { get; set; }
            public DateTime Timestamp { get; set; }
            public string Action { get; set; }
        }
    }
}

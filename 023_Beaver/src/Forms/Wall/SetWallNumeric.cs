/*
 * Lets the user enter walls one after another as numbers and shows each as a live preview through
 * the wall-insert command held in cmd. The command's start point mPoint1 comes from the start
 * boxes. Its end point mPoint2 comes from one of two sources: when cBoxPolar is unchecked, it is
 * computed from the length and angle; when cBoxPolar is checked, it is typed directly into the
 * length and angle boxes as end X and end Y. Any change of a value or placement side rebuilds the
 * preview via CreatePreviewWall. The next-wall button commits the wall to the grid and the
 * command, then moves the start boxes to the committed end point. The delete button takes the last
 * wall back off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeaverDll.Common;
using System.Runtime.CompilerServices;
using ZalriRio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms.Wall
{
    public class SetWallNumeric : BeaverBaseForm
    {
        /// <summary>
        /// Reference edge last sent to the command's preview, in coordinates scaled by 0.01.
        /// </summary>
        public EqRay mRefEdge;
        /// <summary>
        /// Height, length and angle of the wall being entered; the angle is in degrees, as
        /// CreatePreviewWall uses it. With the defaults and an angle of 0, the first preview is 100
        /// long along +X.
        /// </summary>
        private double mdHeight = 200.0;
        private double mdLenght = 100.0;
        private double mdAngle;
        /// <summary>
        /// Number of walls committed on this form; Delete and the delete button act only while it
        /// is above zero.
        /// </summary>
        public int counter;
        private Commands.Wall.CmdInsertWallNumeric cmd;
        /// <summary>
        /// Static, so a wall name entered here is kept for the next time the form is opened.
        /// </summary>
        private static string msName = "";
        private Label lblHeight;
        private DoubleEdit.DoubleBox doubleBoxHeight;
        private Label lblAngle;
        private Label lblLength;
        private DoubleEdit.DoubleBox boxLenght;
        private DoubleEdit.DoubleBox doubleBoxAngle;
        private Label label1;
        private TextBox tBoxName;
        private Label lblStartY;
        private Label lblStartX;
        private DoubleEdit.DoubleBox dBoxStartY;
        private GroupPanel grpWand;
        private GroupPanel gBoxWallData;
        private CheckBoxX cBoxPolar;
        private GroupPanel groupBoxChangeReferencePoints;
        private ButtonX buChangeEdge;
        private ButtonX buChangeEndPoint;
        private ButtonX buChangeStartpoint;
        private ButtonX btnNextWall;
        private ButtonX btnDelLastWall;
        private ZalriRioForm listWall;
        private DoubleEdit.DoubleBox dBoxStartX;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The command must be passed in: nearly every handler reads or writes its points and
        /// placement positions.
        /// </summary>
        public SetWallNumeric(Commands.Wall.CmdInsertWallNumeric WallNummeric)
        {
            this.InitializeComponent();
            this.cmd = WallNummeric;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Length, angle, height and name are wired to Leave, so they take effect when focus leaves
        /// the box rather than on each keystroke; the start boxes react to TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SetWallNumeric));
            this.lblStartY = new Label();
            this.lblStartX = new Label();
            this.dBoxStartY = new DoubleEdit.DoubleBox();
            this.label1 = new Label();
            this.tBoxName = new TextBox();
            this.lblHeight = new Label();
            this.doubleBoxHeight = new DoubleEdit.DoubleBox();
            this.lblAngle = new Label();
            this.lblLength = new Label();
            this.boxLenght = new DoubleEdit.DoubleBox();
            this.doubleBoxAngle = new DoubleEdit.DoubleBox();
            this.grpWand = new GroupPanel();
            this.listWall = new ZalriRioForm();
            this.gBoxWallData = new GroupPanel();
            this.cBoxPolar = new CheckBoxX();
            this.dBoxStartX = new DoubleEdit.DoubleBox();
            this.groupBoxChangeReferencePoints = new GroupPanel();
            this.buChangeEdge = new ButtonX();
            this.buChangeEndPoint = new ButtonX();
            this.buChangeStartpoint = new ButtonX();
            this.btnNextWall = new ButtonX();
            this.btnDelLastWall = new ButtonX();
            this.grpWand.SuspendLayout();
            this.gBoxWallData.SuspendLayout();
            this.groupBoxChangeReferencePoints.SuspendLayout();
            this.SuspendLayout();
            this.lblStartY.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.lblStartY, "lblStartY");
            this.lblStartY.Name = "lblStartY";
            this.lblStartX.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.lblStartX, "lblStartX");
            this.lblStartX.Name = "lblStartX";
            this.dBoxStartY.decimalPlaces = 0;
            this.dBoxStartY.dValue = 0.0;
            componentResourceManager.ApplyResources(this.dBoxStartY, "dBoxStartY");
            this.dBoxStartY.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dBoxStartY.Name = "dBoxStartY";
            this.dBoxStartY.TextChanged += new EventHandler(this.dBoxStartY_TextChanged);
            this.label1.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            componentResourceManager.ApplyResources(this.tBoxName, "tBoxName");
            this.tBoxName.Name = "tBoxName";
            this.tBoxName.Leave += new EventHandler(this.tBoxName_TextChanged);
            this.lblHeight.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.Name = "lblHeight";
            this.doubleBoxHeight.decimalPlaces = 0;
            this.doubleBoxHeight.dValue = 0.0;
            componentResourceManager.ApplyResources(this.doubleBoxHeight, "doubleBoxHeight");
            this.doubleBoxHeight.MeasureTyp = DoubleEdit.eMeasureTyp.tripleLength;
            this.doubleBoxHeight.Name = "doubleBoxHeight";
            this.doubleBoxHeight.Leave += new EventHandler(this.doubleBoxHeight_TextChanged);
            this.lblAngle.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.lblAngle, "lblAngle");
            this.lblAngle.Name = "lblAngle";
            this.lblLength.BackColor = Color.Transparent;
            componentResourceManager.ApplyResources(this.lblLength, "lblLength");
            this.lblLength.Name = "lblLength";
            this.boxLenght.decimalPlaces = 0;
            this.boxLenght.dValue = 0.0;
            componentResourceManager.ApplyResources(this.boxLenght, "boxLenght");
            this.boxLenght.MeasureTyp = DoubleEdit.eMeasureTyp.tripleLength;
            this.boxLenght.Name = "boxLenght";
            this.boxLenght.Leave += new EventHandler(this.boxLenght_TextChanged);
            this.doubleBoxAngle.decimalPlaces = 0;
            this.doubleBoxAngle.dValue = 0.0;
            componentResourceManager.ApplyResources(this.doubleBoxAngle, "doubleBoxAngle");
            this.doubleBoxAngle.MeasureTyp = DoubleEdit.eMeasureTyp.Degree;
            this.doubleBoxAngle.Name = "doubleBoxAngle";
            this.doubleBoxAngle.Leave += new EventHandler(this.doubleBoxAngle_TextChanged);
            this.grpWand.CanvasColor = SystemColors.Control;
            this.grpWand.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.grpWand.Controls.Add((Control)this.listWall);
            componentResourceManager.ApplyResources(this.grpWand, "grpWand");
            this.grpWand.Name = "grpWand";
            this.grpWand.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grpWand.Style.BackColorGradientAngle = 90;
            this.grpWand.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grpWand.Style.BorderBottom = eStyleBorderType.Solid;
            this.grpWand.Style.BorderBottomWidth = 1;
            this.grpWand.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grpWand.Style.BorderLeft = eStyleBorderType.Solid;
            this.grpWand.Style.BorderLeftWidth = 1;
            this.grpWand.Style.BorderRight = eStyleBorderType.Solid;
            this.grpWand.Style.BorderRightWidth = 1;
            this.grpWand.Style.BorderTop = eStyleBorderType.Solid;
            this.grpWand.Style.BorderTopWidth = 1;
            this.grpWand.Style.CornerDiameter = 4;
            this.grpWand.Style.CornerType = eCornerType.Rounded;
            this.grpWand.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grpWand.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grpWand.StyleMouseDown.CornerType = eCornerType.Square;
            this.grpWand.StyleMouseOver.CornerType = eCornerType.Square;
            componentResourceManager.ApplyResources(this.listWall, "listWall");
            this.listWall.Name = "listWall";
            this.gBoxWallData.CanvasColor = SystemColors.Control;
            this.gBoxWallData.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.gBoxWallData.Controls.Add((Control)this.cBoxPolar);
            this.gBoxWallData.Controls.Add((Control)this.label1);
            this.gBoxWallData.Controls.Add((Control)this.tBoxName);
            this.gBoxWallData.Controls.Add((Control)this.lblStartY);
            this.gBoxWallData.Controls.Add((Control)this.lblStartX);
            this.gBoxWallData.Controls.Add((Control)this.doubleBoxAngle);
            this.gBoxWallData.Controls.Add((Control)this.dBoxStartX);
            this.gBoxWallData.Controls.Add((Control)this.boxLenght);
            this.gBoxWallData.Controls.Add((Control)this.dBoxStartY);
            this.gBoxWallData.Controls.Add((Control)this.lblLength);
            this.gBoxWallData.Controls.Add((Control)this.lblAngle);
            this.gBoxWallData.Controls.Add((Control)this.doubleBoxHeight);
            this.gBoxWallData.Controls.Add((Control)this.lblHeight);
            componentResourceManager.ApplyResources(this.gBoxWallData, "gBoxWallData");
            this.gBoxWallData.Name = "gBoxWallData";
            this.gBoxWallData.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.gBoxWallData.Style.BackColorGradientAngle = 90;
            this.gBoxWallData.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.gBoxWallData.Style.BorderBottom = eStyleBorderType.Solid;
            this.gBoxWallData.Style.BorderBottomWidth = 1;
            this.gBoxWallData.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.gBoxWallData.Style.BorderLeft = eStyleBorderType.Solid;
            this.gBoxWallData.Style.BorderLeftWidth = 1;
            this.gBoxWallData.Style.BorderRight = eStyleBorderType.Solid;
            this.gBoxWallData.Style.BorderRightWidth = 1;
            this.gBoxWallData.Style.BorderTop = eStyleBorderType.Solid;
            this.gBoxWallData.Style.BorderTopWidth = 1;
            this.gBoxWallData.Style.CornerDiameter = 4;
            this.gBoxWallData.Style.CornerType = eCornerType.Rounded;
            this.gBoxWallData.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.gBoxWallData.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.gBoxWallData.StyleMouseDown.CornerType = eCornerType.Square;
            this.gBoxWallData.StyleMouseOver.CornerType = eCornerType.Square;
            this.cBoxPolar.BackColor = Color.Transparent;
            this.cBoxPolar.BackgroundStyle.CornerType = eCornerType.Square;
            componentResourceManager.ApplyResources(this.cBoxPolar, "cBoxPolar");
            this.cBoxPolar.Name = "cBoxPolar";
            this.cBoxPolar.CheckedChanged += new EventHandler(this.cBoxPolar_CheckedChanged);
            this.dBoxStartX.decimalPlaces = 0;
            this.dBoxStartX.dValue = 0.0;
            componentResourceManager.ApplyResources(this.dBoxStartX, "dBoxStartX");
            this.dBoxStartX.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dBoxStartX.Name = "dBoxStartX";
            this.dBoxStartX.TextChanged += new EventHandler(this.dBoxStartX_TextChanged);
            this.groupBoxChangeReferencePoints.CanvasColor = SystemColors.Control;
            this.groupBoxChangeReferencePoints.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxChangeReferencePoints.Controls.Add((Control)this.buChangeEdge);
            this.groupBoxChangeReferencePoints.Controls.Add((Control)this.buChangeEndPoint);
            this.groupBoxChangeReferencePoints.Controls.Add((Control)this.buChangeStartpoint);
            componentResourceManager.ApplyResources(this.groupBoxChangeReferencePoints, "groupBoxChangeReferencePoints");
            this.groupBoxChangeReferencePoints.Name = "groupBoxChangeReferencePoints";
            this.groupBoxChangeReferencePoints.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupBoxChangeReferencePoints.Style.BackColorGradientAngle = 90;
            this.groupBoxChangeReferencePoints.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupBoxChangeReferencePoints.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupBoxChangeReferencePoints.Style.BorderBottomWidth = 1;
            this.groupBoxChangeReferencePoints.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupBoxChangeReferencePoints.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupBoxChangeReferencePoints.Style.BorderLeftWidth = 1;
            this.groupBoxChangeReferencePoints.Style.BorderRight = eStyleBorderType.Solid;
            this.groupBoxChangeReferencePoints.Style.BorderRightWidth = 1;
            this.groupBoxChangeReferencePoints.Style.BorderTop = eStyleBorderType.Solid;
            this.groupBoxChangeReferencePoints.Style.BorderTopWidth = 1;
            this.groupBoxChangeReferencePoints.Style.CornerDiameter = 4;
            this.groupBoxChangeReferencePoints.Style.CornerType = eCornerType.Rounded;
            this.groupBoxChangeReferencePoints.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupBoxChangeReferencePoints.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupBoxChangeReferencePoints.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupBoxChangeReferencePoints.StyleMouseOver.CornerType = eCornerType.Square;
            this.buChangeEdge.AccessibleRole = AccessibleRole.PushButton;
            this.buChangeEdge.ColorTable = eButtonColor.BlueWithBackground;
            componentResourceManager.ApplyResources(this.buChangeEdge, "buChangeEdge");
            this.buChangeEdge.Name = "buChangeEdge";
            this.buChangeEdge.Click += new EventHandler(this.buChangeEdge_Click);
            this.buChangeEndPoint.AccessibleRole = AccessibleRole.PushButton;
            this.buChangeEndPoint.ColorTable = eButtonColor.BlueWithBackground;
            componentResourceManager.ApplyResources(this.buChangeEndPoint, "buChangeEndPoint");
            this.buChangeEndPoint.Name = "buChangeEndPoint";
            this.buChangeEndPoint.Click += new EventHandler(this.buChangeEndPoint_Click);
            this.buChangeStartpoint.AccessibleRole = AccessibleRole.PushButton;
            this.buChangeStartpoint.ColorTable = eButtonColor.BlueWithBackground;
            componentResourceManager.ApplyResources(this.buChangeStartpoint, "buChangeStartpoint");
            this.buChangeStartpoint.Name = "buChangeStartpoint";
            this.buChangeStartpoint.Click += new EventHandler(this.buChangeStartpoint_Click);
            this.btnNextWall.AccessibleRole = AccessibleRole.PushButton;
            this.btnNextWall.ColorTable = eButtonColor.BlueWithBackground;
            componentResourceManager.ApplyResources(this.btnNextWall, "btnNextWall");
            this.btnNextWall.Name = "btnNextWall";
            this.btnNextWall.Click += new EventHandler(this.btnNextWall_Click);
            this.btnDelLastWall.AccessibleRole = AccessibleRole.PushButton;
            this.btnDelLastWall.ColorTable = eButtonColor.BlueWithBackground;
            componentResourceManager.ApplyResources(this.btnDelLastWall, "btnDelLastWall");
            this.btnDelLastWall.Name = "btnDelLastWall";
            this.btnDelLastWall.Click += new EventHandler(this.btnDelLastWall_Click);
            componentResourceManager.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add((Control)this.btnDelLastWall);
            this.Controls.Add((Control)this.btnNextWall);
            this.Controls.Add((Control)this.groupBoxChangeReferencePoints);
            this.Controls.Add((Control)this.gBoxWallData);
            this.Controls.Add((Control)this.grpWand);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetWallNumeric";
            this.Load += new EventHandler(this.SetWallNumeric_Load);
            this.KeyDown += new KeyEventHandler(this.WallNum_KeyDown);
            this.Controls.SetChildIndex((Control)this.grpWand, 0);
            this.Controls.SetChildIndex((Control)this.gBoxWallData, 0);
            this.Controls.SetChildIndex((Control)this.groupBoxChangeReferencePoints, 0);
            this.Controls.SetChildIndex((Control)this.btnNextWall, 0);
            this.Controls.SetChildIndex((Control)this.btnDelLastWall, 0);
            this.grpWand.ResumeLayout(false);
            this.gBoxWallData.ResumeLayout(false);
            this.gBoxWallData.PerformLayout();
            this.groupBoxChangeReferencePoints.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The default wall height is read before FillTheBoxes, so the height box shows it. The
        /// grid columns must exist before any row is inserted. The standard buttons that
        /// InitializeComponent made visible are hidden again here.
        /// </summary>
        private void SetWallNumeric_Load(object sender, EventArgs e)
        {
            if ((WallPropertiesDlg.mDefaultWall != null))
                this.mdHeight = WallPropertiesDlg.mDefaultWall.WallHight;
            this.initWallGrid();
            this.FillTheBoxes();
            SetWallNumeric.msName = this.tBoxName.Text;
            this.buttonFromStandardVisible = false;
            this.buttonStandardVisible = false;
            this.CreatePreviewWall();
        }

        public double WallHeight
        {
            get
            {
                return this.mdHeight;
            }
        }

        /// <summary>
        /// Returns the static name, so it reflects the last name committed or left in the name box
        /// in any instance.
        /// </summary>
        public string WallName
        {
            get
            {
                return msName;
            }
        }

        private void initWallGrid()
        {
            // Without a string manager no columns are added, and later rows have nowhere to go.
            BeaverRes.StringManager strMan = this.cmd.Mdi.StrMan;
            if ((strMan != null))
            {
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("NR"), "ColumnNr", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("StartX"), "ColumnStartX", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("StartY"), "ColumnStartY", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("EndX"), "ColumnEndX", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("EndY"), "ColumnEndY", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("Laenge"), "ColumnLenght", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("Angles"), "ColumnAngle", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("Hoehe"), "ColumnHeight", "");
                this.listWall.AddNewColumnToGrid(strMan.FindStringByKey("Breite"), "ColumnWidth", "");
            }
        }

        /// <summary>
        /// Uses the remembered name when there is one, otherwise the default wall name from the
        /// string manager.
        /// </summary>
        private void FillTheBoxes()
        {
            if (SetWallNumeric.msName.Length > 0)
                this.tBoxName.Text = SetWallNumeric.msName;
            else
                this.tBoxName.Text = this.cmd.Mdi.StrMan.genRL.Wand;
            this.dBoxStartX.dValue = this.cmd.mPoint1.X;
            this.dBoxStartY.dValue = this.cmd.mPoint1.Y;
            this.doubleBoxAngle.dValue = this.mdAngle;
            this.doubleBoxHeight.dValue = this.mdHeight;
            this.boxLenght.dValue = this.mdLenght;
        }

        private void CreatePreviewWall()
        {
            this.CreatePreviewWall(true);
        }

        /// <summary>
        /// When cBoxPolar is unchecked, mPoint2 is derived from mdLenght and mdAngle. When it is
        /// checked, mPoint2 was already set by the box handlers and is left alone. Passing false
        /// only updates mPoint2.
        /// </summary>
        private void CreatePreviewWall(bool bShowWall)
        {
            try
            {
                double num1 = 0.0;
                double num2 = 0.0;
                // The 0.01 here and the 100 below cancel out. For example, angle 90 and length 100
                // give (0, 1) times 100, so mPoint2 = mPoint1 + (0, 100).
                num1 = Math.Cos(this.mdAngle * 3.141592653589793 / 180.0) * this.mdLenght * 0.01;
                num2 = Math.Sin(this.mdAngle * 3.141592653589793 / 180.0) * this.mdLenght * 0.01;
                if (!this.cBoxPolar.Checked)
                    this.cmd.mPoint2 = this.cmd.mPoint1 + new VecXYZ(num1, num2, 0.0) * 100.0;
                if (!bShowWall)
                    return;
                // The preview edge uses points scaled by 0.01: a start of (200, 0) becomes (2, 0).
                this.mRefEdge = new EqRay(true, this.cmd.mPoint1 * 0.01, this.cmd.mPoint2 * 0.01);
                this.cmd.ShowPreviewWall(this.mRefEdge, Commands.Wall.CmdHowInsertWallBase.mDefaultRot);
                this.cmd.showPreview(false);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void boxLenght_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.boxLenght.bValueOK)
                    return;
                // Unchecked, the box holds a length. Checked, it holds the end X: mPoint2 is set
                // directly and length and angle are recomputed from the two points.
                if (!this.cBoxPolar.Checked)
                {
                    this.TabIndex = 0;
                    this.mdLenght = this.boxLenght.dValue;
                }
                else
                {
                    this.cmd.mPoint2.X = this.boxLenght.dValue;
                    this.GetAngleOrLength();
                }
                this.CreatePreviewWall();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Mirrors the length handler: the box holds an angle when cBoxPolar is unchecked and the
        /// end Y when it is checked.
        /// </summary>
        private void doubleBoxAngle_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.doubleBoxAngle.bValueOK)
                    return;
                if (!this.cBoxPolar.Checked)
                    this.mdAngle = this.doubleBoxAngle.dValue;
                else
                {
                    this.cmd.mPoint2.Y = this.doubleBoxAngle.dValue;
                    this.GetAngleOrLength();
                }
                this.CreatePreviewWall();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Invalid input shows a message and nothing is committed. Focus always returns to the
        /// length box afterwards, so the next value can be typed straight away.
        /// </summary>
        private void btnNextWall_Click(object sender, EventArgs e)
        {
            try
            {
                if ((object)this.cmd.mPoint2 != null)
                {
                    if (this.controleBoxes())
                    {
                        this.boxLenght.Text = this.boxLenght.dValue.ToString();
                        this.doubleBoxAngle.Text = this.doubleBoxAngle.dValue.ToString();
                        this.doubleBoxHeight.Text = this.doubleBoxHeight.dValue.ToString();
                        ++this.counter;
                        SetWallNumeric.msName = this.tBoxName.Text;
                        this.btnDelLastWall.Enabled = true;
                        // Grid row and command buffer are fed the same height, angle and length;
                        // 30.0 is passed as the width value.
                        this.listWall.InsertDataToNewRow(this.cmd.IntoDataGride(this.counter, this.mdHeight, this.mdAngle, this.mdLenght, 30.0));
                        this.cmd.intoNCTreeBuffer(SetWallNumeric.msName, this.mdHeight, true);
                        this.cmd.showPreview();
                        this.CreatePreviewWall();
                        // The committed end point, rounded to 4 places, is shown as the start of
                        // the next wall. The start boxes push their values into mPoint1 through
                        // their TextChanged handlers.
                        this.dBoxStartX.dValue = ProjectData.RoundDouble87(this.cmd.mPoint2.X, 4);
                        this.dBoxStartY.dValue = ProjectData.RoundDouble87(this.cmd.mPoint2.Y, 4);
                        // With typed end coordinates, the end X is advanced by 100 so the next
                        // wall is not zero-length.
                        if (this.cBoxPolar.Checked)
                            this.boxLenght.dValue = this.boxLenght.dValue + 100.0;
                    }
                    else
                        MessageBoxEx.Show(this.mMdiParent.StrMan.ToBaby(this.mStrMan.FindStringByKey("WrongInsert")));
                }
                this.boxLenght.Focus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void doubleBoxHeight_TextChanged(object sender, EventArgs e)
        {
            if (!this.doubleBoxHeight.bValueOK)
                return;
            this.mdHeight = this.doubleBoxHeight.dValue;
            this.CreatePreviewWall();
        }

        private void WallNum_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter behaves like clicking the next-wall button. Other keys go to the base class's
            // own handler; the call uses base., so it skips this class's override below.
            if (e.KeyCode == Keys.Return)
            {
                this.btnNextWall.Select();
                this.btnNextWall_Click(sender, e);
            }
            else
                base.BeaverBaseForm_KeyDown(sender, e);
        }

        /// <summary>
        /// Cycles the start placement through 0, 1, 2 and back to 0.
        /// </summary>
        private void buChangeStartpoint_Click(object sender, EventArgs e)
        {
            ++this.cmd.mPlacePosStart;
            if (this.cmd.mPlacePosStart > 2)
                this.cmd.mPlacePosStart = 0;
            this.CreatePreviewWall();
        }

        private void buChangeEndPoint_Click(object sender, EventArgs e)
        {
            ++this.cmd.mPlacePosEnd;
            if (this.cmd.mPlacePosEnd > 2)
                this.cmd.mPlacePosEnd = 0;
            this.CreatePreviewWall();
        }

        /// <summary>
        /// Cycles the start placement and copies it to the end, so both ends keep the same side;
        /// for example, start 2, end 0 becomes 0 and 0.
        /// </summary>
        private void buChangeEdge_Click(object sender, EventArgs e)
        {
            ++this.cmd.mPlacePosStart;
            if (this.cmd.mPlacePosStart > 2)
                this.cmd.mPlacePosStart = 0;
            this.cmd.mPlacePosEnd = this.cmd.mPlacePosStart;
            this.CreatePreviewWall();
        }

        /// <summary>
        /// Runs on Leave. An emptied name box gets the previous name back, so the name is never
        /// committed empty.
        /// </summary>
        private void tBoxName_TextChanged(object sender, EventArgs e)
        {
            if (this.tBoxName.Text.Length > 0)
            {
                SetWallNumeric.msName = this.tBoxName.Text;
            }
            else
            {
                this.tBoxName.Text = SetWallNumeric.msName;
            }
        }

        private void btnDelLastWall_Click(object sender, EventArgs e)
        {
            // The command is told to drop a wall, and a grid row is removed, before the counter is
            // checked.
            this.cmd.intoNCTreeBuffer(SetWallNumeric.msName, this.mdHeight, false);
            int row = this.listWall.CountRows();
            this.listWall.RemoveRowFromGrid(row - 1);
            if (this.counter <= 0)
                return;
            --this.counter;
            this.cmd.showPreview();
            this.CreatePreviewWall();
            // The button is disabled again once every committed wall has been removed.
            if (this.counter != 0)
                return;
            this.btnDelLastWall.Enabled = false;
        }

        /// <summary>
        /// Switching the mode switches what the two boxes mean. Checked: they are seeded with an
        /// end point 100 to the right of the start. Unchecked: the angle goes back to 0 and the
        /// length to mdLenght.
        /// </summary>
        private void cBoxPolar_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cBoxPolar.Checked)
                {
                    this.lblLength.Text = "End X";
                    this.boxLenght.dValue = this.dBoxStartX.dValue + 100.0;
                    this.lblAngle.Text = "End Y";
                    this.doubleBoxAngle.dValue = this.dBoxStartY.dValue;
                }
                else
                {
                    this.lblAngle.Text = this.cmd.Mdi.StrMan.FindStringByKey("Angles");
                    this.doubleBoxAngle.dValue = 0.0;
                    this.lblLength.Text = this.cmd.Mdi.StrMan.FindStringByKey("Laenge");
                    this.boxLenght.dValue = this.mdLenght;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dBoxStartX_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmd.mPoint1.X = this.dBoxStartX.dValue;
                this.CreatePreviewWall();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void dBoxStartY_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.cmd.mPoint1.Y = this.dBoxStartY.dValue;
                this.CreatePreviewWall();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// With typed end coordinates, only the height must be positive, because end X may be zero
        /// or negative. Otherwise the length must be positive too.
        /// </summary>
        private bool controleBoxes()
        {
            try
            {
                if (this.cBoxPolar.Checked)
                {
                    if (this.doubleBoxHeight.dValue <= 0.0)
                        return false;
                }
                else if (this.doubleBoxHeight.dValue <= 0.0 || this.boxLenght.dValue <= 0.0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Derives length and angle from the two points so grid rows stay filled in coordinate
        /// mode. For example, (0,0) to (300,400) gives a length of 500.
        /// </summary>
        private void GetAngleOrLength()
        {
            try
            {
                double num1 = this.cmd.mPoint2.X - this.cmd.mPoint1.X;
                double num2 = this.cmd.mPoint2.Y - this.cmd.mPoint1.Y;
                this.mdAngle = doubleObj.toGRAD87(Math.Atan2(num2, num1));
                this.mdLenght = Math.Sqrt(Math.Pow(num2, 2.0) + Math.Pow(num1, 2.0));
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message);
            }
        }

        /// <summary>
        /// Insert commits the current wall. Delete removes the last one only while walls have been
        /// committed here. Other keys are ignored.
        /// </summary>
        protected override void BeaverBaseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
                this.btnNextWall_Click(sender, e);
            else if (e.KeyCode == Keys.Delete && this.counter > 0)
                this.btnDelLastWall_Click(sender, e);
        }
    }
}

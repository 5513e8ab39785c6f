namespace SeldeNia.HRBForms.Generell
{
    partial class WELVORIOLadeplan
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WELVORIOLadeplan));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gpWände = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.clbStorey = new System.Windows.Forms.CheckedListBox();
            this.cmbStorey = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.gbLoadingArea = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnTest = new DevComponents.DotNetBar.ButtonX();
            this.dbLoadingHeight = new DoubleEdit.DoubleBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbDif = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthF = new DoubleEdit.DoubleBox();
            this.dbHeightA = new DoubleEdit.DoubleBox();
            this.dbWidthA = new DoubleEdit.DoubleBox();
            this.dbLengthA = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.btnPrint = new DevComponents.DotNetBar.ButtonX();
            this.btnRemove = new DevComponents.DotNetBar.ButtonX();
            this.btnAddArea = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbFrame = new System.Windows.Forms.CheckBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pbWalls = new System.Windows.Forms.PictureBox();
            this.pbLoadingArea = new System.Windows.Forms.PictureBox();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.groupBox1.SuspendLayout();
            this.gpWände.SuspendLayout();
            this.gbLoadingArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbWalls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadingArea)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.BackColor = System.Drawing.Color.LightGray;
            this.groupBox1.Controls.Add(this.gpWände);
            this.groupBox1.Controls.Add(this.gbLoadingArea);
            this.groupBox1.Location = new System.Drawing.Point(0, -5);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(240, 727);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // gpWände
            // 
            this.gpWände.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gpWände.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpWände.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpWände.Controls.Add(this.clbStorey);
            this.gpWände.Controls.Add(this.cmbStorey);
            this.gpWände.Location = new System.Drawing.Point(8, 20);
            this.gpWände.Margin = new System.Windows.Forms.Padding(4);
            this.gpWände.Name = "gpWände";
            this.gpWände.Size = new System.Drawing.Size(217, 255);
            this.gpWände.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpWände.Style.BackColorGradientAngle = 90;
            this.gpWände.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpWände.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWände.Style.BorderBottomWidth = 1;
            this.gpWände.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpWände.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWände.Style.BorderLeftWidth = 1;
            this.gpWände.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWände.Style.BorderRightWidth = 1;
            this.gpWände.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWände.Style.BorderTopWidth = 1;
            this.gpWände.Style.CornerDiameter = 4;
            this.gpWände.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpWände.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpWände.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpWände.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpWände.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpWände.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpWände.TabIndex = 4;
            this.gpWände.Text = "Wände";
            // 
            // clbStorey
            // 
            this.clbStorey.CheckOnClick = true;
            this.clbStorey.FormattingEnabled = true;
            this.clbStorey.Location = new System.Drawing.Point(3, 36);
            this.clbStorey.Margin = new System.Windows.Forms.Padding(4);
            this.clbStorey.Name = "clbStorey";
            this.clbStorey.Size = new System.Drawing.Size(201, 123);
            this.clbStorey.TabIndex = 4;
            this.clbStorey.SelectedIndexChanged += new System.EventHandler(this.clbStorey_SelectedIndexChanged);
            // 
            // cmbStorey
            // 
            this.cmbStorey.DisplayMember = "Text";
            this.cmbStorey.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStorey.FormattingEnabled = true;
            this.cmbStorey.ItemHeight = 14;
            this.cmbStorey.Location = new System.Drawing.Point(-4, 4);
            this.cmbStorey.Margin = new System.Windows.Forms.Padding(4);
            this.cmbStorey.Name = "cmbStorey";
            this.cmbStorey.Size = new System.Drawing.Size(208, 20);
            this.cmbStorey.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbStorey.TabIndex = 0;
            this.cmbStorey.SelectedIndexChanged += new System.EventHandler(this.cmbStorey_SelectedIndexChanged);
            // 
            // gbLoadingArea
            // 
            this.gbLoadingArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbLoadingArea.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbLoadingArea.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbLoadingArea.Controls.Add(this.btnTest);
            this.gbLoadingArea.Controls.Add(this.dbLoadingHeight);
            this.gbLoadingArea.Controls.Add(this.labelX6);
            this.gbLoadingArea.Controls.Add(this.dbDif);
            this.gbLoadingArea.Controls.Add(this.labelX4);
            this.gbLoadingArea.Controls.Add(this.dbWidthF);
            this.gbLoadingArea.Controls.Add(this.dbHeightA);
            this.gbLoadingArea.Controls.Add(this.dbWidthA);
            this.gbLoadingArea.Controls.Add(this.dbLengthA);
            this.gbLoadingArea.Controls.Add(this.labelX5);
            this.gbLoadingArea.Controls.Add(this.btnPrint);
            this.gbLoadingArea.Controls.Add(this.btnRemove);
            this.gbLoadingArea.Controls.Add(this.btnAddArea);
            this.gbLoadingArea.Controls.Add(this.comboBoxEx1);
            this.gbLoadingArea.Controls.Add(this.cbFrame);
            this.gbLoadingArea.Controls.Add(this.labelX8);
            this.gbLoadingArea.Controls.Add(this.labelX2);
            this.gbLoadingArea.Controls.Add(this.labelX1);
            this.gbLoadingArea.Location = new System.Drawing.Point(8, 282);
            this.gbLoadingArea.Margin = new System.Windows.Forms.Padding(4);
            this.gbLoadingArea.Name = "gbLoadingArea";
            this.gbLoadingArea.Size = new System.Drawing.Size(217, 445);
            this.gbLoadingArea.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbLoadingArea.Style.BackColorGradientAngle = 90;
            this.gbLoadingArea.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbLoadingArea.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLoadingArea.Style.BorderBottomWidth = 1;
            this.gbLoadingArea.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbLoadingArea.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLoadingArea.Style.BorderLeftWidth = 1;
            this.gbLoadingArea.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLoadingArea.Style.BorderRightWidth = 1;
            this.gbLoadingArea.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLoadingArea.Style.BorderTopWidth = 1;
            this.gbLoadingArea.Style.CornerDiameter = 4;
            this.gbLoadingArea.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbLoadingArea.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbLoadingArea.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbLoadingArea.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gbLoadingArea.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbLoadingArea.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbLoadingArea.TabIndex = 3;
            this.gbLoadingArea.Text = "Ladefläche";
            // 
            // btnTest
            // 
            this.btnTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnTest.Location = new System.Drawing.Point(0, 0);
            this.btnTest.Margin = new System.Windows.Forms.Padding(4);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(0, 0);
            this.btnTest.TabIndex = 0;
            // 
            // dbLoadingHeight
            // 
            this.dbLoadingHeight.CreateMeasureText = true;
            this.dbLoadingHeight.decimalPlaces = 0;
            this.dbLoadingHeight.dValue = 0D;
            this.dbLoadingHeight.Location = new System.Drawing.Point(113, 137);
            this.dbLoadingHeight.Margin = new System.Windows.Forms.Padding(4);
            this.dbLoadingHeight.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
            this.dbLoadingHeight.Name = "dbLoadingHeight";
            this.dbLoadingHeight.Size = new System.Drawing.Size(39, 22);
            this.dbLoadingHeight.TabIndex = 32;
            this.dbLoadingHeight.Leave += new System.EventHandler(this.dbLengthA_Leave);
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(4, 134);
            this.labelX6.Margin = new System.Windows.Forms.Padding(4);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(92, 28);
            this.labelX6.TabIndex = 31;
            this.labelX6.Text = "Gesamthöhe";
            // 
            // dbDif
            // 
            this.dbDif.CreateMeasureText = true;
            this.dbDif.decimalPlaces = 0;
            this.dbDif.dValue = 0D;
            this.dbDif.Location = new System.Drawing.Point(113, 302);
            this.dbDif.Margin = new System.Windows.Forms.Padding(4);
            this.dbDif.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
            this.dbDif.Name = "dbDif";
            this.dbDif.Size = new System.Drawing.Size(39, 22);
            this.dbDif.TabIndex = 30;
            this.dbDif.Text = "0";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(4, 298);
            this.labelX4.Margin = new System.Windows.Forms.Padding(4);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(61, 28);
            this.labelX4.TabIndex = 29;
            this.labelX4.Text = "Abstand";
            // 
            // dbWidthF
            // 
            this.dbWidthF.CreateMeasureText = true;
            this.dbWidthF.decimalPlaces = 0;
            this.dbWidthF.dValue = 0D;
            this.dbWidthF.Location = new System.Drawing.Point(113, 362);
            this.dbWidthF.Margin = new System.Windows.Forms.Padding(4);
            this.dbWidthF.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
            this.dbWidthF.Name = "dbWidthF";
            this.dbWidthF.Size = new System.Drawing.Size(39, 22);
            this.dbWidthF.TabIndex = 27;
            this.dbWidthF.Text = "20";
            this.dbWidthF.Leave += new System.EventHandler(this.dbWidthF_Leave);
            // 
            // dbHeightA
            // 
            this.dbHeightA.CreateMeasureText = true;
            this.dbHeightA.decimalPlaces = 0;
            this.dbHeightA.dValue = 0D;
            this.dbHeightA.Location = new System.Drawing.Point(113, 105);
            this.dbHeightA.Margin = new System.Windows.Forms.Padding(4);
            this.dbHeightA.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
            this.dbHeightA.Name = "dbHeightA";
            this.dbHeightA.Size = new System.Drawing.Size(39, 22);
            this.dbHeightA.TabIndex = 26;
            this.dbHeightA.Leave += new System.EventHandler(this.dbLengthA_Leave);
            // 
            // dbWidthA
            // 
            this.dbWidthA.CreateMeasureText = true;
            this.dbWidthA.decimalPlaces = 0;
            this.dbWidthA.dValue = 0D;
            this.dbWidthA.Location = new System.Drawing.Point(113, 73);
            this.dbWidthA.Margin = new System.Windows.Forms.Padding(4);
            this.dbWidthA.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
            this.dbWidthA.Name = "dbWidthA";
            this.dbWidthA.Size = new System.Drawing.Size(39, 22);
            this.dbWidthA.TabIndex = 25;
            this.dbWidthA.Leave += new System.EventHandler(this.dbLengthA_Leave);
            // 
            // dbLengthA
            // 
            this.dbLengthA.CreateMeasureText = true;
            this.dbLengthA.decimalPlaces = 0;
            this.dbLengthA.dValue = 0D;
            this.dbLengthA.Location = new System.Drawing.Point(113, 41);
            this.dbLengthA.Margin = new System.Windows.Forms.Padding(4);
            this.dbLengthA.MeasureTyp = DoubleEdit.eMeasureTyp.cm;
            this.dbLengthA.Name = "dbLengthA";
            this.dbLengthA.Size = new System.Drawing.Size(39, 22);
            this.dbLengthA.TabIndex = 24;
            this.dbLengthA.Leave += new System.EventHandler(this.dbLengthA_Leave);
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(4, 102);
            this.labelX5.Margin = new System.Windows.Forms.Padding(4);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(51, 28);
            this.labelX5.TabIndex = 20;
            this.labelX5.Text = "Höhe";
            // 
            // btnPrint
            // 
            this.btnPrint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnPrint.Location = new System.Drawing.Point(4, 225);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(100, 28);
            this.btnPrint.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnPrint.TabIndex = 19;
            this.btnPrint.Text = "Drucken";
            this.btnPrint.Click += new System.EventHandler(this.Print_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRemove.Location = new System.Drawing.Point(108, 190);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(97, 28);
            this.btnRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRemove.TabIndex = 18;
            this.btnRemove.Text = "Entfernen";
            this.btnRemove.Click += new System.EventHandler(this.DeleteLoadArea_Click);
            // 
            // btnAddArea
            // 
            this.btnAddArea.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddArea.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddArea.Location = new System.Drawing.Point(3, 190);
            this.btnAddArea.Margin = new System.Windows.Forms.Padding(4);
            this.btnAddArea.Name = "btnAddArea";
            this.btnAddArea.Size = new System.Drawing.Size(100, 28);
            this.btnAddArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddArea.TabIndex = 17;
            this.btnAddArea.Text = "Neu";
            this.btnAddArea.Click += new System.EventHandler(this.btnAddArea_Click);
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.FormattingEnabled = true;
            this.comboBoxEx1.ItemHeight = 14;
            this.comboBoxEx1.Location = new System.Drawing.Point(4, 4);
            this.comboBoxEx1.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Size = new System.Drawing.Size(200, 20);
            this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx1.TabIndex = 16;
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // cbFrame
            // 
            this.cbFrame.AutoSize = true;
            this.cbFrame.BackColor = System.Drawing.Color.Transparent;
            this.cbFrame.Location = new System.Drawing.Point(3, 334);
            this.cbFrame.Margin = new System.Windows.Forms.Padding(4);
            this.cbFrame.Name = "cbFrame";
            this.cbFrame.Size = new System.Drawing.Size(122, 20);
            this.cbFrame.TabIndex = 15;
            this.cbFrame.Text = "Verladerahmen";
            this.cbFrame.UseVisualStyleBackColor = false;
            this.cbFrame.CheckedChanged += new System.EventHandler(this.cbFrame_CheckedChanged);
            // 
            // labelX8
            // 
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(3, 359);
            this.labelX8.Margin = new System.Windows.Forms.Padding(4);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(51, 28);
            this.labelX8.TabIndex = 12;
            this.labelX8.Text = "Breite";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(3, 66);
            this.labelX2.Margin = new System.Windows.Forms.Padding(4);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(51, 28);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "Breite";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(3, 36);
            this.labelX1.Margin = new System.Windows.Forms.Padding(4);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(51, 28);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "Länge";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(27, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleName = "pnlDraw";
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.pbWalls);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pbLoadingArea);
            this.splitContainer1.Size = new System.Drawing.Size(869, 714);
            this.splitContainer1.SplitterDistance = 345;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 7;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // pbWalls
            // 
            this.pbWalls.Location = new System.Drawing.Point(0, 0);
            this.pbWalls.Margin = new System.Windows.Forms.Padding(4);
            this.pbWalls.Name = "pbWalls";
            this.pbWalls.Size = new System.Drawing.Size(800, 277);
            this.pbWalls.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbWalls.TabIndex = 0;
            this.pbWalls.TabStop = false;
            this.pbWalls.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbWalls_MouseClick);
            this.pbWalls.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pbWalls_MouseDoubleClick);
            this.pbWalls.MouseLeave += new System.EventHandler(this.pictureBox2_MouseLeave);
            // 
            // pbLoadingArea
            // 
            this.pbLoadingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbLoadingArea.Location = new System.Drawing.Point(0, 0);
            this.pbLoadingArea.Margin = new System.Windows.Forms.Padding(4);
            this.pbLoadingArea.Name = "pbLoadingArea";
            this.pbLoadingArea.Size = new System.Drawing.Size(869, 364);
            this.pbLoadingArea.TabIndex = 0;
            this.pbLoadingArea.TabStop = false;
            this.pbLoadingArea.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbLoadingArea_MouseClick);
            this.pbLoadingArea.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pbLoadingArea_MouseDoubleClick);
            this.pbLoadingArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbLoadingArea_MouseDown);
            this.pbLoadingArea.MouseEnter += new System.EventHandler(this.pbLoadingArea_MouseEnter);
            this.pbLoadingArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbLoadingArea_MouseMove);
            this.pbLoadingArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLoadingArea_MouseUp);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.splitContainer1);
            this.panel2.Location = new System.Drawing.Point(247, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(869, 714);
            this.panel2.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.beaverView3DControl1);
            this.panel1.Location = new System.Drawing.Point(1123, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 714);
            this.panel1.TabIndex = 10;
            // 
            // beaverView3DControl1
            // 
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.Shaded;
            this.beaverView3DControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            this.beaverView3DControl1.Location = new System.Drawing.Point(0, 0);
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.ShowContextMenu = true;
            this.beaverView3DControl1.Size = new System.Drawing.Size(638, 714);
            this.beaverView3DControl1.TabIndex = 0;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.zoomFactor = 1F;
            // 
            // WELVORIOLadeplan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.ClientSize = new System.Drawing.Size(1675, 769);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1458, 726);
            this.Name = "WELVORIOLadeplan";
            this.panelVisible = true;
            this.Text = "Ladeplan";
            this.Load += new System.EventHandler(this.WELVORIOLadeplan_Load);
            this.SizeChanged += new System.EventHandler(this.WELVORIOLadeplan_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WELVORIOLadeplan_KeyDown);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.groupBox1.ResumeLayout(false);
            this.gpWände.ResumeLayout(false);
            this.gbLoadingArea.ResumeLayout(false);
            this.gbLoadingArea.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbWalls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLoadingArea)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.Controls.GroupPanel gbLoadingArea;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbStorey;
        private System.Windows.Forms.CheckedListBox clbStorey;
        private DevComponents.DotNetBar.Controls.GroupPanel gpWände;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX8;
        private System.Windows.Forms.CheckBox cbFrame;
        private System.Windows.Forms.PictureBox pbLoadingArea;
        private System.Windows.Forms.PictureBox pbWalls;
        private DevComponents.DotNetBar.ButtonX btnAddArea;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private DevComponents.DotNetBar.ButtonX btnRemove;
        private DevComponents.DotNetBar.ButtonX btnPrint;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DoubleEdit.DoubleBox dbHeightA;
        private DoubleEdit.DoubleBox dbWidthA;
        private DoubleEdit.DoubleBox dbLengthA;
        private DoubleEdit.DoubleBox dbWidthF;
        private DoubleEdit.DoubleBox dbDif;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DoubleEdit.DoubleBox dbLoadingHeight;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ButtonX btnTest;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private BeaverView3DCrtl.BeaverView3DControl beaverView3DControl1;
    }
}

namespace BeaverLists.ListForms.GenerellDialogs
{
    partial class SettingsDlg
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDlg));
            this.panelHead = new System.Windows.Forms.Panel();
            this.grpboxAddr = new System.Windows.Forms.GroupBox();
            this.checkBoxNoAddr = new System.Windows.Forms.CheckBox();
            this.btnAddr = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.colorPickerRowColor1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.label9 = new System.Windows.Forms.Label();
            this.colorPickerRowColor2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cpbSumBackColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxContactPersonMiddle = new System.Windows.Forms.CheckBox();
            this.checkBoxDescPage2 = new System.Windows.Forms.CheckBox();
            this.cmbBoxContact = new System.Windows.Forms.ComboBox();
            this.lblContact = new System.Windows.Forms.Label();
            this.checkBoxLogoPage2 = new System.Windows.Forms.CheckBox();
            this.checkBoxNoLogo = new System.Windows.Forms.CheckBox();
            this.panelHeadT = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnLoadLogo = new System.Windows.Forms.Button();
            this.lblLogo = new System.Windows.Forms.Label();
            this.textBoxLogoFileName = new System.Windows.Forms.TextBox();
            this.SetHeadLogoPreview = new System.Windows.Forms.PictureBox();
            this.panelGenerell = new System.Windows.Forms.Panel();
            this.checkBoxCompWtih = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioBtnPrintNew = new System.Windows.Forms.RadioButton();
            this.radioBtnPrintOld = new System.Windows.Forms.RadioButton();
            this.checkBoxAddLenAndTol = new System.Windows.Forms.CheckBox();
            this.panelGenerellT = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.checkBoxGridLines = new System.Windows.Forms.CheckBox();
            this.btnFonts = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioBtnPotrait = new System.Windows.Forms.RadioButton();
            this.radioBtnLandscape = new System.Windows.Forms.RadioButton();
            this.grpBxMargins = new System.Windows.Forms.GroupBox();
            this.cmbBxMarginUnit = new System.Windows.Forms.ComboBox();
            this.lblInputIn = new System.Windows.Forms.Label();
            this.SetMarginLeft = new DoubleEdit.DoubleBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SetMarginBottom = new DoubleEdit.DoubleBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SetMarginRight = new DoubleEdit.DoubleBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SetMarginTop = new DoubleEdit.DoubleBox();
            this.panelColRow = new System.Windows.Forms.Panel();
            this.mC1GridSettingsGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panelColRowB = new System.Windows.Forms.Panel();
            this.cmbBoxUnits = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxColUnitStr = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.panelColRowBM = new System.Windows.Forms.Panel();
            this.cbShowOnView = new System.Windows.Forms.CheckBox();
            this.lblColWidth = new System.Windows.Forms.Label();
            this.dblBoxColWidth = new DoubleEdit.DoubleBox();
            this.panelColRowBR = new System.Windows.Forms.Panel();
            this.btnOrderCols = new System.Windows.Forms.Button();
            this.dblBoxRowHeight = new DoubleEdit.DoubleBox();
            this.lblRowHeight = new System.Windows.Forms.Label();
            this.checkBoxColVisible = new System.Windows.Forms.CheckBox();
            this.textBoxColCaption = new System.Windows.Forms.TextBox();
            this.lblColVis = new System.Windows.Forms.Label();
            this.lblColCaption = new System.Windows.Forms.Label();
            this.panelColRowT = new System.Windows.Forms.Panel();
            this.checkBoxSaveAllways = new System.Windows.Forms.CheckBox();
            this.panelColRowTR = new System.Windows.Forms.Panel();
            this.cbWindowViewInside = new System.Windows.Forms.CheckBox();
            this.cbPrintDocReunite = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbBoxSubTable = new System.Windows.Forms.ComboBox();
            this.lblListSel = new System.Windows.Forms.Label();
            this.cmbBoxListType = new System.Windows.Forms.ComboBox();
            this.lblSelCol = new System.Windows.Forms.Label();
            this.LblMsg = new System.Windows.Forms.Label();
            this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelHead.SuspendLayout();
            this.grpboxAddr.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelHeadT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SetHeadLogoPreview)).BeginInit();
            this.panelGenerell.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelGenerellT.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpBxMargins.SuspendLayout();
            this.panelColRow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mC1GridSettingsGrid)).BeginInit();
            this.panelColRowB.SuspendLayout();
            this.panelColRowBM.SuspendLayout();
            this.panelColRowBR.SuspendLayout();
            this.panelColRowT.SuspendLayout();
            this.panelColRowTR.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHead
            // 
            this.panelHead.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelHead.Controls.Add(this.grpboxAddr);
            this.panelHead.Controls.Add(this.panel1);
            this.panelHead.Controls.Add(this.panelHeadT);
            this.panelHead.Controls.Add(this.btnLoadLogo);
            this.panelHead.Controls.Add(this.lblLogo);
            this.panelHead.Controls.Add(this.textBoxLogoFileName);
            this.panelHead.Controls.Add(this.SetHeadLogoPreview);
            resources.ApplyResources(this.panelHead, "panelHead");
            this.panelHead.Name = "panelHead";
            // 
            // grpboxAddr
            // 
            resources.ApplyResources(this.grpboxAddr, "grpboxAddr");
            this.grpboxAddr.Controls.Add(this.checkBoxNoAddr);
            this.grpboxAddr.Controls.Add(this.btnAddr);
            this.grpboxAddr.Name = "grpboxAddr";
            this.grpboxAddr.TabStop = false;
            // 
            // checkBoxNoAddr
            // 
            resources.ApplyResources(this.checkBoxNoAddr, "checkBoxNoAddr");
            this.checkBoxNoAddr.Name = "checkBoxNoAddr";
            // 
            // btnAddr
            // 
            resources.ApplyResources(this.btnAddr, "btnAddr");
            this.btnAddr.Name = "btnAddr";
            this.btnAddr.Click += new System.EventHandler(this.btnAddr_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.colorPickerRowColor1);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.colorPickerRowColor2);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.cpbSumBackColor);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.checkBoxContactPersonMiddle);
            this.panel1.Controls.Add(this.checkBoxDescPage2);
            this.panel1.Controls.Add(this.cmbBoxContact);
            this.panel1.Controls.Add(this.lblContact);
            this.panel1.Controls.Add(this.checkBoxLogoPage2);
            this.panel1.Controls.Add(this.checkBoxNoLogo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // colorPickerRowColor1
            // 
            this.colorPickerRowColor1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerRowColor1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.colorPickerRowColor1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerRowColor1.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerRowColor1.Image")));
            resources.ApplyResources(this.colorPickerRowColor1, "colorPickerRowColor1");
            this.colorPickerRowColor1.Name = "colorPickerRowColor1";
            this.colorPickerRowColor1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerRowColor1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.colorPickerRowColor1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.colorPickerRowColor1.PopupClose += new System.EventHandler(this.colorPickerRowColor1_PopupClose);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // colorPickerRowColor2
            // 
            this.colorPickerRowColor2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerRowColor2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.colorPickerRowColor2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerRowColor2.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerRowColor2.Image")));
            resources.ApplyResources(this.colorPickerRowColor2, "colorPickerRowColor2");
            this.colorPickerRowColor2.Name = "colorPickerRowColor2";
            this.colorPickerRowColor2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerRowColor2.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.colorPickerRowColor2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.colorPickerRowColor2.PopupClose += new System.EventHandler(this.colorPickerRowColor2_PopupClose);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cpbSumBackColor
            // 
            this.cpbSumBackColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cpbSumBackColor.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cpbSumBackColor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cpbSumBackColor.Image = ((System.Drawing.Image)(resources.GetObject("cpbSumBackColor.Image")));
            resources.ApplyResources(this.cpbSumBackColor, "cpbSumBackColor");
            this.cpbSumBackColor.Name = "cpbSumBackColor";
            this.cpbSumBackColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.cpbSumBackColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.cpbSumBackColor.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cpbSumBackColor.PopupClose += new System.EventHandler(this.cpbSumBackColor_PopupClose);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // checkBoxContactPersonMiddle
            // 
            resources.ApplyResources(this.checkBoxContactPersonMiddle, "checkBoxContactPersonMiddle");
            this.checkBoxContactPersonMiddle.Name = "checkBoxContactPersonMiddle";
            this.checkBoxContactPersonMiddle.CheckedChanged += new System.EventHandler(this.checkBoxContactPersonMiddle_CheckedChanged);
            // 
            // checkBoxDescPage2
            // 
            resources.ApplyResources(this.checkBoxDescPage2, "checkBoxDescPage2");
            this.checkBoxDescPage2.Name = "checkBoxDescPage2";
            // 
            // cmbBoxContact
            // 
            this.cmbBoxContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBoxContact, "cmbBoxContact");
            this.cmbBoxContact.Name = "cmbBoxContact";
            this.myToolTip.SetToolTip(this.cmbBoxContact, resources.GetString("cmbBoxContact.ToolTip"));
            // 
            // lblContact
            // 
            resources.ApplyResources(this.lblContact, "lblContact");
            this.lblContact.Name = "lblContact";
            // 
            // checkBoxLogoPage2
            // 
            resources.ApplyResources(this.checkBoxLogoPage2, "checkBoxLogoPage2");
            this.checkBoxLogoPage2.Name = "checkBoxLogoPage2";
            this.checkBoxLogoPage2.Click += new System.EventHandler(this.checkBoxLogoPage2_Click);
            // 
            // checkBoxNoLogo
            // 
            resources.ApplyResources(this.checkBoxNoLogo, "checkBoxNoLogo");
            this.checkBoxNoLogo.Name = "checkBoxNoLogo";
            this.checkBoxNoLogo.Click += new System.EventHandler(this.checkBoxNoLogo_Click);
            // 
            // panelHeadT
            // 
            this.panelHeadT.Controls.Add(this.lblHeader);
            resources.ApplyResources(this.panelHeadT, "panelHeadT");
            this.panelHeadT.Name = "panelHeadT";
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // btnLoadLogo
            // 
            resources.ApplyResources(this.btnLoadLogo, "btnLoadLogo");
            this.btnLoadLogo.Name = "btnLoadLogo";
            this.btnLoadLogo.Click += new System.EventHandler(this.btnLoadLogo_Click);
            // 
            // lblLogo
            // 
            resources.ApplyResources(this.lblLogo, "lblLogo");
            this.lblLogo.Name = "lblLogo";
            // 
            // textBoxLogoFileName
            // 
            resources.ApplyResources(this.textBoxLogoFileName, "textBoxLogoFileName");
            this.textBoxLogoFileName.Name = "textBoxLogoFileName";
            // 
            // SetHeadLogoPreview
            // 
            resources.ApplyResources(this.SetHeadLogoPreview, "SetHeadLogoPreview");
            this.SetHeadLogoPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SetHeadLogoPreview.Name = "SetHeadLogoPreview";
            this.SetHeadLogoPreview.TabStop = false;
            this.SetHeadLogoPreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SetHeadLogoPreview_MouseUp);
            // 
            // panelGenerell
            // 
            this.panelGenerell.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelGenerell.Controls.Add(this.checkBoxCompWtih);
            this.panelGenerell.Controls.Add(this.groupBox2);
            this.panelGenerell.Controls.Add(this.checkBoxAddLenAndTol);
            this.panelGenerell.Controls.Add(this.panelGenerellT);
            this.panelGenerell.Controls.Add(this.checkBoxGridLines);
            this.panelGenerell.Controls.Add(this.btnFonts);
            this.panelGenerell.Controls.Add(this.groupBox1);
            this.panelGenerell.Controls.Add(this.grpBxMargins);
            resources.ApplyResources(this.panelGenerell, "panelGenerell");
            this.panelGenerell.Name = "panelGenerell";
            // 
            // checkBoxCompWtih
            // 
            resources.ApplyResources(this.checkBoxCompWtih, "checkBoxCompWtih");
            this.checkBoxCompWtih.Name = "checkBoxCompWtih";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioBtnPrintNew);
            this.groupBox2.Controls.Add(this.radioBtnPrintOld);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioBtnPrintNew
            // 
            resources.ApplyResources(this.radioBtnPrintNew, "radioBtnPrintNew");
            this.radioBtnPrintNew.Name = "radioBtnPrintNew";
            // 
            // radioBtnPrintOld
            // 
            resources.ApplyResources(this.radioBtnPrintOld, "radioBtnPrintOld");
            this.radioBtnPrintOld.Name = "radioBtnPrintOld";
            // 
            // checkBoxAddLenAndTol
            // 
            resources.ApplyResources(this.checkBoxAddLenAndTol, "checkBoxAddLenAndTol");
            this.checkBoxAddLenAndTol.Name = "checkBoxAddLenAndTol";
            // 
            // panelGenerellT
            // 
            this.panelGenerellT.Controls.Add(this.label23);
            resources.ApplyResources(this.panelGenerellT, "panelGenerellT");
            this.panelGenerellT.Name = "panelGenerellT";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // checkBoxGridLines
            // 
            resources.ApplyResources(this.checkBoxGridLines, "checkBoxGridLines");
            this.checkBoxGridLines.Name = "checkBoxGridLines";
            // 
            // btnFonts
            // 
            resources.ApplyResources(this.btnFonts, "btnFonts");
            this.btnFonts.Name = "btnFonts";
            this.btnFonts.Click += new System.EventHandler(this.btnFonts_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioBtnPotrait);
            this.groupBox1.Controls.Add(this.radioBtnLandscape);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioBtnPotrait
            // 
            resources.ApplyResources(this.radioBtnPotrait, "radioBtnPotrait");
            this.radioBtnPotrait.Name = "radioBtnPotrait";
            this.radioBtnPotrait.CheckedChanged += new System.EventHandler(this.SetLandscape_CheckedChanged);
            // 
            // radioBtnLandscape
            // 
            resources.ApplyResources(this.radioBtnLandscape, "radioBtnLandscape");
            this.radioBtnLandscape.Name = "radioBtnLandscape";
            this.radioBtnLandscape.CheckedChanged += new System.EventHandler(this.SetLandscape_CheckedChanged);
            // 
            // grpBxMargins
            // 
            this.grpBxMargins.Controls.Add(this.cmbBxMarginUnit);
            this.grpBxMargins.Controls.Add(this.lblInputIn);
            this.grpBxMargins.Controls.Add(this.SetMarginLeft);
            this.grpBxMargins.Controls.Add(this.label6);
            this.grpBxMargins.Controls.Add(this.SetMarginBottom);
            this.grpBxMargins.Controls.Add(this.label4);
            this.grpBxMargins.Controls.Add(this.SetMarginRight);
            this.grpBxMargins.Controls.Add(this.label3);
            this.grpBxMargins.Controls.Add(this.label5);
            this.grpBxMargins.Controls.Add(this.SetMarginTop);
            resources.ApplyResources(this.grpBxMargins, "grpBxMargins");
            this.grpBxMargins.Name = "grpBxMargins";
            this.grpBxMargins.TabStop = false;
            this.myToolTip.SetToolTip(this.grpBxMargins, resources.GetString("grpBxMargins.ToolTip"));
            // 
            // cmbBxMarginUnit
            // 
            resources.ApplyResources(this.cmbBxMarginUnit, "cmbBxMarginUnit");
            this.cmbBxMarginUnit.Items.AddRange(new object[] {
            resources.GetString("cmbBxMarginUnit.Items"),
            resources.GetString("cmbBxMarginUnit.Items1")});
            this.cmbBxMarginUnit.Name = "cmbBxMarginUnit";
            this.cmbBxMarginUnit.SelectedIndexChanged += new System.EventHandler(this.cmbBxMarginUnit_SelectedIndexChanged);
            // 
            // lblInputIn
            // 
            resources.ApplyResources(this.lblInputIn, "lblInputIn");
            this.lblInputIn.Name = "lblInputIn";
            // 
            // SetMarginLeft
            // 
            this.SetMarginLeft.CreateMeasureText = true;
            this.SetMarginLeft.decimalPlaces = 0;
            this.SetMarginLeft.dValue = 0D;
            resources.ApplyResources(this.SetMarginLeft, "SetMarginLeft");
            this.SetMarginLeft.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.SetMarginLeft.Name = "SetMarginLeft";
            this.SetMarginLeft.TextChanged += new System.EventHandler(this.Margins_TextChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // SetMarginBottom
            // 
            this.SetMarginBottom.CreateMeasureText = true;
            this.SetMarginBottom.decimalPlaces = 0;
            this.SetMarginBottom.dValue = 0D;
            resources.ApplyResources(this.SetMarginBottom, "SetMarginBottom");
            this.SetMarginBottom.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.SetMarginBottom.Name = "SetMarginBottom";
            this.SetMarginBottom.TextChanged += new System.EventHandler(this.Margins_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // SetMarginRight
            // 
            this.SetMarginRight.CreateMeasureText = true;
            this.SetMarginRight.decimalPlaces = 0;
            this.SetMarginRight.dValue = 0D;
            resources.ApplyResources(this.SetMarginRight, "SetMarginRight");
            this.SetMarginRight.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.SetMarginRight.Name = "SetMarginRight";
            this.SetMarginRight.TextChanged += new System.EventHandler(this.Margins_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // SetMarginTop
            // 
            this.SetMarginTop.CreateMeasureText = true;
            this.SetMarginTop.decimalPlaces = 0;
            this.SetMarginTop.dValue = 0D;
            resources.ApplyResources(this.SetMarginTop, "SetMarginTop");
            this.SetMarginTop.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.SetMarginTop.Name = "SetMarginTop";
            this.SetMarginTop.TextChanged += new System.EventHandler(this.Margins_TextChanged);
            // 
            // panelColRow
            // 
            this.panelColRow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelColRow.Controls.Add(this.mC1GridSettingsGrid);
            this.panelColRow.Controls.Add(this.panelColRowB);
            this.panelColRow.Controls.Add(this.panelColRowT);
            resources.ApplyResources(this.panelColRow, "panelColRow");
            this.panelColRow.Name = "panelColRow";
            // 
            // mC1GridSettingsGrid
            // 
            this.mC1GridSettingsGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1GridSettingsGrid.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.mC1GridSettingsGrid, "mC1GridSettingsGrid");
            this.mC1GridSettingsGrid.Name = "mC1GridSettingsGrid";
            this.mC1GridSettingsGrid.Rows.Count = 3;
            this.mC1GridSettingsGrid.Rows.Fixed = 0;
            this.mC1GridSettingsGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1GridSettingsGrid.Styles"));
            this.mC1GridSettingsGrid.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1GridSettingsGrid_AfterResizeColumn);
            this.mC1GridSettingsGrid.SelChange += new System.EventHandler(this.mC1GridSettingsGrid_SelChange);
            // 
            // panelColRowB
            // 
            this.panelColRowB.Controls.Add(this.cmbBoxUnits);
            this.panelColRowB.Controls.Add(this.label1);
            this.panelColRowB.Controls.Add(this.textBoxColUnitStr);
            this.panelColRowB.Controls.Add(this.lblUnit);
            this.panelColRowB.Controls.Add(this.panelColRowBM);
            this.panelColRowB.Controls.Add(this.panelColRowBR);
            this.panelColRowB.Controls.Add(this.checkBoxColVisible);
            this.panelColRowB.Controls.Add(this.textBoxColCaption);
            this.panelColRowB.Controls.Add(this.lblColVis);
            this.panelColRowB.Controls.Add(this.lblColCaption);
            resources.ApplyResources(this.panelColRowB, "panelColRowB");
            this.panelColRowB.Name = "panelColRowB";
            // 
            // cmbBoxUnits
            // 
            this.cmbBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBoxUnits, "cmbBoxUnits");
            this.cmbBoxUnits.Name = "cmbBoxUnits";
            this.cmbBoxUnits.SelectedIndexChanged += new System.EventHandler(this.cmbBoxUnits_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxColUnitStr
            // 
            resources.ApplyResources(this.textBoxColUnitStr, "textBoxColUnitStr");
            this.textBoxColUnitStr.Name = "textBoxColUnitStr";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // panelColRowBM
            // 
            this.panelColRowBM.Controls.Add(this.cbShowOnView);
            this.panelColRowBM.Controls.Add(this.lblColWidth);
            this.panelColRowBM.Controls.Add(this.dblBoxColWidth);
            resources.ApplyResources(this.panelColRowBM, "panelColRowBM");
            this.panelColRowBM.Name = "panelColRowBM";
            // 
            // cbShowOnView
            // 
            resources.ApplyResources(this.cbShowOnView, "cbShowOnView");
            this.cbShowOnView.Checked = true;
            this.cbShowOnView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowOnView.Name = "cbShowOnView";
            this.cbShowOnView.UseVisualStyleBackColor = true;
            this.cbShowOnView.CheckedChanged += new System.EventHandler(this.cbShowOnView_CheckedChanged);
            // 
            // lblColWidth
            // 
            resources.ApplyResources(this.lblColWidth, "lblColWidth");
            this.lblColWidth.Name = "lblColWidth";
            // 
            // dblBoxColWidth
            // 
            resources.ApplyResources(this.dblBoxColWidth, "dblBoxColWidth");
            this.dblBoxColWidth.CreateMeasureText = true;
            this.dblBoxColWidth.decimalPlaces = 0;
            this.dblBoxColWidth.dValue = 0D;
            this.dblBoxColWidth.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.dblBoxColWidth.Name = "dblBoxColWidth";
            this.dblBoxColWidth.Leave += new System.EventHandler(this.dblBoxColWidth_Leave);
            // 
            // panelColRowBR
            // 
            this.panelColRowBR.Controls.Add(this.btnOrderCols);
            this.panelColRowBR.Controls.Add(this.dblBoxRowHeight);
            this.panelColRowBR.Controls.Add(this.lblRowHeight);
            resources.ApplyResources(this.panelColRowBR, "panelColRowBR");
            this.panelColRowBR.Name = "panelColRowBR";
            // 
            // btnOrderCols
            // 
            resources.ApplyResources(this.btnOrderCols, "btnOrderCols");
            this.btnOrderCols.Name = "btnOrderCols";
            this.btnOrderCols.UseVisualStyleBackColor = true;
            this.btnOrderCols.Click += new System.EventHandler(this.btnOrderCols_Click);
            // 
            // dblBoxRowHeight
            // 
            resources.ApplyResources(this.dblBoxRowHeight, "dblBoxRowHeight");
            this.dblBoxRowHeight.CreateMeasureText = true;
            this.dblBoxRowHeight.decimalPlaces = 0;
            this.dblBoxRowHeight.dValue = 0D;
            this.dblBoxRowHeight.MeasureTyp = DoubleEdit.eMeasureTyp.none;
            this.dblBoxRowHeight.Name = "dblBoxRowHeight";
            // 
            // lblRowHeight
            // 
            resources.ApplyResources(this.lblRowHeight, "lblRowHeight");
            this.lblRowHeight.Name = "lblRowHeight";
            // 
            // checkBoxColVisible
            // 
            resources.ApplyResources(this.checkBoxColVisible, "checkBoxColVisible");
            this.checkBoxColVisible.Name = "checkBoxColVisible";
            this.checkBoxColVisible.Click += new System.EventHandler(this.checkBoxColVisible_Click);
            // 
            // textBoxColCaption
            // 
            resources.ApplyResources(this.textBoxColCaption, "textBoxColCaption");
            this.textBoxColCaption.Name = "textBoxColCaption";
            this.textBoxColCaption.Leave += new System.EventHandler(this.textBoxColCaption_Leave);
            // 
            // lblColVis
            // 
            resources.ApplyResources(this.lblColVis, "lblColVis");
            this.lblColVis.Name = "lblColVis";
            // 
            // lblColCaption
            // 
            resources.ApplyResources(this.lblColCaption, "lblColCaption");
            this.lblColCaption.Name = "lblColCaption";
            // 
            // panelColRowT
            // 
            this.panelColRowT.Controls.Add(this.checkBoxSaveAllways);
            this.panelColRowT.Controls.Add(this.panelColRowTR);
            this.panelColRowT.Controls.Add(this.lblListSel);
            this.panelColRowT.Controls.Add(this.cmbBoxListType);
            this.panelColRowT.Controls.Add(this.lblSelCol);
            resources.ApplyResources(this.panelColRowT, "panelColRowT");
            this.panelColRowT.Name = "panelColRowT";
            // 
            // checkBoxSaveAllways
            // 
            this.checkBoxSaveAllways.Checked = true;
            this.checkBoxSaveAllways.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.checkBoxSaveAllways, "checkBoxSaveAllways");
            this.checkBoxSaveAllways.Name = "checkBoxSaveAllways";
            // 
            // panelColRowTR
            // 
            this.panelColRowTR.Controls.Add(this.cbWindowViewInside);
            this.panelColRowTR.Controls.Add(this.cbPrintDocReunite);
            this.panelColRowTR.Controls.Add(this.btnSave);
            this.panelColRowTR.Controls.Add(this.label2);
            this.panelColRowTR.Controls.Add(this.cmbBoxSubTable);
            resources.ApplyResources(this.panelColRowTR, "panelColRowTR");
            this.panelColRowTR.Name = "panelColRowTR";
            // 
            // cbWindowViewInside
            // 
            resources.ApplyResources(this.cbWindowViewInside, "cbWindowViewInside");
            this.cbWindowViewInside.Name = "cbWindowViewInside";
            this.cbWindowViewInside.UseVisualStyleBackColor = true;
            this.cbWindowViewInside.CheckedChanged += new System.EventHandler(this.cbWindowViewInside_CheckedChanged);
            // 
            // cbPrintDocReunite
            // 
            resources.ApplyResources(this.cbPrintDocReunite, "cbPrintDocReunite");
            this.cbPrintDocReunite.Checked = true;
            this.cbPrintDocReunite.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPrintDocReunite.Name = "cbPrintDocReunite";
            this.cbPrintDocReunite.UseVisualStyleBackColor = true;
            this.cbPrintDocReunite.CheckedChanged += new System.EventHandler(this.cbPrintDocReunite_CheckedChanged);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbBoxSubTable
            // 
            resources.ApplyResources(this.cmbBoxSubTable, "cmbBoxSubTable");
            this.cmbBoxSubTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSubTable.Name = "cmbBoxSubTable";
            this.cmbBoxSubTable.SelectedIndexChanged += new System.EventHandler(this.cmbBoxSubTable_SelectedIndexChanged);
            // 
            // lblListSel
            // 
            resources.ApplyResources(this.lblListSel, "lblListSel");
            this.lblListSel.Name = "lblListSel";
            // 
            // cmbBoxListType
            // 
            resources.ApplyResources(this.cmbBoxListType, "cmbBoxListType");
            this.cmbBoxListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxListType.Name = "cmbBoxListType";
            this.cmbBoxListType.SelectedIndexChanged += new System.EventHandler(this.cmbBoxListType_SelectedIndexChanged);
            // 
            // lblSelCol
            // 
            resources.ApplyResources(this.lblSelCol, "lblSelCol");
            this.lblSelCol.Name = "lblSelCol";
            // 
            // LblMsg
            // 
            resources.ApplyResources(this.LblMsg, "LblMsg");
            this.LblMsg.Name = "LblMsg";
            // 
            // SettingsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelHead);
            this.Controls.Add(this.panelGenerell);
            this.Controls.Add(this.panelColRow);
            this.Controls.Add(this.LblMsg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SettingsDlg";
            this.ShowIcon = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SettingsDlg_Closing);
            this.Load += new System.EventHandler(this.Load_SettingsDlg);
            this.Controls.SetChildIndex(this.LblMsg, 0);
            this.Controls.SetChildIndex(this.panelColRow, 0);
            this.Controls.SetChildIndex(this.panelGenerell, 0);
            this.Controls.SetChildIndex(this.panelHead, 0);
            this.panelHead.ResumeLayout(false);
            this.panelHead.PerformLayout();
            this.grpboxAddr.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelHeadT.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SetHeadLogoPreview)).EndInit();
            this.panelGenerell.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panelGenerellT.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.grpBxMargins.ResumeLayout(false);
            this.grpBxMargins.PerformLayout();
            this.panelColRow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mC1GridSettingsGrid)).EndInit();
            this.panelColRowB.ResumeLayout(false);
            this.panelColRowB.PerformLayout();
            this.panelColRowBM.ResumeLayout(false);
            this.panelColRowBM.PerformLayout();
            this.panelColRowBR.ResumeLayout(false);
            this.panelColRowBR.PerformLayout();
            this.panelColRowT.ResumeLayout(false);
            this.panelColRowTR.ResumeLayout(false);
            this.panelColRowTR.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panelHead;
        private System.Windows.Forms.Panel panelHeadT;
        public System.Windows.Forms.PictureBox SetHeadLogoPreview;
        private System.Windows.Forms.Panel panelGenerell;
        private System.Windows.Forms.Label label3;
        private DoubleEdit.DoubleBox SetMarginRight;
        private System.Windows.Forms.Label label4;
        private DoubleEdit.DoubleBox SetMarginLeft;
        private System.Windows.Forms.Label label5;
        private DoubleEdit.DoubleBox SetMarginTop;
        private System.Windows.Forms.Label label6;
        private DoubleEdit.DoubleBox SetMarginBottom;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelGenerellT;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panelColRow;
        private System.Windows.Forms.Panel panelColRowB;
        private System.Windows.Forms.Panel panelColRowBM;
        private System.Windows.Forms.Panel panelColRowBR;
        private System.Windows.Forms.Panel panelColRowT;
        private System.Windows.Forms.Panel panelColRowTR;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LblMsg;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnLoadLogo;
        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.TextBox textBoxLogoFileName;
        private System.Windows.Forms.CheckBox checkBoxLogoPage2;
        private System.Windows.Forms.TextBox textBoxColUnitStr;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblColWidth;
        private DoubleEdit.DoubleBox dblBoxColWidth;
        private DoubleEdit.DoubleBox dblBoxRowHeight;
        private System.Windows.Forms.Label lblRowHeight;
        private System.Windows.Forms.TextBox textBoxColCaption;
        private System.Windows.Forms.Label lblColVis;
        private System.Windows.Forms.Label lblColCaption;
        private System.Windows.Forms.Label lblListSel;
        private System.Windows.Forms.ComboBox cmbBoxListType;
        private System.Windows.Forms.Label lblSelCol;
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1FlexGrid.C1FlexGrid mC1GridSettingsGrid;
        public System.Windows.Forms.CheckBox checkBoxColVisible;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBoxSubTable;
        private System.Windows.Forms.RadioButton radioBtnLandscape;
        private System.Windows.Forms.RadioButton radioBtnPotrait;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.ComboBox cmbBoxContact;
        private System.Windows.Forms.Button btnAddr;
        private System.Windows.Forms.GroupBox grpboxAddr;
        private System.Windows.Forms.CheckBox checkBoxGridLines;
        private System.Windows.Forms.CheckBox checkBoxDescPage2;
        private System.Windows.Forms.Button btnFonts;
        private System.Windows.Forms.ToolTip myToolTip;
        private System.Windows.Forms.CheckBox checkBoxNoLogo;
        private System.Windows.Forms.ComboBox cmbBoxUnits;
        private System.Windows.Forms.CheckBox checkBoxSaveAllways;
        private System.Windows.Forms.CheckBox checkBoxNoAddr;
        private System.Windows.Forms.CheckBox checkBoxContactPersonMiddle;
        private System.Windows.Forms.CheckBox checkBoxAddLenAndTol;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox grpBxMargins;
        private System.Windows.Forms.Label lblInputIn;
        private System.Windows.Forms.ComboBox cmbBxMarginUnit;
        private System.Windows.Forms.Button btnOrderCols;
        private System.Windows.Forms.CheckBox cbShowOnView;
        private DevComponents.DotNetBar.ColorPickerButton cpbSumBackColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbPrintDocReunite;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioBtnPrintNew;
        private System.Windows.Forms.RadioButton radioBtnPrintOld;
        private System.Windows.Forms.CheckBox checkBoxCompWtih;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerRowColor1;
        private System.Windows.Forms.Label label9;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerRowColor2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cbWindowViewInside;
    }
}
